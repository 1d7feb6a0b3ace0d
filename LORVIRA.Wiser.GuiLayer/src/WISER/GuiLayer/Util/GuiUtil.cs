using System;
using System.Windows;
using System.Windows.Forms;
using TabControl = System.Windows.Controls.TabControl;

namespace LORVIRA.Wiser.GuiLayer.Util
{
    /// <summary>
    /// Contains useful utility methods for operating on the page.
    /// </summary>
    public class GuiUtil
    {
        // call this function to determine if the current environment is the VS.NET designer
        //		environment.
        public static bool IsDesignMode(Control control)
        {
            try
            {
                // Treats the current process as design time when it is Visual Studio (devenv). The
                // control argument is not used. If the process lookup fails, this returns false.
                return (System.Diagnostics.Process.GetCurrentProcess().ProcessName == "devenv");
            }
            catch (Exception) { return false; }
        }

        public static void CenterForm(Form formToCenter, Window targetWin)
        {
            // Centres using the WPF window's Left, Top, Width and Height in device-independent
            // units, truncated to int for the Forms location.
            formToCenter.SetDesktopLocation(
                (int)(targetWin.Left + (targetWin.Width - formToCenter.Width) / 2),
                (int)(targetWin.Top + (targetWin.Height - formToCenter.Height) / 2));
        }
    }
}
