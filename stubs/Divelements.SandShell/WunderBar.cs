// Stand-in for the WunderBar of the commercial WPF navigation library Divelements.SandShell (not this
// project's code; no registry serves it). Wiser.GuiLayer's DivelementsUtil only passes it a product key:
// ActivateProduct accepts the call and unlocks nothing.
namespace Divelements.SandShell
{
	public class WunderBar
	{
		public static void ActivateProduct(string productKey)
		{
		}
	}
}
