// Stand-in for the UserDockableWindow of the commercial WinForms docking library TD.SandDock (not this
// project's code; no registry serves it). Wiser.GuiLayer's ToolDockWin derives from it and uses only what a
// UserControl has, so here it is a plain UserControl that docks nowhere.
using System.Windows.Forms;

namespace TD.SandDock
{
	public class UserDockableWindow : UserControl
	{
	}
}
