/*
 * Event data that holds one ribbon item control, set once by an internal constructor and read-only
 * to outside code.
 */
using System;
using Autodesk.Windows;

namespace Autodesk.Internal.Windows
{
	[InternalUseOnly]
	public class DropDownOpenedEventArgs : EventArgs
	{
		[InternalUseOnly]
		public RibbonItemControl Control { get; private set; }

		internal DropDownOpenedEventArgs(RibbonItemControl control)
		{
			this.Control = control;
		}
	}
}
