/*
 * A user control for entering a spill location and choosing a material for an ErgProtectiveZone,
 * which is bound as the main panel's data context. The location comes either from an address or
 * from latitude and longitude text, as UseAddress selects. UpdateLocation runs on the submit
 * button or on Return in the address box. It fills a shared GeoLocation, gives the zone a Clone of
 * it, and reports a format error by focusing the faulty field. On first load the control fills a
 * static auto-complete list from the user's saved map addresses and selects the first material.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Documents;
using System.Collections;
using LORVIRA.Wiser.GuiLayer.Dialogs;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.GuiElements.Util;
using LORVIRA.Wiser.Logic.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Mapping
{
    /// <summary>
    /// Interaction logic for MapControlPanel.xaml
    /// </summary>
    public partial class MapControlPanel : UserControl, INotifyPropertyChanged
    {
        
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Reused across submits; the zone receives a Clone of it rather than this instance.
        /// </summary>
        private LORVIRA.Wiser.Logic.Util.GeoLocation mGeoLocation = new LORVIRA.Wiser.Logic.Util.GeoLocation();
        private bool mUseAddress = true;

        private ErgProtectiveZone mProtectiveZone;

        private System.Windows.Forms.Form mHelpForm = null;

        /** Auto-complete suggestion list for textbox txtAddress*/
        private static List<string> autoCompleteList = new List<string>();

        /// <summary>
        /// If load data , then set value = true
        /// </summary>
        private bool loaded = false;
 
        public MapControlPanel()
        {
            InitializeComponent();

            // In the designer, the binding set-up and the hiding of the fire checkbox are skipped.
            if(DesignerProperties.GetIsInDesignMode(this)) return;

            // Makes this control the data context of the spill-location group, so its controls can
            // bind to UseAddress.
            grpSpillLocation.DataContext = this;
            chkFire.Visibility = Visibility.Collapsed;
        }

        public ErgProtectiveZone ProtectiveZone
        {
            get { return mProtectiveZone; }
            set { 
                mProtectiveZone = value;
                // Clearing the context first makes the bindings refresh even when the same zone
                // object is assigned again.
                panelMain.DataContext = null;
                panelMain.DataContext = mProtectiveZone;
            }
        }

        /// <summary>
        /// True while the address, latitude or longitude text box has the focus
        /// </summary>
        public bool EditableTextControlIsActive
        {
            get
            {
                return txtAddress.IsFocused || txtLat.IsFocused || txtLong.IsFocused;
            }
        }

        /// <summary>
        /// Flag whether using address location
        /// </summary>
        public bool UseAddress
        {
            get
            {
                return mUseAddress;
            }
            set
            {
                mUseAddress = value;
                // Raised so that the bound controls in the spill-location group follow the new
                // mode.
                OnPropertyChanged(new PropertyChangedEventArgs("UseAddress"));
            }
        }

        private void btnLocationSubmit_Click(object sender, RoutedEventArgs e)
        {
            this.UpdateLocation();
        }

        private void txtAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                UpdateLocation();
            }
        }
        private void cmbMaterials_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The material is stored before the index check, so a cleared selection first stores
            // null; resetting the index to 0 then runs this handler again with the first item.
            mProtectiveZone.SelectedMaterial = (ProtectiveDistanceMaterial)cmbMaterials.SelectedItem;
            if (cmbMaterials.SelectedIndex < 0)
            {
                cmbMaterials.SelectedIndex = 0;
                return;
            }
            // The tooltip shows the full text of the selected material.
            cmbMaterials.ToolTip = cmbMaterials.SelectedItem.ToString();
        }

        private void lnkHelp_Click(object sender, RoutedEventArgs e)
        {
            // If the help form is already visible, it is restored when minimized or brought to the
            // front, instead of a second one being opened.
            if (mHelpForm != null && mHelpForm.Visible)
            {
                if (mHelpForm.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                {
                    mHelpForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
                }
                else
                {
                    mHelpForm.BringToFront();
                }
                return;
            }

            // A closed form has been disposed and is replaced; otherwise the existing hidden form
            // is shown again.
            if (mHelpForm == null || mHelpForm.IsDisposed)
            {
                mHelpForm = new HelpForm();
            }
            mHelpForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            mHelpForm.Show();
        }

        private void lnkPreferences_Click(object sender, RoutedEventArgs e)
        {
            PreferencesDlg pdlg = new PreferencesDlg("mapsTab");
            pdlg.ShowDialog();
            pdlg.Dispose();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;

            // Loaded can fire again when the control is re-added to the tree; this flag makes the
            // set-up run once per instance.
            if (loaded) return;

            ArrayList allMaplist = LORVIRA.Wiser.GuiElements.Util.CommonGuiData.WiserUser.AllMapAddresses;

            for (int i = 0; i < allMaplist.Count; i++)
            {
                String address = ((String)allMaplist[i]);
                // The list is static and shared by every instance, so addresses already added, by
                // this control or an earlier one, are skipped.
                if (!autoCompleteList.Contains(address))
                {
                    autoCompleteList.Add(address);

                }
            }
            this.txtAddress.AutoCompleteList = autoCompleteList;

            // Selecting index 0 fires cmbMaterials_SelectionChanged, which stores the first
            // material in the zone.
            this.cmbMaterials.SelectedIndex = 0;
            loaded = true;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;
        }

        /// <summary>
        /// Check location entered by user
        /// </summary>
        private void UpdateLocation()
        {
            try
            {
                // Only the fields for the chosen mode are set below; the fields for the other mode
                // keep their earlier values.
                mGeoLocation.UseAddress = this.UseAddress;
                if (mGeoLocation.UseAddress)
                {
                    String address = this.txtAddress.Text;
                    mGeoLocation.Address = address;
                    // The typed address joins the auto-complete list before the zone's location is
                    // replaced.
                    this.txtAddress.AddAutoCompleteItem(address);
                }
                else
                {
                    mGeoLocation.Latitude = this.txtLat.Text;
                    mGeoLocation.Longitude = this.txtLong.Text;
                }
                this.mProtectiveZone.Location = (GeoLocation)mGeoLocation.Clone();
            }
            catch (GeoLocationFormatException gfe)
            {
                System.Windows.MessageBox.Show(gfe.Message, "Spill Location Input Error", MessageBoxButton.OK, MessageBoxImage.Hand);

                // The field named by the exception, latitude or otherwise longitude, gets the
                // focus and its text is selected so it can be retyped.
                TextBox ntb = gfe.MalformattedPart == GeoLocationFormatException.LocationPart.Latitude ? this.txtLat : this.txtLong;
                ntb.Focus();
                ntb.SelectAll();
            }
        }

        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, e);
            }
        }
    }
}
