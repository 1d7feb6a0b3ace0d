/*
 * Shows a small centered start-up window with a fixed message. ShowSplash creates and shows it
 * through one static field, and CloseSplash closes it and sets that field back to null, so
 * SplashForm is null once it has closed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LORVIRA.Wiser.GuiLayer.Dialogs
{
    /// <summary>
    /// The window shown while the program starts; while it is up it owns the start-up dialogs
    /// and error messages (SplashForm, null otherwise).
    /// </summary>
    public class SplashScreen : Form
    {
        private static SplashScreen sSplashForm;

        public static Form SplashForm
        {
            get { return sSplashForm; }
        }

        private SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 80);
            Text = "WISER";
            Label label = new Label();
            label.Text = "WISER is starting...";
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(label);
        }

        public static void ShowSplash()
        {
            sSplashForm = new SplashScreen();
            sSplashForm.Show();
            // Refresh paints the window right away instead of waiting for a later pass of the
            // message loop.
            sSplashForm.Refresh();
        }

        public static void CloseSplash()
        {
            // A second call, or a call before ShowSplash, does nothing.
            if (sSplashForm == null) return;
            sSplashForm.Close();
            sSplashForm = null;
        }
    }
}
