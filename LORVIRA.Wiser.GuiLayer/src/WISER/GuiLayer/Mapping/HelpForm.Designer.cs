namespace LORVIRA.Wiser.GuiLayer.Mapping {

    partial class HelpForm {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpForm));
            this.mRefViewer = new LORVIRA.Wiser.GuiLayer.Controls.ReferenceViewer();
            this.SuspendLayout();
            // 
            // mRefViewer
            // 
            this.mRefViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mRefViewer.HistoricalState = null;
            this.mRefViewer.Location = new System.Drawing.Point(0, 0);
            this.mRefViewer.Name = "mRefViewer";
            this.mRefViewer.Size = new System.Drawing.Size(658, 446);
            this.mRefViewer.TabIndex = 0;
            this.mRefViewer.TopicType = null;
            // 
            // HelpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(658, 446);
            this.Controls.Add(this.mRefViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HelpForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Protective Zone Help, Excerpted from ERG 2012";
            this.Load += new System.EventHandler(this.HelpForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private LORVIRA.Wiser.GuiLayer.Controls.ReferenceViewer mRefViewer;
    }
}
