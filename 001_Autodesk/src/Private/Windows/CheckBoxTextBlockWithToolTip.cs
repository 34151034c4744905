/*
 * Pins a TextBlock's width to its rendered width, rounded up, after each layout pass when it shows
 * a RibbonCheckBox inside a ToolBarControl.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Autodesk.Private.Windows.ToolBars;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    class CheckBoxTextBlockWithToolTip : TextBlock
    {
        public CheckBoxTextBlockWithToolTip()
        {
            LayoutUpdated += TextBlockWithToolTip_LayoutUpdated;
        }

        void TextBlockWithToolTip_LayoutUpdated(object sender, EventArgs e)
        {
            RibbonCheckBox item = DataContext as RibbonCheckBox;
            if (item != null && IsVisible && RibbonUtil.GetAncestor(this, typeof(ToolBarControl)) != null)
            {
                // For example, an ActualWidth of 52.3 becomes a Width of 53.
                Width = Math.Ceiling(ActualWidth);
            }
        }
    }
}
