using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls
{
    /// <summary>
    /// Shows an ERG material and records it in the material history.
    /// </summary>
    public interface MaterialMediator
    {
        void ShowMaterial(ErgMaterial material);
        void AddMaterialHistory(ErgMaterial material);
    }
}
