/*
 * A ribbon item control that reacts when its own visibility changes: it asks the enclosing info
 * toolbar to recompute its widths, and refreshes the info-center theme when it becomes visible.
 */
using Autodesk.Private.Windows;
using System.Windows;
using Autodesk.Windows;

namespace Autodesk.Internal.InfoCenter
{
    class LoginButtonRibbonItemControl : RibbonItemControl
    {
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property == VisibilityProperty)
            {
                InfoToolbar pToobar = RibbonUtil.GetAncestor(this, typeof(InfoToolbar)) as InfoToolbar;
                // Outside an InfoToolbar ancestor nothing happens, and that includes the theme
                // refresh.
                if (pToobar != null)
                {
                    pToobar.UpdateWidths();

                    if (Visibility == Visibility.Visible)
                    {
                        ComponentManager.UpdateInfoCenterTheme();
                    }
                }
            }
        }
    }

}
