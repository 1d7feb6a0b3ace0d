using System;
using System.ComponentModel;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Properties;

namespace LORVIRA.Wiser.GuiLayer
{
    /// <summary>
    /// The user's ERG settings, kept with the program's settings (Settings.Default.ErgSettings): App
    /// takes them from there at start, and they go back there when saved.
    /// </summary>
    public static class ErgProperties
    {
        public static ErgSettings ErgSettings { get; set; } = new ErgSettings();

        public static void SaveSettings()
        {
            Settings.Default.ErgSettings = ErgSettings;
            Settings.Default.Save();
        }
    }

    /// <summary>
    /// The unit system protective distances are shown in and the ERG materials looked up last.
    /// </summary>
    [Serializable]
    public class ErgSettings : INotifyPropertyChanged, Util.INotifyHistorySetChanged
    {
        private UnitSystem mUnitSystem = UnitSystem.English;
        private ErgMaterialHistory mErgMaterialHistory = new ErgMaterialHistory();

        public UnitSystem UnitSystem
        {
            get { return mUnitSystem; }
            set
            {
                mUnitSystem = value;
                OnPropertyChanged(nameof(UnitSystem));
            }
        }

        public ErgMaterialHistory ErgMaterialHistory
        {
            get { return mErgMaterialHistory; }
            set
            {
                mErgMaterialHistory = value;
                OnPropertyChanged(nameof(ErgMaterialHistory));
            }
        }

        public void addMaterialHistory(ErgMaterial material)
        {
            mErgMaterialHistory.addMaterial(material);
            if (HistorySetChanged != null) HistorySetChanged(this, EventArgs.Empty);
            OnPropertyChanged(nameof(ErgMaterialHistory));
        }

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler HistorySetChanged;
    }
}
