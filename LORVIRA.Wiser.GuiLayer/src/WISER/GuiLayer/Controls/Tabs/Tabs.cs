/*
 * Declares the handler signatures for tab events and tab requests, each taking a sender and args.
 */
using System;

namespace LORVIRA.Wiser.GuiLayer.Controls.Tabs
{
	#region Delegate Events

	public delegate void TabEventHandler(object sender, TabEventArgs e);
	public delegate void TabRequestEventHandler(object sender, TabRequestArgs e);

	#endregion Delegate Events
}
