using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Util;

namespace LORVIRA.Wiser.GuiLayer.Controls.WebBrowser
{
    public static class LinkIntercepterFactory
    {
        /// <summary>
        /// An intercepter for WISER links; a link naming no substance applies to the given one
        /// (null when there is none).
        /// </summary>
        public static LinkIntercepter CreateWiserLinkIntercepter(WiserMediator mediator, Substance substance, LinkDestination destination)
        {
            WiserLinkHandler handler = new WiserLinkHandler() { Mediator = mediator, DefaultSubstance = substance };
            return new LinkIntercepter(handler, destination);
        }
    }
}
