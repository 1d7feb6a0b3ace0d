using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Controls.SubData;
using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer.Controls.KnownSub
{
    /// <summary>
    /// Shows a substance, optionally opened at a given data menu item.
    /// </summary>
    public interface SubstanceMediator
    {
        void ShowSubstance(Substance substance);
        void ShowSubstance(Substance substance, DataMenuItem menuItem);

        /// <summary>
        /// Given the list a search control queries, and then each row picked from it with the
        /// order the list was searched by.
        /// </summary>
        void SetSubstanceList(SubstanceList substanceList);
        void ShowResult(DisplaySubstance displaySub, SubstanceSortOrder sortOrder);

        Controls.SubData.SubDataMediator DataMediator { get; }
    }
}
