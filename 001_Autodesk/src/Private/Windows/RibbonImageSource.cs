/*
 * Wraps a bitmap decoded from a URI in a BitmapSource subclass, forwarding its size, resolution,
 * format, palette and pixel copies to the decoded frame. The constructor decodes once; each
 * Freezable copy path builds an empty instance and then points its field at the source's frame, so
 * the frame is not decoded again.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// An image source for the image at a URI given in markup (see RibbonImageSourceConverter).
    /// WPF seals its own bitmap types, so this one passes everything on to the decoded image.
    /// </summary>
    internal class RibbonImageSource : BitmapSource
    {
        // the decoded image
        private BitmapSource mSource;

        public RibbonImageSource(Uri uri)
        {
            // Every member below reads mSource, so the public constructor must set it.
            mSource = BitmapFrame.Create(uri);
        }

        /// <summary>
        /// Used only by CreateInstanceCore; mSource stays null until one of the Core copy methods
        /// below fills it.
        /// </summary>
        private RibbonImageSource()
        {
        }

        #region BitmapSource

        /// <summary>
        /// Each property reads the frame, so a 32 by 32 frame at 96 DPI reports 32, 32, 96 and 96
        /// here.
        /// </summary>
        public override int PixelWidth { get { return mSource.PixelWidth; } }
        public override int PixelHeight { get { return mSource.PixelHeight; } }
        public override double DpiX { get { return mSource.DpiX; } }
        public override double DpiY { get { return mSource.DpiY; } }
        public override PixelFormat Format { get { return mSource.Format; } }
        public override BitmapPalette Palette { get { return mSource.Palette; } }

        /// <summary>
        /// Rectangle, stride and buffer checks are left to the frame.
        /// </summary>
        public override void CopyPixels(Int32Rect sourceRect, Array pixels, int stride, int offset)
        {
            mSource.CopyPixels(sourceRect, pixels, stride, offset);
        }

        public override void CopyPixels(Array pixels, int stride, int offset)
        {
            mSource.CopyPixels(pixels, stride, offset);
        }

        public override void CopyPixels(Int32Rect sourceRect, IntPtr buffer, int bufferSize, int stride)
        {
            mSource.CopyPixels(sourceRect, buffer, bufferSize, stride);
        }

        #endregion

        #region Freezable: copies share the decoded image

        /// <summary>
        /// Returns an empty instance that the Freezable copy methods then fill through the Core
        /// overrides below.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new RibbonImageSource();
        }

        protected override void CloneCore(Freezable sourceFreezable)
        {
            base.CloneCore(sourceFreezable);
            // The base copies dependency properties only; without this line the copy's members
            // would read a null mSource.
            mSource = ((RibbonImageSource)sourceFreezable).mSource;
        }

        protected override void CloneCurrentValueCore(Freezable sourceFreezable)
        {
            base.CloneCurrentValueCore(sourceFreezable);
            mSource = ((RibbonImageSource)sourceFreezable).mSource;
        }

        protected override void GetAsFrozenCore(Freezable sourceFreezable)
        {
            base.GetAsFrozenCore(sourceFreezable);
            mSource = ((RibbonImageSource)sourceFreezable).mSource;
        }

        protected override void GetCurrentValueAsFrozenCore(Freezable sourceFreezable)
        {
            base.GetCurrentValueAsFrozenCore(sourceFreezable);
            mSource = ((RibbonImageSource)sourceFreezable).mSource;
        }

        #endregion
    }
}
