/*
 * Decorator that shifts a child Image by a fraction of a unit after each layout update so its
 * top-left corner lands on whole coordinates. The decorator itself cannot take focus.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using Autodesk.Windows;

namespace Autodesk.Internal.Windows
{
	[PublicApi]
	public class ImageAligner : Decorator
	{
		public ImageAligner()
		{
			base.Focusable = false;
			this.LayoutUpdated += ImageAligner_LayoutUpdated;
		}

		private void ImageAligner_LayoutUpdated(object sender, EventArgs e)
		{
			if (base.Child is Image)
			{
				// The offset is the distance from the current corner to the rounded one. For
				// example, an X of 10.5 rounds to even, giving 10 and an offset of -0.5, while a Y
				// of 10.5 rounds away from zero, giving 11 and an offset of +0.5.
				var topLeft = TranslatePoint(new Point(), null);
				double offset_x = Math.Round(topLeft.X) - topLeft.X;
				double offset_y = Math.Round(topLeft.Y, MidpointRounding.AwayFromZero) - topLeft.Y;
				Point offset = new Point(offset_x, offset_y);
				var image = (Image)base.Child;
				// Arranging at the offset with the image's desired size moves the image without
				// resizing it.
				image.Arrange(new Rect(offset, image.DesiredSize));
			}
		}
	}
}
