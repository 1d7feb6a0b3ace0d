/*
 * Navigation contract for the help-identify flow covering the start, properties, symptoms,
 * categories, NFPA, transport and results screens. Three of these screens can also open on a
 * search subject or search value.
 */
using LORVIRA.Wiser.DataAccess.Data;
namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
public interface HelpIdMediator
{
void ShowStart();
void ShowProperties();
void ShowProperties(SearchSubject searchSubject);
void ShowProperties(SearchValue displayValue);
void ShowSymptoms();
void ShowSymptoms(SearchSubject searchSubject);
void ShowSymptoms(SearchValue displayValue);
void ShowCategories();
void ShowCategories(SearchSubject searchSubject);
void ShowCategories(SearchValue displayValue);
void ShowNfpa();
void ShowTransport();
void ShowResults();
void ShowResult(Substance substance);
}
}
