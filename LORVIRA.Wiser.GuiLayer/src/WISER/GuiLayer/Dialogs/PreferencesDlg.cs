/*
 * Builds a two-tab preferences form in code and copies values both ways. The constructor loads
 * each field from GuiData.State and CommonGuiData.WiserUser. ok_Click writes them back, and the OK
 * button's DialogResult then closes the form. Cancel has no handler, so edits are dropped. Picking
 * a distance unit also switches the ERG unit system.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiElements.Util;
using LORVIRA.Wiser.GuiLayer.Util;

namespace LORVIRA.Wiser.GuiLayer.Dialogs
{
    /// <summary>
    /// The user's preferences: the general ones and the protective zone overlay on the map.
    /// OK stores them in the user's data (GuiData.State, CommonGuiData.WiserUser).
    /// </summary>
    public class PreferencesDlg : Form
    {
        private TabControl mTabs = new TabControl();
        private CheckBox mConfirmRemovals = new CheckBox();
        private CheckBox mAutoUpdate = new CheckBox();
        private TextBox mFillColor = new TextBox();
        private TextBox mLineColor = new TextBox();
        private TextBox mFillTransparency = new TextBox();
        private TextBox mLineTransparency = new TextBox();
        private ComboBox mDisplayUnits = new ComboBox();

        public PreferencesDlg() : this(null)
        {
        }

        /// <summary>
        /// Opens at the tab of the given name ("generalTab" or "mapsTab").
        /// </summary>
        public PreferencesDlg(string tabName)
        {
            Text = "Preferences";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 250);

            TabPage general = new TabPage("General");
            general.Name = "generalTab";
            mConfirmRemovals.Text = "Ask before removing grouped substances";
            mConfirmRemovals.SetBounds(10, 12, 320, 20);
            mAutoUpdate.Text = "Check for a newer version at start-up";
            mAutoUpdate.SetBounds(10, 38, 320, 20);
            general.Controls.AddRange(new Control[] { mConfirmRemovals, mAutoUpdate });

            TabPage maps = new TabPage("Maps");
            maps.Name = "mapsTab";
            mDisplayUnits.DropDownStyle = ComboBoxStyle.DropDownList;
            mDisplayUnits.Items.AddRange(new object[] {
                XMLPreferenceDAO.MAP_OVERLAY_DISPLAY_UNITS_US, XMLPreferenceDAO.MAP_OVERLAY_DISPLAY_UNITS_METRICS });
            AddRow(maps, 0, "Fill color:", mFillColor);
            AddRow(maps, 1, "Line color:", mLineColor);
            AddRow(maps, 2, "Fill transparency (0-1):", mFillTransparency);
            AddRow(maps, 3, "Line transparency (0-1):", mLineTransparency);
            AddRow(maps, 4, "Distance units:", mDisplayUnits);

            mTabs.TabPages.AddRange(new TabPage[] { general, maps });
            mTabs.SetBounds(6, 6, 348, 200);
            // ContainsKey skips a name that no page has; the TabControl then keeps its first tab,
            // General, as it does for the parameterless constructor.
            if (tabName != null && mTabs.TabPages.ContainsKey(tabName))
                mTabs.SelectedTab = mTabs.TabPages[tabName];

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(198, 215, 75, 25);
            // ok_Click saves the fields and runs before ShowDialog returns OK.
            ok.Click += ok_Click;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(279, 215, 75, 25);
            Controls.AddRange(new Control[] { mTabs, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;

            GuiState state = GuiData.State;
            mConfirmRemovals.Checked = state.ConfirmGroupedSubstanceRemovals;
            // Anything other than true leaves the box unchecked.
            mAutoUpdate.Checked = CommonGuiData.WiserUser.AutoUpdateOnStartup == true;
            mFillColor.Text = state.MapOverlayFillColor;
            mLineColor.Text = state.MapOverlayLineColor;
            mFillTransparency.Text = state.MapOverlayFillTransparency;
            mLineTransparency.Text = state.MapOverlayLineTransparency;
            // A stored value that matches neither listed unit selects nothing; ok_Click then
            // leaves both the display units and the ERG unit system unchanged.
            mDisplayUnits.SelectedItem = state.MapOverlayDisplayUnits;
        }

        /// <summary>
        /// Places a label and its field on one row of the page, 30 pixels per row, with the label 2
        /// pixels lower so its text lines up with the field. For example, row 4 (distance units)
        /// puts the label at y 134 and the field at y 132.
        /// </summary>
        private static void AddRow(TabPage page, int row, string label, Control field)
        {
            Label l = new Label();
            l.Text = label;
            l.SetBounds(10, 14 + row * 30, 150, 20);
            field.SetBounds(170, 12 + row * 30, 160, 20);
            page.Controls.Add(l);
            page.Controls.Add(field);
        }

        private void ok_Click(object sender, EventArgs e)
        {
            GuiState state = GuiData.State;
            state.ConfirmGroupedSubstanceRemovals = mConfirmRemovals.Checked;
            CommonGuiData.WiserUser.AutoUpdateOnStartup = mAutoUpdate.Checked;
            // The colour and transparency texts are stored exactly as typed; no format or 0-1
            // range is checked here.
            state.MapOverlayFillColor = mFillColor.Text;
            state.MapOverlayLineColor = mLineColor.Text;
            state.MapOverlayFillTransparency = mFillTransparency.Text;
            state.MapOverlayLineTransparency = mLineTransparency.Text;
            // The units are compared as strings, so any selection other than the metric constant
            // gives UnitSystem.English.
            if (mDisplayUnits.SelectedItem != null)
            {
                state.MapOverlayDisplayUnits = (string)mDisplayUnits.SelectedItem;
                // The unit system the data view and the map read, kept with the program's settings.
                ErgProperties.ErgSettings.UnitSystem = state.MapOverlayDisplayUnits == XMLPreferenceDAO.MAP_OVERLAY_DISPLAY_UNITS_METRICS ?
                    UnitSystem.METRIC : UnitSystem.English;
            }
        }
    }
}
