namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
	partial class RadiationUnitConverter
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.lblConversionType = new System.Windows.Forms.Label();
			this.cbConversionType = new System.Windows.Forms.ComboBox();
			this.radiationUnitTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.lblSourceUnits = new System.Windows.Forms.Label();
			this.cbSourceUnits = new System.Windows.Forms.ComboBox();
			this.expandedRadiationUnitBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.expandedRadiationUnitConversionBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.txtSourceValue = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.dgResults = new System.Windows.Forms.DataGridView();
			this.Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Abbreviation = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.radiationQualityFactorBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.txtResults = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.radiationUnitTypeBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expandedRadiationUnitBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expandedRadiationUnitConversionBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgResults)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radiationQualityFactorBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// lblConversionType
			// 
			this.lblConversionType.AutoSize = true;
			this.lblConversionType.Location = new System.Drawing.Point(7, 7);
			this.lblConversionType.Name = "lblConversionType";
			this.lblConversionType.Size = new System.Drawing.Size(88, 13);
			this.lblConversionType.TabIndex = 0;
			this.lblConversionType.Text = "Conversion Type";
			// 
			// cbConversionType
			// 
			this.cbConversionType.DataSource = this.radiationUnitTypeBindingSource;
			this.cbConversionType.DisplayMember = "Name";
			this.cbConversionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbConversionType.FormattingEnabled = true;
			this.cbConversionType.Location = new System.Drawing.Point(100, 4);
			this.cbConversionType.Name = "cbConversionType";
			this.cbConversionType.Size = new System.Drawing.Size(251, 21);
			this.cbConversionType.TabIndex = 1;
			this.cbConversionType.SelectedIndexChanged += new System.EventHandler(this.cbConversionType_SelectedIndexChanged);
			// 
			// radiationUnitTypeBindingSource
			// 
			this.radiationUnitTypeBindingSource.DataSource = typeof(LORVIRA.Wiser.DataAccess.Data.RadiationUnitType);
			// 
			// lblSourceUnits
			// 
			this.lblSourceUnits.AutoSize = true;
			this.lblSourceUnits.Location = new System.Drawing.Point(7, 41);
			this.lblSourceUnits.Name = "lblSourceUnits";
			this.lblSourceUnits.Size = new System.Drawing.Size(31, 13);
			this.lblSourceUnits.TabIndex = 2;
			this.lblSourceUnits.Text = "From";
			// 
			// cbSourceUnits
			// 
			this.cbSourceUnits.DataSource = this.expandedRadiationUnitBindingSource;
			this.cbSourceUnits.DisplayMember = "Name";
			this.cbSourceUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSourceUnits.FormattingEnabled = true;
			this.cbSourceUnits.Location = new System.Drawing.Point(209, 37);
			this.cbSourceUnits.Name = "cbSourceUnits";
			this.cbSourceUnits.Size = new System.Drawing.Size(142, 21);
			this.cbSourceUnits.TabIndex = 3;
			this.cbSourceUnits.SelectedIndexChanged += new System.EventHandler(this.cbSourceUnits_SelectedIndexChanged);
			// 
			// expandedRadiationUnitBindingSource
			// 
			this.expandedRadiationUnitBindingSource.DataSource = typeof(LORVIRA.Wiser.DataAccess.Data.ExpandedRadiationUnit);
			// 
			// expandedRadiationUnitConversionBindingSource
			// 
			this.expandedRadiationUnitConversionBindingSource.DataSource = typeof(LORVIRA.Wiser.DataAccess.Data.ExpandedRadiationUnitConversion);
			// 
			// txtSourceValue
			// 
			this.txtSourceValue.Location = new System.Drawing.Point(100, 38);
			this.txtSourceValue.Name = "txtSourceValue";
			this.txtSourceValue.Size = new System.Drawing.Size(100, 21);
			this.txtSourceValue.TabIndex = 2;
			this.txtSourceValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtSourceValue.TextChanged += new System.EventHandler(this.txtSourceValue_TextChanged);
			this.txtSourceValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSourceValue_KeyDown);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(7, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(42, 13);
			this.label2.TabIndex = 7;
			this.label2.Text = "Results";
			// 
			// dgResults
			// 
			this.dgResults.AllowUserToAddRows = false;
			this.dgResults.AllowUserToDeleteRows = false;
			this.dgResults.AllowUserToResizeRows = false;
			this.dgResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgResults.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Unit,
            this.Abbreviation,
            this.Value});
			this.dgResults.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.dgResults.Location = new System.Drawing.Point(3, 91);
			this.dgResults.MultiSelect = false;
			this.dgResults.Name = "dgResults";
			this.dgResults.RowHeadersVisible = false;
			this.dgResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgResults.Size = new System.Drawing.Size(415, 267);
			this.dgResults.TabIndex = 5;
			this.dgResults.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgResults_MouseDown);
			this.dgResults.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgResults_KeyDown);
			this.dgResults.SelectionChanged += new System.EventHandler(this.dgResults_SelectionChanged);
			// 
			// Unit
			// 
			this.Unit.FillWeight = 40F;
			this.Unit.HeaderText = "Unit";
			this.Unit.Name = "Unit";
			// 
			// Abbreviation
			// 
			this.Abbreviation.FillWeight = 15F;
			this.Abbreviation.HeaderText = "Abbrev";
			this.Abbreviation.Name = "Abbreviation";
			// 
			// Value
			// 
			dataGridViewCellStyle1.NullValue = null;
			this.Value.DefaultCellStyle = dataGridViewCellStyle1;
			this.Value.FillWeight = 45F;
			this.Value.HeaderText = "Value";
			this.Value.Name = "Value";
			// 
			// radiationQualityFactorBindingSource
			// 
			this.radiationQualityFactorBindingSource.DataSource = typeof(LORVIRA.Wiser.DataAccess.Data.RadiationQualityFactor);
			// 
			// txtResults
			// 
			this.txtResults.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtResults.Location = new System.Drawing.Point(100, 65);
			this.txtResults.Name = "txtResults";
			this.txtResults.Size = new System.Drawing.Size(251, 21);
			this.txtResults.TabIndex = 4;
			this.txtResults.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtResults.Click += new System.EventHandler(this.txtResults_Click);
			this.txtResults.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtResults_KeyDown);
			this.txtResults.Enter += new System.EventHandler(this.txtResults_Enter);
			// 
			// RadiationUnitConverter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.txtResults);
			this.Controls.Add(this.dgResults);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtSourceValue);
			this.Controls.Add(this.cbSourceUnits);
			this.Controls.Add(this.lblSourceUnits);
			this.Controls.Add(this.cbConversionType);
			this.Controls.Add(this.lblConversionType);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "RadiationUnitConverter";
			this.Size = new System.Drawing.Size(421, 361);
			((System.ComponentModel.ISupportInitialize)(this.radiationUnitTypeBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expandedRadiationUnitBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expandedRadiationUnitConversionBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgResults)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radiationQualityFactorBindingSource)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblConversionType;
		private System.Windows.Forms.ComboBox cbConversionType;
		private System.Windows.Forms.Label lblSourceUnits;
		private System.Windows.Forms.ComboBox cbSourceUnits;
		private System.Windows.Forms.TextBox txtSourceValue;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DataGridView dgResults;
		private System.Windows.Forms.DataGridViewTextBoxColumn Unit;
		private System.Windows.Forms.DataGridViewTextBoxColumn Abbreviation;
		private System.Windows.Forms.DataGridViewTextBoxColumn Value;
		private System.Windows.Forms.BindingSource radiationUnitTypeBindingSource;
		private System.Windows.Forms.BindingSource expandedRadiationUnitBindingSource;
		private System.Windows.Forms.BindingSource expandedRadiationUnitConversionBindingSource;
		private System.Windows.Forms.BindingSource radiationQualityFactorBindingSource;
		private System.Windows.Forms.TextBox txtResults;
	}
}
