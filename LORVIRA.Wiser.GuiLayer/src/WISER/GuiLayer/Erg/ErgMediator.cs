using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Erg
{
    /// <summary>
    /// What the ERG tool's pages ask of the control that hosts them.
    /// </summary>
    public interface ErgMediator
    {
        /// <summary>
        /// Opens the search of the given kind.
        /// </summary>
        void DoSearch(SearchBy searchBy);

        /// <summary>
        /// Opens the reference pages.
        /// </summary>
        void ShowReference();

        /// <summary>
        /// Opens the reference pages at the given document.
        /// </summary>
        void ShowReference(string fileName);

        void ShowMaterial(ErgMaterial material);

        bool EnablePrinting { set; }
    }
}
