/*
 * Contract for a substance print preview: it holds the substance and its printed alias, CAS, UNNA
 * and STCC strings, and ShowPrintPreview displays it.
 */
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Util
{
	public interface ISubstancePrintPreview
	{
		Substance PrintSubstance {get; set;}
		string PrintedAlias { get; set; }
		string PrintedCas { get; set; }
		string PrintedUnna { get; set; }
		string PrintedStcc { get; set; }
		void ShowPrintPreview();
	}
}
