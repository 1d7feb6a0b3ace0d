/*
 * Creates the renderer that displays a given data menu item.
 */
using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
    internal interface RenderFactory
    {
        DataRenderer createRenderer(DataMenuItem menuItem);
    }
}
