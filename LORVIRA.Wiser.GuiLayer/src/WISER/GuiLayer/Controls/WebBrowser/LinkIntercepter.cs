using System.Diagnostics;
using LORVIRA.Wiser.GuiElements.Controls.WebBrowser;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.Logic.Formatters;

namespace LORVIRA.Wiser.GuiLayer.Controls.WebBrowser
{
    /// <summary>
    /// Decides what a link clicked in a browser does. WISER links go to the link handler. Other
    /// links stay in the browser for LinkDestination.Local and open in the system browser for
    /// LinkDestination.OtherControl.
    /// </summary>
    public class LinkIntercepter
    {
        private WiserLinkHandler mHandler;
        private LinkDestination mDestination;

        public LinkIntercepter(WiserLinkHandler handler, LinkDestination destination)
        {
            mHandler = handler;
            mDestination = destination;
        }

        /// <summary>
        /// True when the link was dealt with here, so the browser must not follow it.
        /// </summary>
        public bool Intercept(WebBrowserEventArgs e)
        {
            if (HtmlFormatter.WISER_PROTOCOL.Equals(e.Protocol))
            {
                return mHandler.ProcessLink(e.Name, e.Arguments);
            }

            if (mDestination == LinkDestination.OtherControl)
            {
                Process.Start(e.Name);
                return true;
            }
            return false;
        }
    }
}
