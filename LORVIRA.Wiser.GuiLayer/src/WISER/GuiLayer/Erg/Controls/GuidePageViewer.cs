/*
 * A WinForms control that shows an ERG guide page in a WebBrowserWrapper. Setting GuidePage
 * formats the page to HTML with ErgLogic.FormatErgGuidePage and shows it, titled with the page's
 * ToString(). Print opens the browser's print dialog.
 */
using System.Windows.Forms;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Controls.WebBrowser;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer.Erg.Controls
{
    /// <summary>
    /// Shows one ERG guide page.
    /// </summary>
    public class GuidePageViewer : UserControl, Printable
    {
        /// <summary>
        /// CSS class of the div that wraps the guide page HTML.
        /// </summary>
        private const string ERG_CLASS = "ergGuide";

        private WebBrowserWrapper mBrowser;
        private ErgGuidePage mGuidePage;

        public GuidePageViewer()
        {
            mBrowser = new WebBrowserWrapper();
            mBrowser.Dock = DockStyle.Fill;
            Controls.Add(mBrowser);
        }

        public ErgMediator Mediator { get; set; }

        public ErgGuidePage GuidePage
        {
            get { return mGuidePage; }
            set
            {
                mGuidePage = value;
                mBrowser.SetHtmlSnippet(mGuidePage.ToString(), new ErgLogic().FormatErgGuidePage(mGuidePage), ERG_CLASS);
            }
        }

        public void Print()
        {
            mBrowser.Print();
        }
    }
}
