using System.Drawing;
using System.Drawing.Drawing2D;

namespace Autodesk.Private.InfoCenter
{
    /// <summary>
    /// Builds the window regions of the InfoCenter balloons.
    /// </summary>
    internal static class RegionWorker
    {
        /// <summary>
        /// Gets a region of the rectangle with corners rounded by the radius; null for an empty
        /// rectangle.
        /// </summary>
        /// <param name="rect">the rectangle</param>
        /// <param name="radius">the corner radius in pixels</param>
        /// <returns>the region</returns>
        internal static Region GetRoundedRectRgn(Rectangle rect, int radius)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
                return null;

            if (radius <= 0)
                return new Region(rect);

            int diameter = 2 * radius;
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddArc(rect.Left, rect.Top, diameter, diameter, 180.0f, 90.0f);
                path.AddArc(rect.Right - diameter, rect.Top, diameter, diameter, 270.0f, 90.0f);
                path.AddArc(rect.Right - diameter, rect.Bottom - diameter, diameter, diameter, 0.0f, 90.0f);
                path.AddArc(rect.Left, rect.Bottom - diameter, diameter, diameter, 90.0f, 90.0f);
                path.CloseFigure();
                return new Region(path);
            }
        }
    }
}
