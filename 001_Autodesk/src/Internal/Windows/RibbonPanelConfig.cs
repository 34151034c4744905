/*
 * Plain settings holder for a ribbon panel's visibility and floating state: group, order,
 * orientation, location and whether it floats.
 */
using System.Windows.Controls;

namespace Autodesk.Internal.Windows
{
	internal class RibbonPanelConfig
	{
		/// <summary>
		/// Leaves every property at its default: false, zero, or Orientation.Horizontal.
		/// </summary>
		public RibbonPanelConfig()
		{
		}

		/// <summary>
		/// Arguments x and y become FloatingLocationX and FloatingLocationY, and the others go to
		/// their same-named properties.
		/// </summary>
		public RibbonPanelConfig(bool isVisible, int floatingGroup, int floatingOrder, Orientation floatingOrientation, double x, double y, bool isFloating)
		{
			this.IsVisible = isVisible;
			this.FloatingGroup = floatingGroup;
			this.FloatingOrder = floatingOrder;
			this.FloatingOrientation = floatingOrientation;
			this.FloatingLocationX = x;
			this.FloatingLocationY = y;
			this.IsFloating = isFloating;
		}

		public bool IsVisible { get; set; }

		public int FloatingGroup { get; set; }

		public int FloatingOrder { get; set; }

		public Orientation FloatingOrientation { get; set; }

		public double FloatingLocationX { get; set; }

		public double FloatingLocationY { get; set; }

		public bool IsFloating { get; set; }
	}
}
