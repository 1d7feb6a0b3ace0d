// Stand-in for enumerations of the commercial WPF docking library Divelements.SandDock (not this
// project's code; no registry serves it): only the values Wiser.GuiLayer uses.
namespace Divelements.SandDock
{
	public enum DockSituation
	{
		Document
	}

	public enum WindowOpenMethod
	{
		OnScreenActivate
	}
}
