/*
 * A modal print preview form. The caller sets SelectedDataItem, PrintSubstance and the printed
 * identifier strings, then calls ShowPrintPreview. That call fetches the item's content in the
 * user's ERG unit system, places the print header above it, loads the result into the browser and
 * shows the form. The Print button prints the browser's page.
 */
using System.Windows.Forms;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Controls.WebBrowser;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.Formatters;
using LORVIRA.Wiser.Logic.Providers;

namespace LORVIRA.Wiser.GuiLayer.Util
{
    /// <summary>
    /// Print preview of a substance's data item: the print header (name and identifiers) over the
    /// item's content, with a Print button.
    /// </summary>
    public class PrintWizard : Form, ISubstancePrintPreview
    {
        /// <summary>
        /// Created in the field initializer, so it already exists when the constructor wires the
        /// button to it.
        /// </summary>
        private WebBrowserWrapper mBrowser = new WebBrowserWrapper();

        public PrintWizard()
        {
            Text = "Print Preview";
            ClientSize = new System.Drawing.Size(720, 600);
            StartPosition = FormStartPosition.CenterParent;

            Button print = new Button();
            print.Text = "Print...";
            print.Dock = DockStyle.Top;
            // Prints the page as loaded, header included.
            print.Click += delegate { mBrowser.Print(); };
            mBrowser.Dock = DockStyle.Fill;
            // The Fill browser is added before the Top button; WinForms docks the last-added
            // control first, so the button takes the top strip and the browser fills the rest.
            Controls.Add(mBrowser);
            Controls.Add(print);
        }

        /// <summary>
        /// The data item printed.
        /// </summary>
        public DataMenuItem SelectedDataItem { get; set; }

        /// <summary>
        /// The Printed strings go into the header just as they are given.
        /// </summary>
        public Substance PrintSubstance { get; set; }
        public string PrintedAlias { get; set; }
        public string PrintedCas { get; set; }
        public string PrintedUnna { get; set; }
        public string PrintedStcc { get; set; }

        /// <summary>
        /// Precondition: SelectedDataItem and PrintSubstance must be set, because both are
        /// dereferenced here.
        /// </summary>
        public void ShowPrintPreview()
        {
            ElementProvider provider = ProviderFactory.Instance.GetElementProvider(SelectedDataItem);
            // Protective distances print in the unit system the user chose in the ERG settings.
            provider.UnitSystem = ErgProperties.ErgSettings.UnitSystem;
            ProviderContent content = provider.GetContent(PrintSubstance, SelectedDataItem.ElementCategoryID);

            string html = PrintFormatter.FormatHeader(PrintSubstance.Name, PrintedAlias, PrintedCas, PrintedUnna, PrintedStcc) +
                content.Html;
            // The title combines the name and CAS, and the provider's images are passed along so
            // the snippet can show them.
            mBrowser.SetHtmlSnippet(PrintFormatter.FormatTitle(PrintSubstance.Name, PrintedCas), html,
                PrintFormatter.CSS_CLASS, content.ImageList);
            // Blocks until the preview is closed.
            ShowDialog();
        }
    }
}
