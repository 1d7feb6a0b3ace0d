/*
 * Shows a fixed-size, topmost modal prompt that tells the user a newer build exists, lists the
 * installed and latest version strings, and asks whether to download. The constructor first builds
 * the controls, then sets the title and heading and passes the versions and URL through private
 * property setters that also fill the value labels. Clicking Yes opens the stored URL and closes
 * the dialog with OK. No or Escape closes it with Cancel, which VersionChecker logs as a declined
 * upgrade.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LORVIRA.Wiser.UpdateCommon
{
    /// <summary>
    /// Summary description for UpdateDialog.
    /// </summary>
    public class UpdateDialog : System.Windows.Forms.Form
    {

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label lblNewVersion;
        private System.Windows.Forms.Label lblInstalledVersion;
        private System.Windows.Forms.Label lblLatestVersion;
        private System.Windows.Forms.Label lblInstalledVersionValue;
        private System.Windows.Forms.Label lblLatestVersionValue;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblDownload;
        private System.ComponentModel.IContainer components;
        private DownloadVersion downloadVersion;
        private String installedVersion;
        /// <summary>
        /// Backing stores for the private properties below; the constructor sets all three.
        /// </summary>
        private String downloadUrl;

        /// <summary>
        /// Dispose of all resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this null check is what keeps
            // disposal from throwing.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateDialog));
            this.lblNewVersion = new System.Windows.Forms.Label();
            this.lblInstalledVersion = new System.Windows.Forms.Label();
            this.lblLatestVersion = new System.Windows.Forms.Label();
            this.lblInstalledVersionValue = new System.Windows.Forms.Label();
            this.lblLatestVersionValue = new System.Windows.Forms.Label();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblDownload = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblNewVersion
            // 
            this.lblNewVersion.Location = new System.Drawing.Point(12, 9);
            this.lblNewVersion.Name = "lblNewVersion";
            this.lblNewVersion.Size = new System.Drawing.Size(240, 32);
            this.lblNewVersion.TabIndex = 0;
            this.lblNewVersion.Text = "A newer version of WISER for platform  is available:";
            // 
            // lblInstalledVersion
            // 
            this.lblInstalledVersion.AutoSize = true;
            this.lblInstalledVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstalledVersion.Location = new System.Drawing.Point(36, 46);
            this.lblInstalledVersion.Name = "lblInstalledVersion";
            this.lblInstalledVersion.Size = new System.Drawing.Size(109, 13);
            this.lblInstalledVersion.TabIndex = 1;
            this.lblInstalledVersion.Text = "Installed Version: ";
            // 
            // lblLatestVersion
            // 
            this.lblLatestVersion.AutoSize = true;
            this.lblLatestVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLatestVersion.Location = new System.Drawing.Point(36, 68);
            this.lblLatestVersion.Name = "lblLatestVersion";
            this.lblLatestVersion.Size = new System.Drawing.Size(96, 13);
            this.lblLatestVersion.TabIndex = 2;
            this.lblLatestVersion.Text = "Latest Version: ";
            // 
            // lblInstalledVersionValue
            // 
            this.lblInstalledVersionValue.AutoSize = true;
            this.lblInstalledVersionValue.Location = new System.Drawing.Point(148, 46);
            this.lblInstalledVersionValue.Name = "lblInstalledVersionValue";
            this.lblInstalledVersionValue.Size = new System.Drawing.Size(88, 13);
            this.lblInstalledVersionValue.TabIndex = 3;
            this.lblInstalledVersionValue.Text = "(installed version)";
            // 
            // lblLatestVersionValue
            // 
            this.lblLatestVersionValue.AutoSize = true;
            this.lblLatestVersionValue.Location = new System.Drawing.Point(148, 68);
            this.lblLatestVersionValue.Name = "lblLatestVersionValue";
            this.lblLatestVersionValue.Size = new System.Drawing.Size(75, 13);
            this.lblLatestVersionValue.TabIndex = 4;
            this.lblLatestVersionValue.Text = "(latest version)";
            // 
            // btnDownload
            // 
            this.btnDownload.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDownload.Location = new System.Drawing.Point(33, 127);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(75, 23);
            this.btnDownload.TabIndex = 5;
            this.btnDownload.Text = "Yes";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(149, 127);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "No";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblDownload
            // 
            this.lblDownload.AutoSize = true;
            this.lblDownload.Location = new System.Drawing.Point(15, 94);
            this.lblDownload.Name = "lblDownload";
            this.lblDownload.Size = new System.Drawing.Size(222, 13);
            this.lblDownload.TabIndex = 7;
            this.lblDownload.Text = "Would you like to download this update now?";
            // 
            // UpdateDialog
            // 
            this.AcceptButton = this.btnDownload;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(264, 162);
            this.Controls.Add(this.lblDownload);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.lblLatestVersionValue);
            this.Controls.Add(this.lblInstalledVersionValue);
            this.Controls.Add(this.lblLatestVersion);
            this.Controls.Add(this.lblInstalledVersion);
            this.Controls.Add(this.lblNewVersion);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(272, 196);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(272, 196);
            this.Name = "UpdateDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WISER Update";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DownloadVersion DownloadVersion {
            get {
                return this.downloadVersion;
            }
            set {
                this.downloadVersion = value;
                // The setter dereferences value, so a null DownloadVersion throws here.
                this.lblLatestVersionValue.Text = value.Version;
            }
        }

        private String InstalledVersion {
            get {
                return this.installedVersion;
            }
            set {
                this.installedVersion = value;
                this.lblInstalledVersionValue.Text = value;
            }
        }

        private String DownloadUrl {
            get {
                return this.downloadUrl;
            }
            set {
                this.downloadUrl = value;
            }
        }

        public UpdateDialog(string appName, DownloadVersion downloadVersion, String installedVersion, String downloadUrl) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Text = appName + " Update";
            // A missing platform element leaves Platform null, and concatenation turns it into
            // empty text: "A newer version of  is available:".
            lblNewVersion.Text = "A newer version of " + downloadVersion.Platform + " is available:";
            // These setters write into labels, so they must run after InitializeComponent has
            // created them.
            this.DownloadVersion = downloadVersion;
            this.InstalledVersion = installedVersion;
            this.DownloadUrl = downloadUrl;

        }

        private void btnDownload_Click(object sender, EventArgs e) {
            // Process.Start runs before the dialog closes, so an exception from it propagates out
            // of the click handler.
            Process.Start(this.DownloadUrl);
            this.DialogResult = DialogResult.OK;
        }
    }
}
