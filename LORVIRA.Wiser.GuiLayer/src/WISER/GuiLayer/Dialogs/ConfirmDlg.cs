/*
 * Asks the user to confirm removing a substance from the results list rather than only from its
 * grouping, and offers to stop asking. OK stores the inverse of the "Don't show this again" box
 * into GuiData.State.ConfirmGroupedSubstanceRemovals and closes with OK. Cancel closes with Cancel
 * and leaves that setting unchanged.
 */
using LORVIRA.Wiser.GuiLayer.Util;

namespace LORVIRA.Wiser.GuiLayer.Dialogs
{
	/// <summary>
	/// Summary description for ConfirmDlg.
	/// </summary>
	internal class ConfirmDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox chkStopPrompts;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label lblSubstanceRemoval;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ConfirmDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmDlg));
			this.lblSubstanceRemoval = new System.Windows.Forms.Label();
			this.chkStopPrompts = new System.Windows.Forms.CheckBox();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblSubstanceRemoval
			// 
			this.lblSubstanceRemoval.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSubstanceRemoval.Location = new System.Drawing.Point(12, 9);
			this.lblSubstanceRemoval.Name = "lblSubstanceRemoval";
			this.lblSubstanceRemoval.Size = new System.Drawing.Size(218, 35);
			this.lblSubstanceRemoval.TabIndex = 1;
			this.lblSubstanceRemoval.Text = "The substance will be removed from the results list, not just from the grouping.";
			// 
			// chkStopPrompts
			// 
			this.chkStopPrompts.Checked = true;
			this.chkStopPrompts.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkStopPrompts.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkStopPrompts.Location = new System.Drawing.Point(37, 47);
			this.chkStopPrompts.Name = "chkStopPrompts";
			this.chkStopPrompts.Size = new System.Drawing.Size(155, 20);
			this.chkStopPrompts.TabIndex = 3;
			this.chkStopPrompts.Text = "Don\'t show this again";
			// 
			// cmdOk
			// 
			this.cmdOk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdOk.Location = new System.Drawing.Point(84, 73);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(70, 24);
			this.cmdOk.TabIndex = 6;
			this.cmdOk.Text = "OK";
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdCancel.Location = new System.Drawing.Point(160, 73);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(70, 24);
			this.cmdCancel.TabIndex = 7;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// ConfirmDlg
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(242, 104);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.chkStopPrompts);
			this.Controls.Add(this.lblSubstanceRemoval);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfirmDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Confirm Removal";
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdOk_Click( object sender, System.EventArgs e )
		{
            // The box starts checked, so pressing OK without touching it sets the flag to false.
            GuiData.State.ConfirmGroupedSubstanceRemovals = !this.chkStopPrompts.Checked;
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void cmdCancel_Click( object sender, System.EventArgs e )
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}
	}
}
