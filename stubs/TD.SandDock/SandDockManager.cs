// Stand-in for the SandDockManager of the commercial WinForms docking library TD.SandDock (not this
// project's code; no registry serves it). Wiser.GuiLayer's DivelementsUtil only passes it a product key:
// ActivateProduct accepts the call and unlocks nothing.
namespace TD.SandDock
{
	public class SandDockManager
	{
		public static void ActivateProduct(string productKey)
		{
		}
	}
}
