using System;
using LORVIRA.Wiser.GuiElements.Controls.WebBrowser;

namespace LORVIRA.Wiser.GuiLayer.Controls.WebBrowser
{
	#region Delegate Events

    /// <summary>
    /// Signature for web page events; the args carry the browser event details. True when the
    /// link was handled, so the browser does not navigate to it.
    /// </summary>
    public delegate bool WebBrowserEventHandler(object o, WebBrowserEventArgs e);

	#endregion Delegate Events
}
