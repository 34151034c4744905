/*
 * Provides a UI automation peer for a ribbon element that reports the element's runtime type as
 * its localized control type.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    [PrivateUseOnly()]
    internal class RibbonControlAutomationPeer : FrameworkElementAutomationPeer
    {
        public RibbonControlAutomationPeer(FrameworkElement owner)
            : base(owner)
        {
        }

        protected override String GetLocalizedControlTypeCore()
        {
            // Type.ToString gives the namespace-qualified name, so a KeyboardActivatableButton
            // owner reports "Autodesk.Private.Windows.KeyboardActivatableButton".
            return Owner.GetType().ToString();
        }
    }    
}
