/*
 * Toolbar ribbon toggle button that turns its tooltip on when constructed.
 */
using Autodesk.Windows.ToolBars;
using Autodesk.Internal.Windows;
using System.Windows;

namespace Autodesk.Windows.ToolBars {
   public class ToolBarShareButton : RibbonToggleButton {

	  public ToolBarShareButton() : base() {
		 IsToolTipEnabled = true;
	  }

   }
}
