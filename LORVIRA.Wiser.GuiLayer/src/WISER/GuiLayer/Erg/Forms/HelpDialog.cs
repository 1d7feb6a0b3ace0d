/*
 * Shows the embedded help HTML resource in a browser control inside a fixed dialog titled from the
 * caller's string, with an OK button that sets DialogResult.OK.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LORVIRA.Wiser.GuiLayer.Properties;
using LORVIRA.Wiser.GuiLayer.Controls.WebBrowser;

namespace LORVIRA.Wiser.GuiLayer.Erg.Forms
{
    public class HelpDialog : Form
    {
        private const string HELP_CLASS = "ergGuide";

        private IContainer components;
        private WebBrowserWrapper mHelpBrowser;
        private Button mDismissButton;

        public HelpDialog(string title)
        {
            // This must run first so mHelpBrowser exists before SetHtmlSnippet; its placeholder
            // Text is replaced on the next line.
            InitializeComponent();

            // A title of "Erg" becomes "Erg Help", which is also passed to the snippet.
            Text = title + " Help";

            mHelpBrowser.SetHtmlSnippet(
                Text,
                Properties.Resources.ErgHelpHtml,
                HELP_CLASS);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            mDismissButton = new Button();
            mHelpBrowser = new WebBrowserWrapper();
            SuspendLayout();

            mDismissButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            mDismissButton.DialogResult = DialogResult.OK;
            mDismissButton.Location = new Point(437, 309);
            mDismissButton.Name = "mDismissButton";
            mDismissButton.Size = new Size(33, 23);
            mDismissButton.TabIndex = 15;
            mDismissButton.Text = "OK";
            mDismissButton.UseVisualStyleBackColor = true;

            mHelpBrowser.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            mHelpBrowser.Location = new Point(13, 13);
            mHelpBrowser.Name = "mHelpBrowser";
            mHelpBrowser.ProtocolPrefix = "wiser";
            mHelpBrowser.Size = new Size(457, 290);
            mHelpBrowser.TabIndex = 1;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(482, 344);
            Controls.Add(mDismissButton);
            Controls.Add(mHelpBrowser);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "HelpDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "title set in constructor";
            ResumeLayout(false);
        }
    }
}
