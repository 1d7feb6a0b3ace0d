/*
 * Builds a fixed Yes/No form in code; the answer comes back as the DialogResult of the clicked
 * button, which ShowDialog returns.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LORVIRA.Wiser.GuiLayer.Dialogs
{
    /// <summary>
    /// Asks once whether the program should look for a newer version at start-up: Yes or No.
    /// </summary>
    public class AutoUpdateDlg : Form
    {
        public AutoUpdateDlg()
        {
            Text = "WISER Updates";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // The buttons are right-aligned: the No button spans x 253 to 328, leaving a 12-pixel
            // margin to the 340-pixel edge, and Yes sits 6 pixels to its left.
            ClientSize = new Size(340, 110);

            Label question = new Label();
            question.Text = "Should WISER check for a newer version each time it starts?";
            question.SetBounds(12, 12, 316, 40);

            Button yes = new Button();
            yes.Text = "Yes";
            yes.DialogResult = DialogResult.Yes;
            yes.SetBounds(172, 70, 75, 25);

            Button no = new Button();
            no.Text = "No";
            no.DialogResult = DialogResult.No;
            no.SetBounds(253, 70, 75, 25);

            Controls.AddRange(new Control[] { question, yes, no });
            // Enter answers Yes and Escape answers No, because these properties click the buttons
            // and each button's DialogResult closes the form.
            AcceptButton = yes;
            CancelButton = no;
        }
    }
}
