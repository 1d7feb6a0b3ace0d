using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Erg.Controls;
using LORVIRA.Wiser.Logic.Share;

namespace LORVIRA.Wiser.GuiLayer.Controls
{
    /// <summary>
    /// Shows an ERG material (name, guide page, protective distances) inside the substance data
    /// view; TravelAgent hosts it and records each material shown as a step of its history.
    /// </summary>
    public class MaterialControl : UserControl, INotifyPropertyChanged
    {
        private const string MATERIAL_PROP = "Material";

        private MaterialViewer mViewer = new MaterialViewer();

        public MaterialControl()
        {
            WindowsFormsHost host = new WindowsFormsHost();
            host.Child = mViewer;
            Content = host;
        }

        public ReferenceMediator ReferenceMediator { get; set; }

        public MaterialMediator MaterialMediator { get; set; }

        public ErgMaterial Material
        {
            get { return mViewer.Material; }
            set
            {
                mViewer.Material = value;
                OnPropertyChanged(new PropertyChangedEventArgs(MATERIAL_PROP));
            }
        }

        /// <summary>
        /// The material shown; restoring it is no new step, so no event is raised.
        /// </summary>
        public object HistoricalState
        {
            get { return mViewer.Material; }
            set { mViewer.Material = (ErgMaterial)value; }
        }

        /// <summary>
        /// This view has no map (its distances are in the text), so there is no KML to export.
        /// </summary>
        public bool CanExportKML
        {
            get { return false; }
        }

        public void ExportKML()
        {
        }

        public void Print()
        {
            mViewer.Print();
        }

        /// <summary>
        /// A link to the material, null while none is shown.
        /// </summary>
        public Uri Share()
        {
            return Material == null ? null : new MaterialLinkHandler().buildUri(Material);
        }

        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null) PropertyChanged(this, e);
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
