using LORVIRA.Wiser.GuiLayer.Controls;

namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
	partial class ReferenceViewerTool
	{
		System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

        ReferenceViewer mReferenceViewer;

		#region Component Designer generated code
		void InitializeComponent()
		{
            this.mReferenceViewer = new LORVIRA.Wiser.GuiLayer.Controls.ReferenceViewer();
            this.SuspendLayout();
            // 
            // mReferenceViewer
            // 
            this.mReferenceViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mReferenceViewer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mReferenceViewer.HistoricalState = null;
            this.mReferenceViewer.Location = new System.Drawing.Point(0, 0);
            this.mReferenceViewer.Name = "mReferenceViewer";
            this.mReferenceViewer.Size = new System.Drawing.Size(717, 504);
            this.mReferenceViewer.TabIndex = 0;
            this.mReferenceViewer.TopicType = null;
            // 
            // ReferenceViewerTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.mReferenceViewer);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ReferenceViewerTool";
            this.Size = new System.Drawing.Size(717, 504);
            this.ResumeLayout(false);
		}
		#endregion
	}
}
