/*
 * A search panel showing an instruction label above an NFPA hazard-value control, both laid out in
 * InitializeComponent. When the base class reports a search reset, the control is reloaded with
 * the current search's selected NFPA values; other updates change nothing here.
 */
namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Util;
    using LORVIRA.Wiser.GuiElements.Util;
    using LORVIRA.Wiser.Logic;

    public class NfpaControl : SearchUserControl
    {
        private System.ComponentModel.IContainer components;
        private Label lblNfpa;

        private NFPAControl mNfpa;
        public NfpaControl()
        {
            InitializeComponent();
        }

        protected override void UpdateSearchControl(bool searchReset)
        {
            // Only a reset pushes values into the child control, so updates that keep the same
            // search leave its hazard values as they are.
            if (searchReset) {
                mNfpa.ResetHazardValues(CommonGuiData.WiserUser.CurrentSearch.GetSelectedNfpaSearchValues());
            }
        }

        private void lblNfpa_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblNfpa = new System.Windows.Forms.Label();
            this.mNfpa = new NFPAControl();
            this.SuspendLayout();
            // 
            // lblNfpa
            // 
            this.lblNfpa.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblNfpa.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblNfpa.Location = new System.Drawing.Point(19, 0);
            this.lblNfpa.Name = "lblNfpa";
            this.lblNfpa.Size = new System.Drawing.Size(371, 24);
            this.lblNfpa.TabIndex = 9;
            this.lblNfpa.Text = "Enter hazard values for a full or partial NFPA 704 placard.";
            this.lblNfpa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNfpa.Click += new System.EventHandler(this.lblNfpa_Click);
            // 
            // mNfpa
            // 
            this.mNfpa.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.mNfpa.BackColor = System.Drawing.Color.Transparent;
            this.mNfpa.F1HelpEnabled = false;
            this.mNfpa.HelpTopic = WISERHelp.WISERHelpTopics.GENERAL;
            this.mNfpa.Location = new System.Drawing.Point(19, 24);
            this.mNfpa.Name = "mNfpa";
            this.mNfpa.RefreshSearchValList = false;
            this.mNfpa.Size = new System.Drawing.Size(350, 350);
            this.mNfpa.TabIndex = 8;
            // 
            // NfpaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblNfpa);
            this.Controls.Add(this.mNfpa);
            this.Name = "NfpaControl";
            this.Size = new System.Drawing.Size(390, 403);
            this.ResumeLayout(false);
        }
    }
}
