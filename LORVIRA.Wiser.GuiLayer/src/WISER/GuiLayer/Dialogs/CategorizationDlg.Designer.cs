using System.Windows.Forms;

namespace LORVIRA.Wiser.GuiLayer.Dialogs {
    partial class CategorizationDlg {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() 
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategorizationDlg));
            LORVIRA.Wiser.DataAccess.Data.CategoryFilter categoryFilter1 = new LORVIRA.Wiser.DataAccess.Data.CategoryFilter();
            this.mOkButton = new System.Windows.Forms.Button();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mInstructLabel = new System.Windows.Forms.Label();
            this.checkboxImages = new System.Windows.Forms.ImageList(this.components);
            this.mSelectAllButton = new System.Windows.Forms.Button();
            this.mClearButton = new System.Windows.Forms.Button();
            this.mCategoryTreeView = new LORVIRA.Wiser.GuiElements.Controls.CategoryTreeViewCf();
            this.SuspendLayout();
            // 
            // mOkButton
            // 
            this.mOkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOkButton.Location = new System.Drawing.Point(247, 316);
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.Size = new System.Drawing.Size(70, 23);
            this.mOkButton.TabIndex = 1;
            this.mOkButton.Text = "OK";
            this.mOkButton.UseVisualStyleBackColor = true;
            this.mOkButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // mCancelButton
            // 
            this.mCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Location = new System.Drawing.Point(323, 316);
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.Size = new System.Drawing.Size(70, 23);
            this.mCancelButton.TabIndex = 3;
            this.mCancelButton.Text = "Cancel";
            this.mCancelButton.UseVisualStyleBackColor = true;
            this.mCancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // mInstructLabel
            // 
            this.mInstructLabel.AutoSize = true;
            this.mInstructLabel.Location = new System.Drawing.Point(13, 13);
            this.mInstructLabel.Name = "mInstructLabel";
            this.mInstructLabel.Size = new System.Drawing.Size(324, 13);
            this.mInstructLabel.TabIndex = 4;
            this.mInstructLabel.Text = "Select the categories of substances that you would like to display.";
            // 
            // checkboxImages
            // 
            this.checkboxImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("checkboxImages.ImageStream")));
            this.checkboxImages.TransparentColor = System.Drawing.Color.Transparent;
            this.checkboxImages.Images.SetKeyName(0, "unchecked.gif");
            this.checkboxImages.Images.SetKeyName(1, "checked.gif");
            this.checkboxImages.Images.SetKeyName(2, "blank.gif");
            // 
            // mSelectAllButton
            // 
            this.mSelectAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mSelectAllButton.Location = new System.Drawing.Point(65, 316);
            this.mSelectAllButton.Name = "mSelectAllButton";
            this.mSelectAllButton.Size = new System.Drawing.Size(62, 23);
            this.mSelectAllButton.TabIndex = 5;
            this.mSelectAllButton.Text = "Select All";
            this.mSelectAllButton.UseVisualStyleBackColor = true;
            this.mSelectAllButton.Click += new System.EventHandler(this.mSelectAllButton_Click);
            // 
            // mClearButton
            // 
            this.mClearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mClearButton.Location = new System.Drawing.Point(12, 316);
            this.mClearButton.Name = "mClearButton";
            this.mClearButton.Size = new System.Drawing.Size(47, 23);
            this.mClearButton.TabIndex = 7;
            this.mClearButton.Text = "Clear";
            this.mClearButton.UseVisualStyleBackColor = true;
            this.mClearButton.Click += new System.EventHandler(this.mClearButton_Click);
            // 
            // mCategoryTreeView
            // 
            this.mCategoryTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mCategoryTreeView.CheckBoxes = true;
            categoryFilter1.Active = false;
            this.mCategoryTreeView.Filter = categoryFilter1;
            this.mCategoryTreeView.Location = new System.Drawing.Point(12, 29);
            this.mCategoryTreeView.Name = "mCategoryTreeView";
            this.mCategoryTreeView.Size = new System.Drawing.Size(381, 281);
            this.mCategoryTreeView.TabIndex = 6;
            // 
            // CategorizationDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(405, 351);
            this.Controls.Add(this.mClearButton);
            this.Controls.Add(this.mCategoryTreeView);
            this.Controls.Add(this.mSelectAllButton);
            this.Controls.Add(this.mInstructLabel);
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.mOkButton);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CategorizationDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Filter By Category";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private Button mOkButton;
        private Button mCancelButton;
        private Label mInstructLabel;
        private ImageList checkboxImages;
        private Button mSelectAllButton;
        private LORVIRA.Wiser.GuiElements.Controls.CategoryTreeViewCf mCategoryTreeView;
        private Button mClearButton;

    }
}
