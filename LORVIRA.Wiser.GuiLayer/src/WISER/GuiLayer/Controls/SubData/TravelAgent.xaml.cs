/*
 * Hosts one of two child views in gridHolder: a DataControl for a substance or a MaterialControl
 * for an ErgMaterial, with mControlType saying which is active. Each child is created once, on
 * first use, by EnsureDataType; both then stay alive, so switching back reuses the earlier child.
 * ShowSubstance and showMaterial switch the type, hand the data to the child, rebuild the display
 * and raise TRAVELAGENT_PROP. Back/forward history works by listening to each child and adding a
 * slice of this control whenever a child reports a new selected data item or material. Print,
 * Share, KML export and help topic are all passed on to whichever child is active.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.GuiLayer.Controls;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.History;
using LORVIRA.Wiser.Logic;
using static LORVIRA.Wiser.GuiLayer.Util.WiserHelp;
using LORVIRA.Wiser.DataAccess.Data;
using System.Text;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
	/// <summary>
	/// Interaction logic for TravelAgent.xaml
	/// </summary>
	public partial class TravelAgent : UserControl, INotifyPropertyChanged, TimeTraveler
	{
        // Common Constants
        const string UN_SEPARATOR = "-";
        /// <summary>
        /// Material names longer than this are cut for the display name; see getDisplayName.
        /// </summary>
        const int MATERIAL_LEN_LIMIT = 20;
        const string MATERIAL_LIMIT_SUFFIX = "...";

        public const string TRAVELAGENT_PROP = "Travel Agent";

		/// <summary>
		/// The mediator is stored before the design-mode check, but in design mode the historian is
		/// never created.
		/// </summary>
		public TravelAgent(SubDataMediator subDataMediator)
		{
            mSubDataMediator = subDataMediator;

			InitializeComponent();
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            mControlType = ControlType.NoControl;

            mHistorian = new Historian();
		}

        #region INotifyPropertyChanged Interface

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion
        /// <summary>
        /// This represents a State of a TravelAgent, used for forward/backward History
        /// </summary>
        public class State
        {
            /// <summary>
            /// Pairs the active control type with the child's own history state, which is kept
            /// opaque and handed back to that child unchanged.
            /// </summary>
            public State( ControlType type, object controlState)
            {
                mControlState = controlState;
                mType = type;
            }

            public ControlType Type { get { return mType; } }
            public object ControlState { get { return mControlState; } }

            private ControlType mType;
            private object mControlState;
        }

        #region Time Travel

        public object HistoricalState
        {
            get
            {
                // The snapshot asks only the active child for its state; with NoControl the child
                // state is null.
                switch (mControlType)
                {
                    case ControlType.DataControl:
                        return new State(mControlType, mDataControl.HistoricalState);
                    case ControlType.MaterialControl:
                        return new State(mControlType, mMaterialControl.HistoricalState);
                    default:
                        return new State(mControlType, null);
                }
            }

            set
            {
                State state = (State)value;
                ControlType ctrType = state.Type;
                object ctrState = state.ControlState;

                // Runs first so that the restored child exists and mControlType switches to it
                // before its state is applied.
                EnsureDataType(ctrType);

                switch (ctrType)
                {
                    case ControlType.DataControl:
                        // The subscription is dropped while the child restores itself and added
                        // back afterwards. DataControl still raises SelectedDataItem while
                        // restoring, and without this the restore would add a new slice to this
                        // historian and break back/forward.
                        VisiblePropertyChangedEventManager.RemovePropertyChangedSubscription(mDataControl, this.addSliceToHistory);
                        mDataControl.HistoricalState = ctrState;
                        VisiblePropertyChangedEventManager.AddPropertyChangedSubscription(this, mDataControl, this.addSliceToHistory, null);
                        break;
                    case ControlType.MaterialControl:
                        VisiblePropertyChangedEventManager.RemovePropertyChangedSubscription(mMaterialControl, this.addSliceToHistory);
                        mMaterialControl.HistoricalState = ctrState;
                        VisiblePropertyChangedEventManager.AddPropertyChangedSubscription(this, mMaterialControl, this.addSliceToHistory, null);
                        break;
                }
                // Swaps the visible child, since the restored slice may be of the other type.
                updateDisplay();
                OnPropertyChanged(new PropertyChangedEventArgs(TRAVELAGENT_PROP));
            }
        }
        #endregion

        public enum ControlType
        {
            NoControl,
            DataControl,
            MaterialControl
        }

        // ensures that type of data is instantiated before use
        private void EnsureDataType( ControlType type)
        {
            // Creates a child and subscribes to it only on first use, so each child has a single
            // subscription. mControlType is set in every call, and NoControl changes nothing.
            switch (type)
            {
                case ControlType.DataControl:
                    if (mDataControl == null)
                    {
                        mDataControl = new DataControl();
                        mDataControl.DataMediator = mSubDataMediator;
                        VisiblePropertyChangedEventManager.AddPropertyChangedSubscription(this, mDataControl, this.addSliceToHistory, null);
                    }
                    mControlType = ControlType.DataControl;
                    break;
                case ControlType.MaterialControl:
                    if (mMaterialControl == null)
                    {
                        mMaterialControl = new MaterialControl();
                        // The material child gets both of its mediators through the mediator
                        // passed to the constructor.
                        mMaterialControl.ReferenceMediator = mSubDataMediator.Mediator;
                        mMaterialControl.MaterialMediator = mSubDataMediator.Mediator.MaterialMediator;
                        VisiblePropertyChangedEventManager.AddPropertyChangedSubscription(this, mMaterialControl, this.addSliceToHistory, null);
                    }
                    mControlType = ControlType.MaterialControl;
                    break;
            }
        }

        public void showMaterial(ErgMaterial material)
        {
            EnsureDataType(ControlType.MaterialControl);
            // The type is switched before the material is set, so any slice recorded from the
            // child's change notice already carries MaterialControl.
            mMaterialControl.Material = material;
            updateDisplay();
            OnPropertyChanged(new PropertyChangedEventArgs(TRAVELAGENT_PROP));
        }

        public ErgMaterial Material 
        {
			get 
			{
				if (mControlType == ControlType.MaterialControl) 
				{
					return mMaterialControl.Material;
				}

                return null;
			}
		}

        public void ShowSubstance(Substance substance, DataMenuItem menuItem)
        {
            EnsureDataType(ControlType.DataControl);
            // SetSubstance selects a data item, and DataControl then reports SelectedDataItem;
            // that report adds the slice here with the type already set to DataControl.
            mDataControl.SetSubstance(substance, menuItem);
            updateDisplay();
            OnPropertyChanged(new PropertyChangedEventArgs(TRAVELAGENT_PROP));
        }

        //does not create datacontrol if it does not exist
        public Substance Substance
        {
            get
            {
                // With another type active this returns null, even if a DataControl was created
                // earlier.
                if( mControlType == ControlType.DataControl )
                    return mDataControl.Substance;

                return null;
            }
        }

        private void updateDisplay()
        {
            // Only the active child is shown; with NoControl the holder stays empty.
            gridHolder.Children.Clear();

            switch (mControlType)
            {
                case ControlType.DataControl:
                    gridHolder.Children.Add(mDataControl);
                    break;
                case ControlType.MaterialControl:
                    gridHolder.Children.Add(mMaterialControl);
                    break;
            }
        }

        private void addSliceToHistory(Object sender, PropertyChangedEventArgs e)
        {
            // The names are matched as plain strings. "SelectedDataItem" equals
            // DataControl.SELECTED_DATA_ITEM_PROP, and any other property a child reports is
            // ignored.
            if (e.PropertyName.Equals("SelectedDataItem") || e.PropertyName.Equals("Material") )
            {
                mHistorian.AddSlice( this );
            }
        }

        public string getDisplayName()
        {

            switch (mControlType)
            {
                case ControlType.DataControl:
                    return mDataControl.Substance.Name;
                case ControlType.MaterialControl:
                    ErgMaterial curMaterial = mMaterialControl.Material;
                    StringBuilder curSb = new StringBuilder ();

                    // A UN number below zero adds no prefix. For example, UnNumber 1005 with name
                    // "Ammonia" gives "1005-Ammonia".
                    if (curMaterial.UnNumber >= 0)
                        curSb.Append(curMaterial.UnNumber + UN_SEPARATOR);
                    // A 25-character name keeps its first 19 characters and adds "...", giving 22
                    // characters. A name of exactly 20 characters is kept whole.
                    string curMaterialName = curMaterial.Name.Length > MATERIAL_LEN_LIMIT ?
                        curMaterial.Name.Substring(0, (MATERIAL_LEN_LIMIT -1)) + MATERIAL_LIMIT_SUFFIX : curMaterial.Name;
                    curSb.Append(curMaterialName);

                    return curSb.ToString();
            }

            // NoControl has no display name, so an empty string is returned.
            return "";
        }

        #region Public Properties

        public UIElement ActiveControl {
            get
            {
                switch (mControlType)
                {
                    case ControlType.DataControl:
                        return mDataControl;
                    case ControlType.MaterialControl:
                        return mMaterialControl;
                }

                return null;
            }

        }

        public ControlType ActiveControlType {
			get {
                    return mControlType;
			}
		}
        
        public Historian Historian { get { return mHistorian; } }
        
        public WiserHelpTopics HelpDetailTopic { 
			get
			{
                // Only DataControl supplies its own topic; material and NoControl fall back to
                // GENERAL.
                WiserHelpTopics helpDetailTopic = WiserHelpTopics.GENERAL;

                switch (mControlType)
                {
                    case ControlType.DataControl:
                        helpDetailTopic = mDataControl.HelpDetailTopic;
                        break;
                }
				
				return helpDetailTopic;
			}
		}

        /// <summary>
        /// EnsureDataType creates the child before setting the type, so this is true whenever
        /// either child type is active and false for NoControl.
        /// </summary>
        public Boolean CanPrint()
        {
            switch (mControlType)
            {
                case ControlType.DataControl:
                    return (mDataControl != null);
                case ControlType.MaterialControl:
                    return (mMaterialControl != null);
            }
            return false;
        }

        /// <summary>
        /// Unlike CanPrint, this reads the child without a null check and relies on the active
        /// child existing.
        /// </summary>
        public Boolean CanExportKML()
        {
            switch (mControlType)
            {
                case ControlType.DataControl:
                    return mDataControl.CanExportKML;
                case ControlType.MaterialControl:
                    return mMaterialControl.CanExportKML;
            }
            return false;
        }

        public void Print()
        {
            switch (mControlType)
            {
                case ControlType.DataControl:
                    if (mDataControl != null)
                    {
                        mDataControl.PrintSubstance();
                    }
                    break;
                case ControlType.MaterialControl:
                    if (mMaterialControl != null)
                    {
                        mMaterialControl.Print();
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns null when NoControl is active.
        /// </summary>
        public Uri Share()
        {
            Uri uri = null;
            switch (mControlType)
            {
                case ControlType.DataControl:
                    if (mDataControl != null)
                    {
                        uri = mDataControl.Share();
                    }
                    break;
                case ControlType.MaterialControl:
                    if (mMaterialControl != null)
                    {
                        uri = mMaterialControl.Share();
                    }
                    break;
            }
            return uri;
        }

        public void ExportKML()
        {
            switch (mControlType)
            {
                case ControlType.DataControl:
                    if (mDataControl != null)
                    {
                        mDataControl.ExportKML();
                    }
                    break;
                case ControlType.MaterialControl:
                    if (mMaterialControl != null)
                    {
                        mMaterialControl.ExportKML();
                    }
                    break;
            }
        }
        #endregion

        #region Private Fields

        /// <summary>
        /// Selects which child the other members use. Both child fields may hold controls at the
        /// same time.
        /// </summary>
        private ControlType mControlType;
        private DataControl mDataControl;
        private MaterialControl mMaterialControl;
        private Historian mHistorian;
        private SubDataMediator mSubDataMediator;
        #endregion  
    }
}
