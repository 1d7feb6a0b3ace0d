using System;
using LORVIRA.Wiser.GuiElements.Controls.WebBrowser;

namespace LORVIRA.Wiser.GuiLayer.Controls.WebBrowser
{
	#region Delegate Events

    /// <summary>
    /// Signature for web page events; the args carry the browser event details.
    /// </summary>
    public delegate void WebBrowserEventHandler(object o, WebBrowserEventArgs e);

	#endregion Delegate Events
}
