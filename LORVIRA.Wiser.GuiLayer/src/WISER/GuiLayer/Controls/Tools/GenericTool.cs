/*
 * A tool exposes a title and is initialized with one string.
 */
namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
    public interface GenericTool
    {
        string ToolTitle { get; }
        void Initialize(string arg);
    }
}
