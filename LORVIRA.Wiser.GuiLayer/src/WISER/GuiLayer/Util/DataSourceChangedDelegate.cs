/*
 * Callback invoked when the data source on display changes.
 */
namespace LORVIRA.Wiser.GuiLayer.Util
{
    public interface DataSourceChangedDelegate
    {
        void VisibleDataSourceDidChange();
    }
}
