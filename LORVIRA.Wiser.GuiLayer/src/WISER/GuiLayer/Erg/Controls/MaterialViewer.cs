/*
 * Renders one ErgMaterial as an HTML snippet in a browser wrapper that fills the control.
 * Assigning Material builds the page at once from a heading, an optional protective-distance table
 * and the guide page text, so Print outputs whatever the last assignment produced.
 */
using System.Windows.Forms;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Controls.WebBrowser;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer.Erg.Controls
{
    /// <summary>
    /// Shows one ERG material: its name and ID, its guide page, and its protective distances when
    /// it has any.
    /// </summary>
    public class MaterialViewer : UserControl, Printable
    {
        /// <summary>
        /// Passed with every snippet, so the guide-page styling applies to each material shown.
        /// </summary>
        private const string ERG_CLASS = "ergGuide";

        private WebBrowserWrapper mBrowser;
        private ErgMaterial mMaterial;

        public MaterialViewer()
        {
            mBrowser = new WebBrowserWrapper();
            mBrowser.Dock = DockStyle.Fill;
            Controls.Add(mBrowser);
        }

        public ErgMediator Mediator { get; set; }

        public ErgMaterial Material
        {
            get { return mMaterial; }
            set
            {
                mMaterial = value;
                ErgLogic logic = new ErgLogic();
                // The heading reads as identifier, name and guide page, e.g. "1017 Chlorine -
                // Guide 124".
                string html = "<h2>" + mMaterial.DisplayIdentifier + " " + mMaterial.Name + " - Guide " + mMaterial.FormattedGuidePage + "</h2>";
                // The distance table is added only for materials that have it, and it sits between
                // the heading and the guide text.
                if (mMaterial.HasTiipadData)
                {
                    html += logic.FormatDistanceData(mMaterial.Distances, true);
                }
                html += logic.FormatErgGuidePage(mMaterial.GuidePage);
                mBrowser.SetHtmlSnippet(mMaterial.Name, html, ERG_CLASS);
            }
        }

        public void Print()
        {
            // If Material has never been set, this prints the browser's initial content.
            mBrowser.Print();
        }
    }
}
