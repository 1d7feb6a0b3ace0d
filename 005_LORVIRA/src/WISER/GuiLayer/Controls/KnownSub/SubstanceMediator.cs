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

        Controls.SubData.SubDataMediator DataMediator { get; }
    }
}
