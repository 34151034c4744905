/*
 * A menu toggle button with two bindable boolean dependency properties, IsLoggedIn and
 * IsUploading, both false by default, for its template to react to. Once the template is applied,
 * the button hooks the template part named uploadingImage. Hovering that image is then passed on
 * to the WebServicesLoginButton held in DataContext, through its raise method.
 */
using System.Windows.Input;
using Autodesk.Private.Windows;
using System.ComponentModel;

namespace Autodesk.Internal.InfoCenter
{

    class WebservicesLoginButtonControl : MenuToggleButton
    {
        /// <summary>
        /// The registered name must match the CLR wrapper property so that bindings and XAML
        /// resolve it.
        /// </summary>
        public static readonly System.Windows.DependencyProperty IsLoggedInProperty =
            System.Windows.DependencyProperty.Register(
            "IsLoggedIn", typeof(bool), typeof(WebservicesLoginButtonControl), new System.Windows.PropertyMetadata(false));

        /// <summary>
        /// The attribute only informs designers and serializers; the real default comes from the
        /// registered metadata.
        /// </summary>
        [DefaultValue(false)]
        public bool IsLoggedIn
        {
            get { return (bool)GetValue(IsLoggedInProperty); }
            set { SetValue(IsLoggedInProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty IsUploadingProperty =
            System.Windows.DependencyProperty.Register(
            "IsUploading", typeof(bool), typeof(WebservicesLoginButtonControl), new System.Windows.PropertyMetadata(false));

        [DefaultValue(false)]
        public bool IsUploading
        {
            get { return (bool)GetValue(IsUploadingProperty); }
            set { SetValue(IsUploadingProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Listen for when the 'uploading image' is being hovered over
            var uploadingImage = Template.FindName("uploadingImage", this) as ImageControl;
            uploadingImage.MouseEnter += OnMouseEnterUploadingImage;
        }

        public void OnMouseEnterUploadingImage(object sender, MouseEventArgs e)
        {
            // Does nothing when DataContext is not a WebServicesLoginButton.
            var dataContext = DataContext as WebServicesLoginButton;
            if (dataContext != null)
            {
                dataContext.RaiseMouseEnterUploadingImageEvent();
            }
        }
    }

}
