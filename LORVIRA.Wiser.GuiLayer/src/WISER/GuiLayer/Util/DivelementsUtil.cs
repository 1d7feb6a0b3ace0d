/*
 * Registers three SandDock and SandShell docking and shell components with their product key
 * strings through one static call.
 */
namespace LORVIRA.Wiser.GuiLayer.Util
{
    public class DivelementsUtil
    {
        public static void Activate()
        {
            TD.SandDock.SandDockManager.ActivateProduct("SANDDOCK_PRODUCT_KEY");
            Divelements.SandDock.DockSite.ActivateProduct("SANDDOCK_LAYOUT_PRODUCT_KEY");
            Divelements.SandShell.WunderBar.ActivateProduct("SANDSHELL_PRODUCT_KEY");
        }
    }
}
