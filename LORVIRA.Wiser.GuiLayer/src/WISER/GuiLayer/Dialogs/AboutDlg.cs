/*
 * Builds a fixed-size WinForms about box entirely in code: the four controls get absolute bounds
 * in a 400 by 260 client area. The single OK button is both AcceptButton and CancelButton, so
 * Enter and Escape both close it with DialogResult.OK.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using LORVIRA.Wiser.GuiElements.Util;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.Util;

namespace LORVIRA.Wiser.GuiLayer.Dialogs
{
    /// <summary>
    /// The About/Disclaimer box of the WinForms Help menu: program and database versions, the
    /// number of core substances, the disclaimer from the database and a link to the web site.
    /// </summary>
    public class AboutDlg : Form
    {
        public AboutDlg()
        {
            Text = "About WISER";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 260);

            Label version = new Label();
            // VersionInfo.VersionString() fills the first line and the core substance count the
            // second; the 34-pixel height leaves room for both lines.
            version.Text = VersionInfo.VersionString() + Environment.NewLine
                + "Substances: " + WiserApp.GetCoreSubstanceCount();
            version.SetBounds(12, 12, 376, 34);

            TextBox disclaimer = new TextBox();
            disclaimer.Multiline = true;
            disclaimer.ReadOnly = true;
            disclaimer.ScrollBars = ScrollBars.Vertical;
            disclaimer.Text = WiserApp.GetDisclaimer();
            disclaimer.SetBounds(12, 52, 376, 140);

            LinkLabel link = new LinkLabel();
            link.Text = CommonGuiData.WiserUrl;
            link.SetBounds(12, 200, 290, 20);
            // The anonymous handler ignores which part of the link was clicked and always opens
            // CommonGuiData.WiserUrl.
            link.LinkClicked += delegate { Process.Start(CommonGuiData.WiserUrl); };

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(313, 225, 75, 25);

            Controls.AddRange(new Control[] { version, disclaimer, link, ok });
            AcceptButton = ok;
            CancelButton = ok;
        }
    }
}
