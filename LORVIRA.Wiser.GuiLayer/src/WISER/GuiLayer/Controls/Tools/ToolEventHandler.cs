/*
 * Declares the handler signature for tool events, which carry a ToolEventArgs.
 */
using System;

namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
	#region Delegate Events

    public delegate void ToolEventHandler(object sender, ToolEventArgs e);

	#endregion Delegate Events
}
