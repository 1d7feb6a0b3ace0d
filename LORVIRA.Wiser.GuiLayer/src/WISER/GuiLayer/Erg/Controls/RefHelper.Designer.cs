namespace LORVIRA.Wiser.GuiLayer.Erg.Controls
{
	partial class RefHelper
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Button mRefButton;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.mRefButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mRefButton
			// 
			this.mRefButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mRefButton.FlatAppearance.BorderSize = 0;
			this.mRefButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.mRefButton.Image = global::LORVIRA.Wiser.GuiLayer.Properties.Resources.nav_info16;
			this.mRefButton.Location = new System.Drawing.Point(0, 0);
			this.mRefButton.Margin = new System.Windows.Forms.Padding(0);
			this.mRefButton.Name = "mRefButton";
			this.mRefButton.Size = new System.Drawing.Size(20, 20);
			this.mRefButton.TabIndex = 0;
			this.mRefButton.UseVisualStyleBackColor = true;
			this.mRefButton.Click += new System.EventHandler(this.mRefButton_Click);
			// 
			// RefHelper
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.mRefButton);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "RefHelper";
			this.Size = new System.Drawing.Size(20, 20);
			this.ResumeLayout(false);
		}
	}
}
