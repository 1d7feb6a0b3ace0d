/*
 * Works out the initial isolation and protective action distances for a mappable substance and
 * keeps them in step with the incident settings. Assigning Mappable loads guide pages, guide
 * distances and tiipad entries through the data-access objects, splits water-reactive tiipads from
 * the rest, builds field-by-field worst cases and, when the entries differ, a list of materials to
 * pick from. Most setters (day or night, spill size, water, fire, wind speed, container type,
 * selected material) store their value and run CalculateDistances. That method picks one tiipad or
 * guide distance, turns it into numeric distances and rebuilds the display labels and sentence.
 * Units, label hiding, wind direction and location only raise ProtectiveZoneChanged without
 * recalculating, while PropertyChanged serves data binding. A static last location is shared by
 * every zone, so a new zone can start where the previous one was placed.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;

using Wiser = LORVIRA.Wiser;
using Logic = LORVIRA.Wiser.Logic;
using Common = LORVIRA.Wiser.Common;
using DataAccess = LORVIRA.Wiser.DataAccess;

namespace LORVIRA.Wiser.Logic
{
    /// <summary>
    /// Calculates the Protective Zone for a given Substance.
    ///
    /// Adjusts for day/night, spill size, spills in water, wind speed and container type. 
    /// </summary>
    public class ErgProtectiveZone : INotifyPropertyChanged, ICloneable
    {
        private static readonly log4net.ILog logger = LORVIRA.Wiser.Common.Util.WiserLogManager.GetLogger(typeof(ErgProtectiveZone));
        /// <summary>
        /// Backing delegate for ProtectiveZoneChanged. The public event forwards add and remove
        /// here so OnProtectiveZoneChanged can invoke it, and it stays null until someone
        /// subscribes.
        /// </summary>
        private event Logic.Util.ProtectiveZoneChangedEventHandler m_protectiveZoneChangedEventHandler;
        public event Logic.Util.ProtectiveZoneChangedEventHandler ProtectiveZoneChanged
        {
            add { m_protectiveZoneChangedEventHandler += value; }
            remove { m_protectiveZoneChangedEventHandler -= value; }
        }
        /// <summary>
        /// Backing delegate for PropertyChanged. OnPropertyChanged and RaisePropertyChanged both
        /// invoke it after the same null check.
        /// </summary>
        private event PropertyChangedEventHandler m_propertyChangedEventHandler;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { m_propertyChangedEventHandler += value; }
            remove { m_propertyChangedEventHandler -= value; }
        }
        #region Distance (nested public struct)
        /// <summary>
        /// Its implicit values 0, 1 and 2 are the same integers that WindSpeed holds and that
        /// checkTable3SetlLargeDist reads as low, moderate and high.
        /// </summary>
        public enum LocationWindSpeed
        {
            Low,
            Medium,
            High
        }
        /// <summary>
        /// A value type, so IsolationZoneRadius and ProtectiveActionDistance hand out copies.
        /// Changing a returned Distance leaves the zone untouched, and Clone copies both distances
        /// by plain assignment.
        /// </summary>
        public struct Distance
        {
            private double numericVal;
            private string label;
            private bool isDownwind;
            /// <summary>
            /// Numeric distance used for drawing. For tiipad data the protective distance is the
            /// parsed figure times 1000 while isolation keeps the parsed figure; for guide data
            /// both come straight from DistanceValue.
            /// </summary>
            public double Value
            {
                get { return numericVal; }
                set { numericVal = value; }
            }
            /// <summary>
            /// Includes directional text if appropriate (i.e. initial isolation is usually in all directions)
            /// </summary>
            public string Label
            {
                get { return label; }
                set { label = value; }
            }

            /// <summary>
            /// Tiipad paths always set this true. The guide path copies IsDownwindEvacutation, and
            /// leaves it as it was when there is no evacuation entry.
            /// </summary>
            public bool IsDownwind
            {
                get { return isDownwind; }
                set { isDownwind = value; }
            }
        }
        #endregion
        #region Member Variables

        private Distance m_protectiveActionDistance;
        private Distance m_isolationDistance;
        /// <summary>
        /// True once RefreshSubstance found at least one material. While it is false the distance
        /// getters throw and IsStandardUnits skips relabelling.
        /// </summary>
        private bool m_haveDistances;
        private Wiser.DataAccess.Data.Mappable m_mapable;
        /// <summary>
        /// Chooses standard or metric label text only; the numeric Distance values do not depend on
        /// it.
        /// </summary>
        private bool m_isStandardUnits;
        private bool m_hideLabels;

        private bool m_isDaytime;
        private bool m_isLargeSpill;
        private bool m_spilledInWater;
        private bool m_fireIsInvolved;
        /// <summary>
        /// Starts at 315 from Init. Changing it only raises ProtectiveZoneChanged and never
        /// recalculates distances.
        /// </summary>
        private int m_windDirection;
        /// <summary>
        /// Fixed en-US culture so distance text with a decimal point parses the same under any
        /// machine culture.
        /// </summary>
        private static System.Globalization.CultureInfo m_Culture = new System.Globalization.CultureInfo("en-US");
        private Logic.Util.GeoLocation m_location;
        private static Logic.Util.GeoLocation s_lastLocation; // the location last given to any zone
        /// <summary>
        /// Rebuilt from scratch by every DetermineDisplayLabels call. It is null until the first
        /// calculation, and DistanceSentence returns an empty string in that case.
        /// </summary>
        private StringBuilder m_distanceSentence;

        /// <summary>
        /// Holds 0, 1 or 2. checkTable3SetlLargeDist treats 0 as low, 1 as moderate and any other
        /// value as high wind.
        /// </summary>
        private int m_WindSpeed;
        /// <summary>
        /// Zero-based index into the chosen material's Table3Data, in the same order in which
        /// ErgMaterialContainerType lists names. It resets to 0 whenever the substance or the
        /// selected material changes.
        /// </summary>
        private int m_ContainerTypeID;

        /// <summary>
        /// Null unless RefreshSubstance found distances that differ between entries. When it is
        /// built, its first entry is the no-selection placeholder.
        /// </summary>
        private List<DataAccess.Data.ProtectiveDistanceMaterial> m_ProtectiveDistanceMaterials;
        /// <summary>
        /// Null means the worst case across all entries. Otherwise it is matched against tiipads
        /// and materials by UN number and name.
        /// </summary>
        private DataAccess.Data.ProtectiveDistanceMaterial m_selectedMaterial;

        /// <summary>
        /// One entry per material of the mappable, in ErgMaterialList order; its count decides
        /// m_haveDistances.
        /// </summary>
        private List<DataAccess.Data.ErgGuidePage> m_guidePages;
        private List<DataAccess.Data.ErgMaterial> m_materials; // Excludes chem weapons, TIH and water reactive materials.
        /// <summary>
        /// Tiipad entries whose note does not contain "water"; the others go to m_wrTiipadList.
        /// </summary>
        private List<DataAccess.Data.Tiipad> m_tiipadList;
        /// <summary>
        /// A synthesized tiipad built field by field from the largest values, so it can mix values
        /// from different entries. It is null when the list is empty.
        /// </summary>
        private DataAccess.Data.Tiipad m_worstCaseTiipad;
        private List<DataAccess.Data.Tiipad> m_wrTiipadList; // water reactive
        private DataAccess.Data.Tiipad m_worstCaseWrTiipad;
        private DataAccess.Data.Tiipad m_currentTiipad; // worstCase or the currently selected material's value

        /// <summary>
        /// One entry per guide page, each carrying the guide number that CalculateDistances uses to
        /// map a selected material to its distances.
        /// </summary>
        private List<DataAccess.Data.ErgGuideDistances> m_guideDistancesList;
        /// <summary>
        /// A fresh object holding the largest isolation, solid isolation and evacuation found
        /// across all guide pages, each adopted by reference.
        /// </summary>
        private DataAccess.Data.ErgGuideDistances m_worstCaseGuideDist;
        private DataAccess.Data.ErgGuideDistances m_currentGuideDist; // worst case or selected

        /// <summary>
        /// Label copies kept alongside the Distance labels and refreshed by DetermineDisplayLabels.
        /// The public setters write them directly without recalculating.
        /// </summary>
        private string m_isolationZoneRadiusLabel;
        private string m_protectiveDistanceActionLabel;

        #endregion

        #region Constructors

        public ErgProtectiveZone()
        {
            Init();
        }

        /// <summary>
        /// With useLastLocation set, the zone starts at the location the last zone was given.
        /// </summary>
        public ErgProtectiveZone(bool useLastLocation)
        {
            // Init runs first so the defaults are in place. The last location is cloned so that
            // changes made through this zone's location object leave the object held in
            // s_lastLocation alone.
            Init();
            if (useLastLocation && s_lastLocation != null)
            {
                m_location = (Logic.Util.GeoLocation)s_lastLocation.Clone();
            }
        }

        /// <summary>
        /// Mappable must be assigned first, because it loads the data that the other setters'
        /// recalculation reads. Setting those first would throw once a recalculation runs.
        /// </summary>
        public ErgProtectiveZone(DataAccess.Data.ProtectiveDistanceRequest request)
        {
            Init();
            Mappable = request.Substance;
            // These setters only recalculate when the value differs from what Init chose, so a
            // request matching the defaults adds no extra recalculation.
            IsDaytime = request.IsDayTime;
            IsLargeSpill = request.SpillSize == DataAccess.Data.SpillSize.LARGE ? true : false;
            IsStandardUnits = request.IsStandardUnits;
        }

        /// <summary>
        /// Public, so calling it again resets spill size, day or night, wind direction, units and
        /// label hiding to their defaults without recalculating or raising events.
        /// </summary>
        public void Init()
        {
            m_isLargeSpill = true;
            TimeSpan cur = DateTime.Now.TimeOfDay;
            TimeSpan morning = TimeSpan.FromHours(7);
            TimeSpan night = TimeSpan.FromHours(18);
            // Daytime runs from 07:00 to 18:00 inclusive on the local clock: 18:00:00 counts as
            // day, while 18:00:01 and 06:59 count as night.
            m_isDaytime = TimeSpan.Compare(cur, morning) >= 0 && TimeSpan.Compare(cur, night) <= 0;
            m_windDirection = 315;
            m_isStandardUnits = true;
            m_hideLabels = false;
        }

        #endregion

        /// <summary>
        /// Create a copy of this protective zone state.
        /// </summary>
        public object Clone()
        {
            // The object initializer runs the parameterless constructor, so Init's clock-based
            // defaults apply first and are then overwritten, and no event subscribers are carried
            // over. Distances are structs and copy by value, the sentence and material list get
            // new instances, and the data lists below are shared with the original.
            return new ErgProtectiveZone
            {
                m_protectiveActionDistance = this.m_protectiveActionDistance,
                m_isolationDistance = this.m_isolationDistance,
                m_distanceSentence = this.m_distanceSentence != null ? new StringBuilder(this.m_distanceSentence.ToString()) : null,
                m_currentTiipad = this.m_currentTiipad,
                m_currentGuideDist = this.m_currentGuideDist,
                m_isStandardUnits = this.m_isStandardUnits,
                m_hideLabels = this.m_hideLabels,
                m_isDaytime = this.m_isDaytime,
                m_isLargeSpill = this.m_isLargeSpill,
                m_spilledInWater = this.m_spilledInWater,
                m_fireIsInvolved = this.m_fireIsInvolved,
                m_windDirection = this.m_windDirection,
                m_ProtectiveDistanceMaterials = this.m_ProtectiveDistanceMaterials != null ? new List<DataAccess.Data.ProtectiveDistanceMaterial>(this.m_ProtectiveDistanceMaterials) : null,
                m_selectedMaterial = this.m_selectedMaterial != null ? this.m_selectedMaterial.Clone() : null,
                m_location = this.m_location != null ? (Logic.Util.GeoLocation)m_location.Clone() : null,
                // The following data items are immutable.
                m_mapable = this.m_mapable,
                m_haveDistances = this.m_haveDistances,
                m_guidePages = this.m_guidePages,
                m_materials = this.m_materials,
                m_tiipadList = this.m_tiipadList,
                m_worstCaseTiipad = this.m_worstCaseTiipad,
                m_wrTiipadList = this.m_wrTiipadList,
                m_worstCaseWrTiipad = this.m_worstCaseWrTiipad,
                m_guideDistancesList = this.m_guideDistancesList,
                m_worstCaseGuideDist = this.m_worstCaseGuideDist,
                m_WindSpeed = this.m_WindSpeed,
            };

        }

        #region Properties

        public DataAccess.Data.Mappable Mappable
        {
            get { return m_mapable; }
            set
            {
                // Assigning reloads every list and worst case, drops the selection and container
                // type, and recalculates. A null substance fails when RefreshSubstance asks for
                // its material list.
                m_mapable = value;
                RefreshSubstance();
                
            }
        }

        public bool HaveDistances()
        {
            return m_haveDistances;
        }

        public bool IsWaterReactive
        {
            get
            {
                // True when at least one tiipad note contained "water". A null list, before any
                // substance is loaded, gives false.
                return (m_wrTiipadList != null && m_wrTiipadList.Count > 0) ;
            }

        }
        public List<DataAccess.Data.ProtectiveDistanceMaterial> ProtectiveDistanceMaterials
        {
            // Null when no substance is loaded or every entry shares the worst-case distances, so
            // callers should treat null as nothing to pick.
            get { return m_ProtectiveDistanceMaterials; }
        }

        public List<string> ErgMaterialContainerType
      {
            get
            {
                List<string> listContType = new List<string>();
                // With no selection, container names are listed only when the substance has
                // exactly one material and it has Table 3 data. Several materials give an empty
                // list.
                if (m_selectedMaterial == null)
                {
            
                    List<DataAccess.Data.ErgMaterial> ergMatList = m_mapable.ErgMaterialList();

                    if ((ergMatList.Count == 1) && (ergMatList[0].HasTable3Data))
                    {
                        List<DataAccess.Data.ErgTable3> table3DataList = ergMatList[0].Table3Data;
                        foreach (DataAccess.Data.ErgTable3 table3Data in table3DataList)
                        {
                            listContType.Add(table3Data.ContainerName);
                        }
                    }
                }
                else
                {
                    // With a selection, names come from every material whose UN number matches.
                    // The names follow Table3Data order, which is the order that ContainerTypeID
                    // indexes.
                    foreach (DataAccess.Data.ErgMaterial ergMat in m_mapable.ErgMaterialList())
                    {
                        if (ergMat.UnNumber == m_selectedMaterial.UnNumber)
                        {
                            if (ergMat.HasTable3Data)
                            {
                                 List<DataAccess.Data.ErgTable3> table3DataList = ergMat.Table3Data;
                                foreach (DataAccess.Data.ErgTable3 table3Data in table3DataList)
                                {
                                    listContType.Add(table3Data.ContainerName);
                                }
                            }
                        }
                    }
                }

                return listContType; 
            }
        }

      public bool IsTable3InfoAvailable
        {
         get
         {
             List<string> listContType = ErgMaterialContainerType;
             // Container choice only applies to large spills, so a small spill reports false even
             // when names exist. m_mapable must be set, because the getter reads its material
             // list.
             return (listContType.Count > 0) && IsLargeSpill;
         }

      }

        public DataAccess.Data.ProtectiveDistanceMaterial SelectedMaterial
        {
            get { return m_selectedMaterial; }
            set
            {
                // A material without a name, such as the placeholder entry at the top of
                // ProtectiveDistanceMaterials, is stored as null so that the worst-case values are
                // used.
                m_selectedMaterial = value != null && value.Name != null ? value : null;
                // Written to the field directly so the ContainerTypeID setter does not recalculate
                // a second time, and so an index chosen for the previous material is not reused.
                m_ContainerTypeID = 0;
                // Unlike the other setters there is no equality check, so assigning the same
                // material still recalculates and notifies.
                OnProtectiveZoneChanged(true, false);
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ContainerTypeID"));
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("IsTable3InfoAvailable"));
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ErgMaterialContainerType"));
 
            }
        }

        /// <summary>
        /// The radius of the circle that should be labeled as the initial isolation
        /// radius.
        /// </summary>
        public Distance IsolationZoneRadius
        {
            get
            {
                // Without distance data the getter throws an exception naming the substance. If no
                // substance was set at all, reading m_mapable fails first.
                if (!m_haveDistances)
                {
                    throw new Exception("Improper use of Logic.ErgProtectiveZone; " + m_mapable.GetMappableName() + " does not have distance data.");
                }
                return m_isolationDistance;
            }
        }

        /// <summary>
        /// The radius of the circle or cone that should be labeled as the 
        /// Protective Action Distance.
        /// </summary>
        public Distance ProtectiveActionDistance
        {
            get
            {
                if (!m_haveDistances)
                {
                    throw new Exception("Improper use of Logic.ErgProtectiveZone; " + m_mapable.GetMappableName() + " does not have distance data.");
                }
                return m_protectiveActionDistance;
            }
        }

        /// <summary>
        /// Text sentence that will use labels from the current distances.
        /// </summary>
        public string DistanceSentence
        {
            get { return m_distanceSentence != null ? m_distanceSentence.ToString() : String.Empty; }
        }

        public bool IsStandardUnits
        {
            get { return m_isStandardUnits; }
            set
            {
                if (this.m_isStandardUnits != value)
                {
                    this.m_isStandardUnits = value;
                    // Numeric values stay as they are and only the labels and sentence are
                    // rebuilt. This happens only once distances exist, since
                    // DetermineDisplayLabels reads the current tiipad or guide distance.
                    if (this.m_haveDistances)
                    {
                        DetermineDisplayLabels();
                        OnProtectiveZoneChanged(false, false);
                    }
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("IsStandardUnits"));
                }
            }
        }

        /// <summary>
        /// IsStandardUnits as a unit system: standard units are the English ones.
        /// </summary>
        public DataAccess.Data.UnitSystem UnitSystem
        {
            get { return m_isStandardUnits ? DataAccess.Data.UnitSystem.English : DataAccess.Data.UnitSystem.METRIC; }
            // Any value other than English, including METRIC, selects metric labels.
            set { IsStandardUnits = value == DataAccess.Data.UnitSystem.English; }
        }

        public bool HideLabels
        {
            get { return m_hideLabels; }
            set
            {
                if (this.m_hideLabels != value)
                {
                    this.m_hideLabels = value;
                    // Raises the zone event without recalculating and without touching the labels.
                    OnProtectiveZoneChanged(false, false);
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("HideLabels"));
                }
            }
        }

        public bool IsDaytime
        {
            get { return m_isDaytime; }
            set
            {
                if (this.m_isDaytime != value)
                {
                    this.m_isDaytime = value;
                    // Day and night select different protective distance columns, so the distances
                    // are recalculated.
                    OnProtectiveZoneChanged(true, false);
                    OnPropertyChanged(new PropertyChangedEventArgs("IsDaytime"));
                }
            }
        }

        public bool IsLargeSpill
        {
            get { return m_isLargeSpill; }
            set
            {
                if (m_isLargeSpill != value)
                {
                    this.m_isLargeSpill = value;
                    // Spill size switches between the large-spill Table 1 values, the Table 3
                    // values and the small-spill values, and it also changes
                    // IsTable3InfoAvailable.
                    OnProtectiveZoneChanged(true, false);
                    OnPropertyChanged(new PropertyChangedEventArgs("IsLargeSpill"));
                    OnPropertyChanged(new PropertyChangedEventArgs("IsTable3InfoAvailable"));

                }
            }
        }

        /// <summary>
        /// IsLargeSpill as a spill size.
        /// </summary>
        public DataAccess.Data.SpillSize SpillSize
        {
            get { return m_isLargeSpill ? DataAccess.Data.SpillSize.large : DataAccess.Data.SpillSize.small; }
            // Any value other than large selects a small spill.
            set { IsLargeSpill = value == DataAccess.Data.SpillSize.large; }
        }

        /// <summary>
        /// IsDaytime as a time of day.
        /// </summary>
        public DataAccess.Data.TimeOfDay TimeOfDay
        {
            get { return m_isDaytime ? DataAccess.Data.TimeOfDay.day : DataAccess.Data.TimeOfDay.night; }
            // Any value other than day selects night.
            set { IsDaytime = value == DataAccess.Data.TimeOfDay.day; }
        }

        public int ContainerTypeID
        {
            get { return m_ContainerTypeID; }
            set
            {
                // A new container index only matters on the Table 3 path; the other paths
                // recalculate to the same result.
                if (m_ContainerTypeID != value)
                {
                    this.m_ContainerTypeID = value;
                    OnProtectiveZoneChanged(true, false);
                    OnPropertyChanged(new PropertyChangedEventArgs("ContainerTypeID"));

                }
            }
        }
      
        public int WindSpeed
        {
            get { return m_WindSpeed; }
            set
            {
               
                    // The three bool properties are derived from WindSpeed, so they are announced
                    // before the recalculation and before the WindSpeed notification.
                    if (m_WindSpeed != value)
                    {
                        this.m_WindSpeed = value;
                        RaisePropertyChanged("LowSpeedValue");
                        RaisePropertyChanged("MidSpeedValue");
                        RaisePropertyChanged("HighSpeedValue");

                        OnProtectiveZoneChanged(true, false);
                        OnPropertyChanged(new PropertyChangedEventArgs("WindSpeed"));


                    }
                }

            
        }

        public bool LowSpeedValue
        {
            get
            {
                // True only for 0; 1 and 2 belong to the other two flags, and any other integer
                // leaves all three false.
                return WindSpeed.Equals(0);
            }
            set
            {
                // The assigned value is not read, so assigning false also selects speed 0. The mid
                // and high setters behave the same way with 1 and 2.
                this.WindSpeed = 0;
            }
            
        }

        public bool MidSpeedValue
        {
            get
            {
                return WindSpeed.Equals(1);
               
            }
            set
            {
                this.WindSpeed = 1;
            }

        }
        public bool HighSpeedValue
        {
            get
            {
               return WindSpeed.Equals(2);

            }
            set
            {
                this.WindSpeed = 2;
            }

        }

        /// <summary>
        /// Same as OnPropertyChanged but takes a property name; both invoke the same backing
        /// delegate.
        /// </summary>
        protected void RaisePropertyChanged(string prop)
        {
            if (m_propertyChangedEventHandler != null)
            {
                m_propertyChangedEventHandler(this, new PropertyChangedEventArgs(prop));
            }
        }
        
        public bool SpilledInWater
        {
            get { return m_spilledInWater; }
            set
            {
                if (m_spilledInWater != value)
                {
                    this.m_spilledInWater = value;
                    // Spilling in water makes CalculateDistances look at the water-reactive
                    // tiipads first.
                    OnProtectiveZoneChanged(true, false);
                    OnPropertyChanged(new PropertyChangedEventArgs("SpilledInWater"));
                }
            }
        }

        public bool FireIsInvolved
        {
            get { return m_fireIsInvolved; }
            set
            {
                if (m_fireIsInvolved != value)
                {
                    this.m_fireIsInvolved = value;
                    OnProtectiveZoneChanged(true, false);
                    OnPropertyChanged(new PropertyChangedEventArgs("FireIsInvolved"));
                }
            }
        }

        public int WindDirection
        {
            get { return m_windDirection; }
            set
            {

                if (m_windDirection != value)
                {
                    this.m_windDirection = value;
                    // Distances do not depend on direction, so listeners are told with
                    // recalcDistances false.
                    OnProtectiveZoneChanged(false, false);
                }
            }
        }

        public Logic.Util.GeoLocation Location
        {
            get { return m_location; }
            set
            {
                m_location = value;
                // Stored statically by reference so that zones built later with useLastLocation
                // start here; that constructor clones it.
                s_lastLocation = value;
                // No recalculation happens here: the event carries locationChanged true and
                // recalcDistances false.
                OnProtectiveZoneChanged(false, true);
            }
        }


        /// <summary>
        /// Forgets the location new zones start at.
        /// </summary>
        public static void clearLastLocation()
        {
            s_lastLocation = null;
        }

        public int ProtectiveDistanceCategoryId
        {
            // Reads GuidePageDataFormatter's static value; the zone holds no category of its own.
            get { return Logic.Formatters.GuidePageDataFormatter.ProtectiveDistanceCategoryId; }
        }

        public string IsolationZoneRadiusLabel
        {
            get { return m_isolationZoneRadiusLabel; }
            set { m_isolationZoneRadiusLabel = value; }
        }
        public string ProtectiveDistanceActionLabel
        {
            get { return m_protectiveDistanceActionLabel; }
            set { m_protectiveDistanceActionLabel = value; }
        }

        #endregion

        private void RefreshSubstance()
        {
            // Every derived list and the selection are cleared first, so nothing from the previous
            // substance survives a reload, including on the early return below.
            DataAccess.DAO.GuidePageDAO guidePageDao = new LORVIRA.Wiser.DataAccess.DAO.GuidePageDAO();
            m_selectedMaterial = null;
            m_ContainerTypeID = 0;
            m_materials = null;
            m_ProtectiveDistanceMaterials = null;

            m_tiipadList = new List<LORVIRA.Wiser.DataAccess.Data.Tiipad>();
            m_worstCaseTiipad = null;
            m_wrTiipadList = new List<LORVIRA.Wiser.DataAccess.Data.Tiipad>();
            m_worstCaseWrTiipad = null;
            m_guideDistancesList = new List<DataAccess.Data.ErgGuideDistances>();
            m_worstCaseGuideDist = null;
            m_currentGuideDist = null;

            // One guide page is added per material, whatever FindByMaterial returns, so any
            // material at all makes m_haveDistances true.
            List<DataAccess.Data.ErgGuidePage> guidePages = new List<DataAccess.Data.ErgGuidePage>();
            foreach (DataAccess.Data.ErgMaterial mat in m_mapable.ErgMaterialList())
            {
                guidePages.Add(guidePageDao.FindByMaterial(mat));
            }
            m_guidePages = guidePages;

            m_haveDistances = m_guidePages != null && m_guidePages.Count > 0;

            // A substance without materials stops here with empty lists, no events and no
            // calculation, so a later setting change throws in CalculateDistances.
            if (!m_haveDistances)
            {
                return;
            }
            DataAccess.Data.ErgGuideDistances gd;
            DataAccess.DAO.ErgMaterialDAO ergMaterialDao = new LORVIRA.Wiser.DataAccess.DAO.ErgMaterialDAO();
            // The DAO combines the tiipad entries of all materials, and they are split by whether
            // their note contains "water" (case-sensitive). For example, three entries with one
            // water note give two regular tiipads and one water-reactive tiipad.
            List<DataAccess.Data.Tiipad> tiipadList = ergMaterialDao.FindAndCombineTiipad(m_mapable.ErgMaterialList());

            if (tiipadList != null && tiipadList.Count > 0)
            {
                foreach (DataAccess.Data.Tiipad t in tiipadList)
                {
                    if (t.Note.Contains("water"))
                    {
                        m_wrTiipadList.Add(t);
                    }
                    else
                    {
                        m_tiipadList.Add(t);
                    }
                }
            }
            // The worst-case guide distances start as an empty object. Each page's isolation,
            // solid isolation and evacuation replace the held value only when strictly larger.
            m_worstCaseGuideDist = new DataAccess.Data.ErgGuideDistances();
            foreach (DataAccess.Data.ErgGuidePage gp in m_guidePages)
            {
                gd = guidePageDao.FindGuideDistances(gp);
                m_guideDistancesList.Add(gd);
                m_worstCaseGuideDist.Isolation = CompareGuideDistanceSet(m_worstCaseGuideDist.Isolation, gd.Isolation);
                m_worstCaseGuideDist.IsolationSolid = CompareGuideDistanceSet(m_worstCaseGuideDist.IsolationSolid, gd.IsolationSolid);
                CompareEvacGuideDistance(m_worstCaseGuideDist, gd);
            }
            // Worst cases are computed only for non-empty lists, leaving null where there are no
            // entries of that kind.
            if (m_tiipadList.Count > 0)
            {
                m_worstCaseTiipad = FindWorstCaseTiipad(m_tiipadList);
            }
            if (m_wrTiipadList.Count > 0)
            {
                m_worstCaseWrTiipad = FindWorstCaseTiipad(m_wrTiipadList);
            }

            // Reset the ProtectiveDistanceMaterials list to include everything,
            // only if form and material are expected to have different distances.
            if (HaveMultipleGuideOptions(m_guideDistancesList, m_worstCaseGuideDist) ||
                HaveMultipleTiipadOptions(m_tiipadList, m_worstCaseTiipad) ||
                HaveMultipleTiipadOptions(m_wrTiipadList, m_worstCaseWrTiipad))
            {
                // Substances with this specific CAS number never get a material list, so no
                // selection is offered for them and the worst case is shown.
                if (!m_mapable.GetCASNumber().Equals("20859-73-8"))
                    BuildProtectiveDistanceMaterialsList();
            }

            // The notifications go out before the zone event. OnProtectiveZoneChanged(true, true)
            // then recalculates and throws if CalculateDistances finds neither a tiipad nor a
            // guide distance.
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("IsWaterReactive"));
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ProtectiveDistanceMaterials"));
            OnProtectiveZoneChanged(true, true);
        }

        private void OnProtectiveZoneChanged(bool recalcDistances, bool locationChanged)
        {
            // Distances are recalculated before listeners run, so handlers read current values.
            if (recalcDistances)
                CalculateDistances();
            if (m_protectiveZoneChangedEventHandler != null)
            {
                // The argument order here is locationChanged then recalcDistances, the reverse of
                // this method's parameters.
                Logic.Util.ProtectiveZoneChangedEventArgs e = new Logic.Util.ProtectiveZoneChangedEventArgs(locationChanged, recalcDistances);
                m_protectiveZoneChangedEventHandler(this, e);
            }
        }

        /// <summary>
        /// Public way to force a recalculation and a zone event without changing any setting.
        /// </summary>
        public void UpdateProtectiveDistanceMap()
        {
            OnProtectiveZoneChanged(true, false);
        }

        private void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (m_propertyChangedEventHandler != null)
            {
                m_propertyChangedEventHandler(this, e);
            }
        }

        private void CalculateDistances()
        {
            // All we need to do is determine if we should look at the guideDistance or the tiipad
            // values.
            m_currentTiipad = null;
            // Both are cleared so a choice from the last call cannot survive. At most one of them
            // gets set below, and the check further down makes it exactly one.
            m_currentGuideDist = null;
            // In water, the water-reactive worst case is used when nothing is selected. With a
            // selection, the last entry matching both UN number and name wins, and no match falls
            // through to the searches below.
            if (m_spilledInWater)
            {
                if (m_selectedMaterial == null)
                {
                    m_currentTiipad = m_worstCaseWrTiipad;
                }
                else
                {
                    foreach (DataAccess.Data.Tiipad t in m_wrTiipadList)
                    {
                        if (t.UnNumber == m_selectedMaterial.UnNumber && t.Name.Equals(m_selectedMaterial.Name))
                        {
                            m_currentTiipad = t;
                        }
                    }
                }
            }

            
            if(m_currentTiipad == null)
            {
                // Without a selection the order is the regular worst-case tiipad, then the
                // water-reactive worst case, then the worst-case guide distances.
                if (m_selectedMaterial == null)
                {
                    if ((m_worstCaseTiipad != null) || (m_worstCaseWrTiipad != null))
                    {
                        m_currentTiipad = m_worstCaseTiipad != null ? m_worstCaseTiipad : m_worstCaseWrTiipad;
                    }
                    else
                    {
                        m_currentGuideDist = m_worstCaseGuideDist;
                    }
                }
                else
                {
                    // With a selection, the search runs through regular tiipads, then guide
                    // distances, then water-reactive tiipads, stopping at the first kind that
                    // yields a match; within a kind the last match is kept.
                    if (m_tiipadList.Count > 0)
                    {
                        foreach (DataAccess.Data.Tiipad t in m_tiipadList)
                        {
                            if (t.UnNumber == m_selectedMaterial.UnNumber && t.Name.Equals(m_selectedMaterial.Name))
                            {
                                m_currentTiipad = t;
                            }
                        }
                    }
                    if (m_currentTiipad == null && m_guideDistancesList.Count > 0)
                    {
                        // m_materials is only filled by BuildProtectiveDistanceMaterialsList. A
                        // selected material is mapped to guide distances through its guide page
                        // number.
                        foreach (DataAccess.Data.ErgMaterial t in m_materials)
                        {
                            if (t.UnNumber == m_selectedMaterial.UnNumber && t.Name.Equals(m_selectedMaterial.Name))
                            {
                                foreach (DataAccess.Data.ErgGuideDistances g in m_guideDistancesList)
                                {
                                    if (g.GuideNumber == t.GuidePage.GuidePageNumber)
                                    {
                                        m_currentGuideDist = g;
                                    }
                                }
                            }
                        }
                    }
                    if (m_currentTiipad == null && m_currentGuideDist == null)
                    {
                        foreach (DataAccess.Data.Tiipad t in m_wrTiipadList)
                        {
                            if (t.UnNumber == m_selectedMaterial.UnNumber && t.Name.Equals(m_selectedMaterial.Name))
                            {
                                m_currentTiipad = t;
                            }
                        }
                    }
                }
            }

            // Reached when a selection matches no entry, or when a setting changes before any
            // substance has supplied distances, since the worst-case guide distance is then null.
            if (m_currentTiipad == null && m_currentGuideDist == null)
            {
                throw new Exception("FAILED TO FIND MATERIAL!");
            }

            // Determine tha appopriate distance values
            if (m_currentTiipad != null)
            {
                // Large spills use Table 3 when possible. With several materials and no selection,
                // the worst-case Table 1 values are used.
                if (m_isLargeSpill)
                {
                    if (m_mapable.ErgMaterialList().Count > 1)
                    {
                        if (SelectedMaterial == null)
                        // More than one material and none selected
                        {
                            // Use the generic Table 1 values.
                            SetLargeDistance();
                        }
                        else
                        {
                            // More than one material and one is selected: use its Table 3 values when available.
                            DataAccess.Data.ErgMaterial ergMat = null;
                            DataAccess.Data.ProtectiveDistanceMaterial pm = SelectedMaterial;
                            // The selection is matched to a material by UN number only, taking the
                            // first match.
                            foreach (DataAccess.Data.ErgMaterial m in m_mapable.ErgMaterialList())
                            {
                                if (pm.UnNumber == m.UnNumber)
                                {
                                    ergMat = m;
                                    break;
                                }
                            }
                            checkTable3SetlLargeDist(ergMat);
                        }

                    }
                    else
                    {
                        // Only one material
                        DataAccess.Data.ErgMaterial ergMat = m_mapable.ErgMaterialList()[0];
                        // With a single material, its Table 3 rows are used whether or not
                        // something is selected.
                        checkTable3SetlLargeDist(ergMat);
                    }
                }
                else
                {
                    // This branch is reached only for small spills, so the small-spill meter group
                    // is read. For example, a day value parsed as 0.8 becomes 800 for the
                    // protective distance.
                    DataAccess.Data.ErgTiipadDistanceGroup dg = m_isLargeSpill ? m_currentTiipad.LargeDistancesMeter : m_currentTiipad.SmallDistancesMeter;
                    string dist = m_isDaytime ? dg.ProtectiveDistanceDay : dg.ProtectiveDistanceNight;
                    m_protectiveActionDistance.Value = ParseTiipadDistanceString(dist)*1000;
                    m_protectiveActionDistance.IsDownwind = true;
                    m_isolationDistance.Value = ParseTiipadDistanceString(dg.Isolation);
                }
            }
            else
            {
                // A guide entry without evacuation gives a zero protective distance and leaves
                // IsDownwind as the previous result set it.
                if (m_currentGuideDist.Evacuation == null)
                {
                    m_protectiveActionDistance.Value = 0;
                }
                else
                {
                    m_protectiveActionDistance.Value = m_currentGuideDist.Evacuation.DistanceValue;
                    m_protectiveActionDistance.IsDownwind = m_currentGuideDist.IsDownwindEvacutation;
                }
                m_isolationDistance.Value = m_currentGuideDist.Isolation.DistanceValue;
            }
            // Labels are rebuilt after every calculation so the sentence matches the values just
            // chosen.
            DetermineDisplayLabels();
        }
        private void checkTable3SetlLargeDist(DataAccess.Data.ErgMaterial ergMat)
        {
            // Use the Table 3 values when the material has them, otherwise the Table 1 values.
        if (( ergMat.Table3Data!=null) && ergMat.Table3Data.Count > 0)
        {
            String dist = null;
                                // ContainerTypeID indexes the material's Table3Data directly, so
                                // an index past its last row throws ArgumentOutOfRangeException.
                                DataAccess.Data.ErgTable3 ergTable3 = ergMat.Table3Data[ContainerTypeID];
                                // Wind speed picks the column group and time of day picks day or
                                // night. For example, WindSpeed 1 at night reads ProtNightModM,
                                // and any speed other than 0 or 1 reads the high columns.
                                if (WindSpeed == 0)
                                {
                                    if (IsDaytime)
                                    {
                                        dist = ergTable3.ProtDayLowM;
                                        // The chosen values are written into the current tiipad's
                                        // large groups, both standard and meter, so
                                        // DetermineDisplayLabels shows the Table 3 text. These
                                        // writes change that tiipad object itself, which is shared
                                        // with the tiipad lists or worst-case field and with
                                        // clones, so the values stay until a later calculation
                                        // overwrites them. Only the field for the current day or
                                        // night is written.
                                        this.m_currentTiipad.LargeDistances.ProtectiveDistanceDay = ergTable3.ProtDayLow;
                                        this.m_currentTiipad.LargeDistancesMeter.ProtectiveDistanceDay = ergTable3.ProtDayLowM;
                                    }
                                    else
                                    {
                                        dist = ergTable3.ProtNightLowM;
                                        this.m_currentTiipad.LargeDistances.ProtectiveDistanceNight = ergTable3.ProtNightLow;
                                        this.m_currentTiipad.LargeDistancesMeter.ProtectiveDistanceNight = ergTable3.ProtNightLowM;
                                    }
                                }
                                else if (WindSpeed == 1)
                                {
                                    if (IsDaytime)
                                    {
                                        dist = ergTable3.ProtDayModM;
                                        this.m_currentTiipad.LargeDistances.ProtectiveDistanceDay = ergTable3.ProtDayMod;
                                        this.m_currentTiipad.LargeDistancesMeter.ProtectiveDistanceDay = ergTable3.ProtDayModM;
                                    }

                                    else
                                    {
                                        dist = ergTable3.ProtNightModM;
                                        this.m_currentTiipad.LargeDistances.ProtectiveDistanceNight = ergTable3.ProtNightMod;
                                        this.m_currentTiipad.LargeDistancesMeter.ProtectiveDistanceNight = ergTable3.ProtNightModM;
                                    }
                                }
                                else
                                {
                                    if (IsDaytime)
                                    {
                                        dist = ergTable3.ProtDayHighM;
                                        this.m_currentTiipad.LargeDistances.ProtectiveDistanceDay = ergTable3.ProtDayHigh;
                                        this.m_currentTiipad.LargeDistancesMeter.ProtectiveDistanceDay = ergTable3.ProtDayHighM;
                                    }

                                    else
                                    {
                                        dist = ergTable3.ProtNightHighM;
                                        this.m_currentTiipad.LargeDistances.ProtectiveDistanceNight = ergTable3.ProtNightHigh;
                                        this.m_currentTiipad.LargeDistancesMeter.ProtectiveDistanceNight = ergTable3.ProtNightHighM;
                                    }

                                }
                               
                                    // Isolation comes from the same Table 3 row whatever the wind
                                    // speed.
                                    this.m_currentTiipad.LargeDistances.Isolation = ergTable3.IsolateDist;
                                    this.m_currentTiipad.LargeDistancesMeter.Isolation = ergTable3.IsolateDistM;
                                
                                    // The protective distance is the parsed meter text times 1000
                                    // and the isolation is the parsed text as is. For example,
                                    // text starting "2.1 " gives 2100.
                                    m_protectiveActionDistance.Value = ParseTiipadDistanceString(dist) * 1000;
                                    m_protectiveActionDistance.IsDownwind = true;
                                    m_isolationDistance.Value = ParseTiipadDistanceString(ergTable3.IsolateDistM);
                                }
            else
            {
                // Materials without Table 3 rows fall back to the tiipad's Table 1 large-spill
                // values.
                SetLargeDistance();
            }
        }
        private void SetLargeDistance()
        {
            // Uses the meter group of whichever tiipad CalculateDistances chose, so with several
            // materials and none selected it is the worst case.
            DataAccess.Data.ErgTiipadDistanceGroup dg = m_currentTiipad.LargeDistancesMeter;
            string dist = m_isDaytime ? dg.ProtectiveDistanceDay : dg.ProtectiveDistanceNight;
            m_protectiveActionDistance.Value = ParseTiipadDistanceString(dist) * 1000;
            m_protectiveActionDistance.IsDownwind = true;
            m_isolationDistance.Value = ParseTiipadDistanceString(dg.Isolation);
        }

        private void DetermineDisplayLabels()
        {
            // A new builder is made each time, so the previous sentence is discarded rather than
            // appended to.
            m_distanceSentence = new StringBuilder();
            // Guide distances take precedence. The tiipad branch runs only when no guide distance
            // was chosen, and CalculateDistances guarantees a tiipad in that case.
            if (m_currentGuideDist != null)
            {

                // Guide entries carry both unit labels, so the unit setting picks a label rather
                // than a different entry.
                m_isolationDistance.Label = IsStandardUnits ? m_currentGuideDist.Isolation.StandardLabel : m_currentGuideDist.Isolation.MetricLabel;
                m_distanceSentence.Append("Immediately ISOLATE ").Append(m_isolationDistance.Label).Append(" in all directions");

                m_isolationZoneRadiusLabel = IsStandardUnits ? m_currentGuideDist.Isolation.StandardLabel : m_currentGuideDist.Isolation.MetricLabel;

                // Without evacuation, the sentence ends after the isolation part and both
                // protective labels become null.
                if (m_currentGuideDist.Evacuation == null)
                {
                    // No evacuation distance
                    m_protectiveActionDistance.Label = null;
                    m_protectiveDistanceActionLabel = null;
                }
                else
                {
                    // Display Labels
                    m_protectiveActionDistance.Label = IsStandardUnits ? m_currentGuideDist.Evacuation.StandardLabel : m_currentGuideDist.Evacuation.MetricLabel;
                    m_distanceSentence.Append(", then consider initial EVACUATION ");
                    m_distanceSentence.Append(m_protectiveActionDistance.Label);
                    // The downwind flag set in CalculateDistances decides the ending, so labels
                    // must be built after the values.
                    m_distanceSentence.Append(m_protectiveActionDistance.IsDownwind ? " downwind" : " in all directions");

                    // Goes through the property setter, which only stores the string.
                    ProtectiveDistanceActionLabel = m_protectiveActionDistance.Label;

                }
            }
            else //Tiipad
            {
  
                DataAccess.Data.ErgTiipadDistanceGroup dg;
                // Tiipads keep separate standard and meter groups for each spill size, so units
                // and spill size together pick one of four groups, and day or night then picks the
                // protective text. After Table 3 values have been written in, the large groups
                // hold those.
                if (m_isLargeSpill)
                {
                    dg = IsStandardUnits ? m_currentTiipad.LargeDistances : m_currentTiipad.LargeDistancesMeter;
                }
                else
                {
                    dg = IsStandardUnits ? m_currentTiipad.SmallDistances : m_currentTiipad.SmallDistancesMeter;
                }

                m_protectiveActionDistance.Label = m_isDaytime ? dg.ProtectiveDistanceDay : dg.ProtectiveDistanceNight;
                m_isolationDistance.Label = dg.Isolation;
                m_distanceSentence.Append("First ISOLATE ").Append(m_isolationDistance.Label).Append(" in all directions, then PROTECT downwind ").Append(m_protectiveActionDistance.Label);

                m_isolationZoneRadiusLabel = m_isolationDistance.Label;
                m_protectiveDistanceActionLabel = m_protectiveActionDistance.Label;
            }
        }

        /// <summary>
        /// Return the worst case tiipad found among all the values.
        /// </summary>
        private DataAccess.Data.Tiipad FindWorstCaseTiipad(List<DataAccess.Data.Tiipad> tiipadList)
        {
            DataAccess.Data.Tiipad worstCase = null;
            if (tiipadList.Count > 0)
            {
                // Starts from a new tiipad that each comparison fills in. A value that is null or
                // the text "null" counts as 0, so any real distance replaces it.
                worstCase = new DataAccess.Data.Tiipad();
                foreach (DataAccess.Data.Tiipad t in tiipadList)
                {
                    // Each tiipad is matched to its material by MaterialId to learn whether Table
                    // 3 data exists.
                    List<DataAccess.Data.ErgMaterial> ergMatList = m_mapable.ErgMaterialList();
                    DataAccess.Data.ErgMaterial ergMat = null;

                    foreach (DataAccess.Data.ErgMaterial mat in ergMatList)
                    {
                        if (t.MaterialId == mat.MaterialId)
                        {
                            ergMat = mat;
                            break;
                        }
                    }

                    // With Table 3 data, the large-spill worst values come from the Table 3 rows
                    // instead of the tiipad's own large values, while the small-spill values still
                    // come from the tiipad.
                    if (ergMat.HasTable3Data)
                    {
                        DataAccess.Data.Tiipad table3WorstCase = FindWorstCaseTiipadT3(ergMat.Table3Data);
                        CompareTiipadDistanceGroup(worstCase.SmallDistancesMeter, t.SmallDistancesMeter);
                        CompareTiipadDistanceGroup(worstCase.LargeDistancesMeter, table3WorstCase.LargeDistancesMeter);
                        CompareTiipadDistanceGroup(worstCase.SmallDistances, t.SmallDistances);
                        CompareTiipadDistanceGroup(worstCase.LargeDistances, table3WorstCase.LargeDistances);
                    }
                    else
                    {
                      CompareTiipadDistanceGroup(worstCase.SmallDistancesMeter, t.SmallDistancesMeter);
                      CompareTiipadDistanceGroup(worstCase.LargeDistancesMeter, t.LargeDistancesMeter);
                      CompareTiipadDistanceGroup(worstCase.SmallDistances, t.SmallDistances);
                      CompareTiipadDistanceGroup(worstCase.LargeDistances, t.LargeDistances);
                    }

                }
            }
            return worstCase;
        }

      private DataAccess.Data.Tiipad FindWorstCaseTiipadT3(List<DataAccess.Data.ErgTable3> t3padList)
      {
          DataAccess.Data.Tiipad worstCase = null;
          DataAccess.Data.Tiipad  t= null;
          // An empty row list returns null.
          if (t3padList.Count > 0)
          {
              worstCase = new DataAccess.Data.Tiipad();
              t = new DataAccess.Data.Tiipad();
              // Only the low-wind day and night columns take part, so this worst case reflects low
              // wind speed. One scratch tiipad is reused for every row, which works because the
              // comparison copies the strings out of it.
              foreach (DataAccess.Data.ErgTable3 t3p in t3padList)
              {

                  t.LargeDistancesMeter.ProtectiveDistanceDay = t3p.ProtDayLowM;
                  t.LargeDistancesMeter.Isolation = t3p.IsolateDistM;
                  t.LargeDistancesMeter.ProtectiveDistanceNight = t3p.ProtNightLowM;

                  t.LargeDistances.ProtectiveDistanceDay = t3p.ProtDayLow;
                  t.LargeDistances.Isolation = t3p.IsolateDist;
                  t.LargeDistances.ProtectiveDistanceNight = t3p.ProtNightLow;

                  CompareTiipadDistanceGroup(worstCase.LargeDistancesMeter, t.LargeDistancesMeter);
                  CompareTiipadDistanceGroup(worstCase.LargeDistances, t.LargeDistances);
              }
          }
          return worstCase;
      }

        /// <summary>
        /// Selects the bigger of the two groups' distance values.
        /// </summary>
        /// <param name="worstCase"></param>
        /// <param name="nextCase"></param>
        private void CompareTiipadDistanceGroup(DataAccess.Data.ErgTiipadDistanceGroup worstCase, DataAccess.Data.ErgTiipadDistanceGroup nextCase)
        {
            // Each of the three fields is compared on its own, so the result can mix entries:
            // isolation 100 from one entry and a day distance of 5 from another. Only a strictly
            // larger number replaces the held one, so ties keep the earlier text.
            if (IsBiggerTiipadDistance(nextCase.Isolation, worstCase.Isolation))
            {
                worstCase.Isolation = nextCase.Isolation;
            }
            if (IsBiggerTiipadDistance(nextCase.ProtectiveDistanceDay, worstCase.ProtectiveDistanceDay))
            {
                worstCase.ProtectiveDistanceDay = nextCase.ProtectiveDistanceDay;
            }
            if (IsBiggerTiipadDistance(nextCase.ProtectiveDistanceNight, worstCase.ProtectiveDistanceNight))
            {
                worstCase.ProtectiveDistanceNight = nextCase.ProtectiveDistanceNight;
            }
        }

        private bool IsBiggerTiipadDistance(string firstVal, string secondVal)
        {
            return ParseTiipadDistanceString(firstVal) > ParseTiipadDistanceString(secondVal);
        }

        private double ParseTiipadDistanceString(string stringVal)
        {

            // Null or the literal text "null" counts as 0, so a missing value never wins a
            // comparison and gives a zero distance.
            if (stringVal == null || stringVal == "null")
            {
                return 0;
            }
            // The number is the text before the first '+' or, failing that, before the first
            // space. For example, "11+ ..." gives 11 and "0.8 ..." gives 0.8, while text with
            // neither character makes Substring throw.
            int i = stringVal.IndexOf('+');
            if (i < 0)
            {
                i = stringVal.IndexOf(' ');
            }
            return double.Parse(stringVal.Substring(0, i), m_Culture.NumberFormat);
        }

        /// <summary>
        /// Returns true if any of the tiipads differ in any of the four values from the worst case tiidpad.
        /// </summary>
        /// <param name="tiipadList"></param>
        /// <param name="worstCaseTiipad"></param>
        /// <returns></returns>
        private bool HaveMultipleTiipadOptions(List<DataAccess.Data.Tiipad> tiipadList, DataAccess.Data.Tiipad worstCaseTiipad)
        {
            bool haveMultiple = false;
            // A single entry cannot offer a choice, so fewer than two always gives false.
            // Otherwise any entry that differs from the worst case is enough.
            if (tiipadList.Count > 1)
            {
                foreach (DataAccess.Data.Tiipad t in tiipadList)
                {
                    if (DataAccess.DAO.ErgMaterialDAO.DistancesDiffer(t, worstCaseTiipad))
                    {
                        haveMultiple = true;
                        break;
                    }
                }
            }
            return haveMultiple;
        }

        /// <summary>
        /// Returns the worst case of the two distances.
        /// </summary>
        /// <param name="worstCase"></param>
        /// <param name="nextCase"></param>
        private DataAccess.Data.ErgGuideDistances.GuideDistance CompareGuideDistanceSet(DataAccess.Data.ErgGuideDistances.GuideDistance worstCase, DataAccess.Data.ErgGuideDistances.GuideDistance nextCase)
        {
            // A null next case leaves the held value. On a tie the earlier entry is kept, since
            // only a strictly larger distance replaces it.
            if (nextCase != null)
            {
                if (worstCase == null)
                {
                    // The first non-null set is adopted by reference. A later larger set replaces
                    // it, so no guide entry is changed.
                    return nextCase;
                }
                else
                {
                    if (nextCase.DistanceValue > worstCase.DistanceValue)
                    {
                        worstCase = nextCase;
                    }
                }
            }
            return worstCase;
        }

        /// <summary>
        /// Store the evacuation distances in the worst case object or the larger of the two distances.
        /// </summary>
        /// <param name="worstCase"></param>
        /// <param name="nextCase"></param>

        private void CompareEvacGuideDistance(DataAccess.Data.ErgGuideDistances worstCase, DataAccess.Data.ErgGuideDistances nextCase)
        {
            // Changes worstCase in place rather than returning it. The evacuation and its downwind
            // flag always move together, so the flag matches the distance it came with.
            if (nextCase.Evacuation != null)
            {
                if (worstCase.Evacuation == null)
                {
                    // The first evacuation is adopted by reference, as for isolation. Later larger
                    // evacuations replace it together with their downwind flag.
                    worstCase.Evacuation = nextCase.Evacuation;
                    worstCase.IsDownwindEvacutation = nextCase.IsDownwindEvacutation;
                }

                else if (nextCase.Evacuation.DistanceValue > worstCase.Evacuation.DistanceValue)
                {
                    worstCase.Evacuation = nextCase.Evacuation;
                    worstCase.IsDownwindEvacutation = nextCase.IsDownwindEvacutation;

                }
            }
        }

        private bool HaveMultipleGuideOptions(List<DataAccess.Data.ErgGuideDistances> distList, DataAccess.Data.ErgGuideDistances worstCase)
        {
            bool foundMultiple = false;
            // RefreshSubstance creates the worst case before calling this. The first entry whose
            // isolation and evacuation differ from the worst case ends the search.
            if (worstCase != null)
            {
                foreach (DataAccess.Data.ErgGuideDistances d in distList)
                {
                    if (!d.DistancesMatchIsoEvac(worstCase))
                    {
                        foundMultiple = true;
                        break;
                    }
                }
            }
            return foundMultiple;
        }
        private void BuildProtectiveDistanceMaterialsList()
        {
            
                // With all three lists empty, no list is built and m_ProtectiveDistanceMaterials
                // stays null.
                if (m_wrTiipadList.Count > 0 || m_tiipadList.Count > 0 || m_guideDistancesList.Count > 0)
                {
                    m_ProtectiveDistanceMaterials = new List<DataAccess.Data.ProtectiveDistanceMaterial>();
                    // Placeholder with UN number -1 and no name. SelectedMaterial turns it into
                    // null, which means the worst case is used.
                    m_ProtectiveDistanceMaterials.Add(new DataAccess.Data.ProtectiveDistanceMaterial(-1, null));

                    // The order is water-reactive tiipads, then regular tiipads, then eligible
                    // materials, and the same UN number and name can appear more than once.
                    foreach (DataAccess.Data.Tiipad wrTiipad in m_wrTiipadList)
                    {
                        m_ProtectiveDistanceMaterials.Add(new DataAccess.Data.ProtectiveDistanceMaterial(wrTiipad.UnNumber, wrTiipad.Name));
                    }
                    foreach (DataAccess.Data.Tiipad tiipad in m_tiipadList)
                    {
                        m_ProtectiveDistanceMaterials.Add(new DataAccess.Data.ProtectiveDistanceMaterial(tiipad.UnNumber, tiipad.Name));
                    }
                    List<DataAccess.Data.ErgMaterial> ergMatList = m_mapable.ErgMaterialList();
                    // m_materials is filled only here, and CalculateDistances reads it to map a
                    // selection to a guide page.
                    m_materials = new List<LORVIRA.Wiser.DataAccess.Data.ErgMaterial>();
                    foreach (DataAccess.Data.ErgMaterial em in ergMatList)
                    {
                        // exclude all chem/bio weapons, anything labeled as water reactive, and 
                        //   anything labeled as TIH.  They are not viable materials to which
                        //   you could apply this ERG tool.
                        if (!em.IsChemWeapon && !em.IsTih && !em.IsWaterReactive)
                        {
                            m_materials.Add(em);
                            m_ProtectiveDistanceMaterials.Add(new DataAccess.Data.ProtectiveDistanceMaterial(em.UnNumber, em.Name));
                        }
                    }
                }
            
        }
    }
}
