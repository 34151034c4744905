using System;
using System.ComponentModel;
using Autodesk.Windows;

namespace Autodesk.Internal.InfoCenter
{
    /// <summary>
    /// The sign-in button of the InfoCenter (shown by a WebservicesLoginButtonControl): a menu
    /// button that shows whether the user is signed in and whether an upload runs, and tells the
    /// host when the mouse enters the upload image, so that it can show the upload state.
    /// </summary>
    internal class WebServicesLoginButton : RibbonMenuButton
    {
        private bool mbIsLoggedIn;
        private bool mbIsUploading;

        /// <summary>
        /// Gets or sets whether the user is signed in.
        /// </summary>
        [DefaultValue(false)]
        public bool IsLoggedIn
        {
            get { return mbIsLoggedIn; }
            set
            {
                if (mbIsLoggedIn == value)
                    return;

                mbIsLoggedIn = value;
                NotifyPropertyChanged(nameof(IsLoggedIn));
            }
        }

        /// <summary>
        /// Gets or sets whether an upload runs; the upload image shows while it does.
        /// </summary>
        [DefaultValue(false)]
        public bool IsUploading
        {
            get { return mbIsUploading; }
            set
            {
                if (mbIsUploading == value)
                    return;

                mbIsUploading = value;
                NotifyPropertyChanged(nameof(IsUploading));
            }
        }

        /// <summary>
        /// Raised when the mouse enters the upload image.
        /// </summary>
        public event EventHandler MouseEnterUploadingImage;

        internal void RaiseMouseEnterUploadingImageEvent()
        {
            EventHandler handler = MouseEnterUploadingImage;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
