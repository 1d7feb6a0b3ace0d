/*
 * Shows a small window with no buttons that reads "Checking for updates..." while a check runs.
 * The window has no close logic of its own: VersionChecker shows it modelessly, then closes and
 * disposes it through CloseDialog on every outcome.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LORVIRA.Wiser.UpdateCommon
{
    /// <summary>
    /// Summary description for UpdateProgressDialog.
    /// </summary>
    public class UpdateProgressDialog : System.Windows.Forms.Form
    {
        #region Windows Form Designer generated code
        private System.Windows.Forms.Label lblChecking;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Dispose of all resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components is never assigned in InitializeComponent, so it stays null unless set
            // elsewhere.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateProgressDialog));
            this.lblChecking = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblChecking
            // 
            this.lblChecking.AutoSize = true;
            this.lblChecking.Location = new System.Drawing.Point(13, 13);
            this.lblChecking.Name = "lblChecking";
            this.lblChecking.Size = new System.Drawing.Size(117, 13);
            this.lblChecking.TabIndex = 0;
            this.lblChecking.Text = "Checking for updates...";
            // 
            // UpdateProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(271, 82);
            this.Controls.Add(this.lblChecking);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(279, 116);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(279, 116);
            this.Name = "UpdateProgressDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WISER Update";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public UpdateProgressDialog(String appName) {
            InitializeComponent();
            // Replaces the designer title "WISER Update", e.g. appName "Wiser" gives "Wiser
            // Update", matching UpdateDialog's title.
            this.Text = appName + " Update";
        }
    }
}
