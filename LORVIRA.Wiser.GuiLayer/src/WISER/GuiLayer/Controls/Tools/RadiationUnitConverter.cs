/*
 * Converts a number typed in one radiation unit into every target unit that unit lists, with one
 * grid row per target. The selected row is shown as value plus abbreviation in a results box for
 * copying. Choosing a conversion type reloads the source units from that type and clears the typed
 * value. Changing the source unit or the value rebuilds the grid, then selects its first row and
 * mirrors it into the results box. Unit types and quality factors are read from the DAOs once, in
 * the constructor. The box and grid allow only copying, and their Copy menus and Ctrl+C all copy
 * the results box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.GuiElements.Controls.Tools;
using LORVIRA.Wiser.GuiElements.Controls;

namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
	public partial class RadiationUnitConverter : UserControl, Tool, GenericTool
	{
		#region constants
		public const string NAME = "Radiation Unit Converter";
		private const string TITLE = "Radiation Unit Converter";
		private const string ICON_RESOURCE_URL = "/Wiser.GuiLayer;component/Resources/toolCalculator.ico";
		#endregion

		private static EmptyExpandedRadiationUnitConversion EMPTY_EXPANDED_RADIATION_UNIT_CONVERSION = new EmptyExpandedRadiationUnitConversion();
		private static RadiationQualityFactor EMPTY_RADIATION_QUALITY_FACTOR = new RadiationQualityFactor(0, "- Show All -", 0);
		/// <summary>
		/// Loaded once. Every conversion flagged to use a quality factor gets one grid row for each
		/// entry here.
		/// </summary>
		private List<RadiationQualityFactor> qualityFactors;

		#region properties
		public WiserMediator Mediator
		{
			get;
			set;
		}

		public string ToolTitle { get { return TITLE; } }

		public string IconSourceUrl { get { return ICON_RESOURCE_URL; } }

		/// <summary>
		/// Hosts take the tool's UI from this property, which returns the control itself.
		/// </summary>
		public System.Object Control { get { return this; } }
		#endregion

		#region constructors and initializers
		public RadiationUnitConverter()
		{
			InitializeComponent();

			// PopulateSourceUnits below casts and reads the selected type, so this list must have
			// at least one entry.
			cbConversionType.DataSource = RadiationUnitTypeDAO.GetRadiationUnitTypes();
			qualityFactors = RadiationQualityFactorDAO.GetRadiationQualityFactors();

			PopulateSourceUnits();
			
			// HACK!  VS designer is broken and no longer allows designer events, so we must 
			//        wire our ContextMenu events here rather than drag and drop the 
			//        EventHandler Methods Collection editor.  BEWARE of the designer overwriting
			//        InitializeComponent().
			txtResults.ContextMenu = new ContextMenu();
			txtResults.ContextMenu.MenuItems.Add("Copy");
			txtResults.ContextMenu.MenuItems[0].Click += new EventHandler(this.CopyResults_Click);

			dgResults.ContextMenu = new ContextMenu();
			dgResults.ContextMenu.MenuItems.Add("Copy");
			dgResults.ContextMenu.MenuItems[0].Click += new EventHandler(this.CopyResults_Click);
		}
		#endregion

		/// <summary>
		/// All Copy menus and Ctrl+C copy the results box, which mirrors the selected row, rather
		/// than reading the clicked cell. An empty box copies nothing, as the clipboard takes no
		/// empty text.
		/// </summary>
		private void CopyResults_Click(object sender, EventArgs e)
		{
			if (txtResults.Text.Length > 0)
			{
				Clipboard.SetText(txtResults.Text);
			}
		}

		#region methods from Tool
		public void Initialize(string arg)
		{
		}
		#endregion methods from Tool

		#region ui updaters

		/// <summary>
		/// refreshes source units, destination units, and results panel
		/// </summary>
		private void PopulateSourceUnits()
		{
			// Source units come from the chosen type. The value box is cleared last, and its
			// change handler then rebuilds the grid from empty text, so the grid stays empty until
			// a new value is typed.
			cbSourceUnits.DataSource = ((RadiationUnitType)cbConversionType.SelectedItem).ExpandedRadiationUnits;

			PopulateResults();

			txtSourceValue.Text = "";
		}

		private void PopulateResults()
		{
			double value;

			dgResults.Rows.Clear();
			// Text that does not parse as a number in the current culture, including empty text,
			// leaves the grid empty and the results box cleared.
			if (double.TryParse(txtSourceValue.Text, out value))
			{
				foreach (ExpandedRadiationUnitConversion conversion in ((ExpandedRadiationUnit)cbSourceUnits.SelectedItem).ExpandedRadiationUnitConversions)
				{
					AddRowsForConversion(conversion);
				}
			}

			// Selecting the first row makes the results box show it straight away; with no rows
			// the box is emptied.
			if (dgResults.Rows.Count > 0)
			{
				dgResults.Rows[0].Selected = true;
			}

			PopulateResultsTextbox();
		}

		private void AddRowsForConversion(ExpandedRadiationUnitConversion conversion)
		{
			DataGridViewRow row;

			// hack due to a broken implementation that fails to link corresponding quality factor rows
			if ((conversion.RadiationUnitConversion != null) && (conversion.RadiationUnitConversion.UseQualityFactor))
			{
				foreach (RadiationQualityFactor qf in qualityFactors)
				{
					row = dgResults.Rows[dgResults.Rows.Add()];
					row.Cells[0].Value = conversion.DestinationRadiationUnitName + " - " + qf.Name;
					row.Cells[1].Value = conversion.DestinationRadiationUnit.Abbreviation;
					// The text has already passed TryParse in PopulateResults, so this parse gives
					// the same value.
					row.Cells[2].Value = conversion.ConvertToString(double.Parse(txtSourceValue.Text), qf);
				}
			}
			else
			{
				row = dgResults.Rows[dgResults.Rows.Add()];
				row.Cells[0].Value = conversion.DestinationRadiationUnitName;
				row.Cells[1].Value = conversion.DestinationRadiationUnit.Abbreviation;
				row.Cells[2].Value = conversion.ConvertToString(double.Parse(txtSourceValue.Text));

				// Only these single rows get their own Copy menu, and it is wired to the same copy
				// handler as the grid.
				row.ContextMenuStrip = new ContextMenuStrip();
				row.ContextMenuStrip.Items.Add("Copy");
				((ToolStripMenuItem)row.ContextMenuStrip.Items[0]).Click += new EventHandler(this.CopyResults_Click);
			}
		}

		private void PopulateResultsTextbox()
		{
			if (dgResults.SelectedRows.Count > 0)
			{
				// Joins value and abbreviation with a space, so cells "12" and "X" give "12 X".
				txtResults.Text = (string)dgResults.SelectedRows[0].Cells[2].Value + " " + (string)dgResults.SelectedRows[0].Cells[1].Value;
			}
			else
			{
				txtResults.Text = "";
			}
		}

		#endregion

		#region button handlers

		private void cbConversionType_SelectedIndexChanged(object sender, EventArgs e)
		{
			PopulateSourceUnits();
		}

		private void cbSourceUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			PopulateResults();
		}

		private void txtSourceValue_TextChanged(object sender, EventArgs e)
		{
			PopulateResults();
		}

		private void cbDestinationUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			PopulateResults();
		}

		private void cbQualityFactors_SelectedIndexChanged(object sender, EventArgs e)
		{
			PopulateResults();
		}

		private void txtSourceValue_KeyDown(object sender, KeyEventArgs e)
		{
			// Lets through only digits from the main row or keypad, minus, period and comma in
			// both key forms, and Backspace, Delete, Left and Right without modifiers. Every other
			// key press is dropped. The number is still parsed in PopulateResults, so text such as
			// "1-." passes here but yields no rows.
			e.SuppressKeyPress = !(char.IsNumber((char)e.KeyValue) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
				|| (e.KeyValue == '-' || e.KeyValue == '.' || e.KeyValue == ',')
				|| (e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Decimal || e.KeyCode == Keys.Oemcomma)
				|| (e.KeyData == Keys.Back || e.KeyData == Keys.Delete || e.KeyData == Keys.Left || e.KeyData == Keys.Right));
		}

		private void txtResults_KeyDown(object sender, KeyEventArgs e)
		{
			// Every key except Ctrl+C is dropped, so the box can still be selected and copied but
			// its text can't be typed over.
			if (!(e.Modifiers == Keys.Control && e.KeyValue == 'C'))
			{
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Entering the box or clicking it selects the whole result, so a copy takes all of it.
		/// </summary>
		private void txtResults_Enter(object sender, EventArgs e)
		{
			txtResults.SelectAll();
		}

		private void dgResults_SelectionChanged(object sender, EventArgs e)
		{
			PopulateResultsTextbox();
		}

		private void txtResults_Click(object sender, EventArgs e)
		{
			txtResults.SelectAll();
		}

		/// <summary>
		/// A right click selects the row under the mouse before the menu opens, so its Copy takes
		/// that row.
		/// </summary>
		private void dgResults_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				DataGridView.HitTestInfo hit = ((DataGridView)sender).HitTest(e.X, e.Y);
				if (hit.RowIndex >= 0)
				{
					((DataGridView)sender).Rows[hit.RowIndex].Selected = true;
				}
			}
		}

		private void dgResults_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+C copies the results box, which holds the selected row's value and
			// abbreviation, and marks the key as handled.
			if (e.Modifiers == Keys.Control && e.KeyValue == 'C')
			{
				CopyResults_Click(sender, e);
				e.Handled = true;
			}
		}

		#endregion

		/// <summary>
		/// A conversion with no source or target whose display name is a fixed placeholder text.
		/// </summary>
		private class EmptyExpandedRadiationUnitConversion : ExpandedRadiationUnitConversion
		{
			public EmptyExpandedRadiationUnitConversion() : base(null, null) { }
			public override string DestinationRadiationUnitName { get { return "- Select All -"; } }
		}
	}
}
