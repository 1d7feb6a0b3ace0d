/*
 * Print preview of a substance: set the substance and its printed alias, Cas, Unna and Stcc
 * values, then show it.
 */
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Util
{
    public interface ISubstancePrintPreview
    {
        Substance PrintSubstance { get; set; }

        string PrintedAlias { get; set; }
        string PrintedCas { get; set; }
        string PrintedUnna { get; set; }
        string PrintedStcc { get; set; }
        void ShowPrintPreview();
    }
}
