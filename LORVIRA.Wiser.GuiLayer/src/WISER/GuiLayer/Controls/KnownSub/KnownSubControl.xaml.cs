/*
 * Hosts the known-substance screen. The search control passes picked substances and materials back
 * through this control, which forwards them to the data viewer and records them in a history.
 * Substances go into the general settings history, which is saved immediately. ERG materials go
 * into the ERG settings. Print, share, KML export, the help topic and the capability flags are all
 * delegated to the data viewer. SubListDescConverter turns a substance count into a singular or
 * plural label.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Controls.SubData;
using LORVIRA.Wiser.GuiLayer.Properties;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer.Controls.KnownSub
{
    /// <summary>
    /// Interaction logic for KnownSubControl.xaml
    /// </summary>
    public partial class KnownSubControl : UserControl, SubstanceMediator, MaterialMediator, DataSourceChangedDelegate
    {
        private WiserMediator mMediator;
        private SubstanceList mSubstanceList;

        public KnownSubControl()
        {
            InitializeComponent();

            // In design mode the constructor stops after building the visual tree, so the search
            // control and the viewer are left unwired.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            mSearchControl.SubstanceMediator = this;
            mSearchControl.MaterialMediator = this;

            mDataViewer.DataSourceChangedDelegate = this;
        }

        public WiserMediator Mediator
        {
            get { return mMediator; }

            set
            {
                // The viewer needs both the outer mediator and this control as its substance
                // mediator. The search control's material mediator is set again here, just as in
                // the constructor.
                mMediator = value;
                mDataViewer.Mediator = mMediator;
                mDataViewer.SubstanceMediator = this;
                mSearchControl.MaterialMediator = this;
            }
        }

        public void VisibleDataSourceDidChange()
        {
            // The data viewer calls this through DataSourceChangedDelegate, which is wired in the
            // constructor, and the search selection is then reset.
            mSearchControl.ResetSearchSelected();
        }

        public void ShowSubstance(Substance substance)
        {
            mDataViewer.ShowSubstance(substance);
            // Every substance shown is added to the history, and the settings are written
            // immediately so the entry persists without a later save.
            Settings.Default.WiserSettings.addSubstanceHistory(substance);
            Properties.Settings.Default.Save();
        }

        public void ShowSubstance(Substance substance, DataMenuItem menuItem)
        {
            mDataViewer.ShowSubstance(substance, menuItem);
            Settings.Default.WiserSettings.addSubstanceHistory(substance);
            Properties.Settings.Default.Save();
        }

        public void SetSubstanceList(SubstanceList substanceList)
        {
            mSubstanceList = substanceList;
        }

        /// <summary>
        /// The row picked from the substance list is shown as DataViewer identifies it (name,
        /// synonym or number) and kept in the history like ShowSubstance.
        /// </summary>
        public void ShowResult(DisplaySubstance displaySub, SubstanceSortOrder sortOrder)
        {
            mDataViewer.ShowSubstance(displaySub, sortOrder);
            // The history stores the underlying Substance, not the display row, so a substance
            // reached by a synonym or number is recorded the same way.
            Settings.Default.WiserSettings.addSubstanceHistory(displaySub.Substance);
            Properties.Settings.Default.Save();
        }

        public Controls.SubData.SubDataMediator DataMediator
        {
            get { return mDataViewer; }
        }

        public void ShowMaterial(ErgMaterial material)
        {
            mDataViewer.ShowMaterial(material);
            AddMaterialHistory(material);
        }

        public void AddMaterialHistory(ErgMaterial material)
        {
            // Materials are kept in the ERG settings, separate from the substance history, and are
            // saved through ErgProperties.
            ErgProperties.ErgSettings.addMaterialHistory(material);
            ErgProperties.SaveSettings();
        }
        public void Print()
        {
            mDataViewer.Print();
        }

        public System.Uri Share()
        {
            return mDataViewer.Share();
        }

        public void ExportKML()
        {
            mDataViewer.ExportKML();
        }

        public WiserHelp.WiserHelpTopics HelpDetailTopic
        {
            get { return mDataViewer.HelpDetailTopic; }
        }

        public bool CanPrint
        {
            get { return mDataViewer.CanPrint; }
        }

        public bool CanExportKML
        {
            get { return mDataViewer.CanExportKML; }
        }
    }

    [ValueConversion(typeof(Int32), typeof(string))]
    public class SubListDescConverter : IValueConverter
    {
        public string SubstancesPluralFormatStr { get; set; }
        public string SubstanceFormatStr { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int count = (int)value;
            // A count of 1 picks SubstanceFormatStr; 0, 2 or any other count picks the plural
            // format, and the count fills placeholder {0}. A value that is not a boxed int makes
            // the cast throw.
            return string.Format(count == 1 ? this.SubstanceFormatStr : this.SubstancesPluralFormatStr, count);
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // The conversion works in one direction only, so converting back throws.
            throw new NotSupportedException();
        }
    }
}
