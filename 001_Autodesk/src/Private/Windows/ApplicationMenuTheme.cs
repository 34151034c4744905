/*
 * Freezable holder for the brush painted behind the application menu, so the theme can be cloned,
 * frozen and shared like other WPF resources.
 */
using System.Windows;
using System.Windows.Media;
using System.ComponentModel;

namespace Autodesk.Private.Windows
{
    internal class ApplicationMenuTheme : Freezable
    {
        public ApplicationMenuTheme()
        {
        }

        /// <summary>
        /// Freezable cloning asks this for a blank instance and then copies the property values
        /// into it.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new ApplicationMenuTheme();
        }
        #region Background

        /// <summary>
        /// Registered under the name Background, which matches the wrapper property below rather
        /// than the field name, with no brush by default.
        /// </summary>
        public static readonly DependencyProperty MenuBackgroundProperty =
            DependencyProperty.Register("Background", typeof(Brush),
                typeof(ApplicationMenuTheme), new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsRender));

        [DefaultValueAttribute(null)]
        public Brush Background
        {
            get { return (Brush)GetValue(MenuBackgroundProperty); }
            set { SetValue(MenuBackgroundProperty, value); }
        }
        #endregion        
    }
} 
