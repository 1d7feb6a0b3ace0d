using System.Collections;

namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
    /// NfpaHazard class. Represents a NFPA hazard.
    /// </summary>
	public class NfpaHazard
	{
		/// <summary>
		/// -1 means no rating has been set.
		/// </summary>
		private int hazardValue = -1;
		private string hazardLabel;
		private string hazardDescription;
		private string hazardName;
	
        /// <summary>
        /// Gets or sets the hazard value.
        /// </summary>
        /// <value>The hazard value.</value>
		public int HazardValue
		{
			get
			{
				return hazardValue;
			}
			set
			{
				hazardValue = value;
			}
		}

        /// <summary>
        /// Gets or sets the hazard label.
        /// </summary>
        /// <value>The hazard label.</value>
		public string HazardLabel
		{
			get
			{
				return hazardLabel;
			}
			set
			{
				hazardLabel = value;
			}
		}

        /// <summary>
        /// Gets or sets the hazard description.
        /// </summary>
        /// <value>The hazard description.</value>
		public string HazardDescription
		{
			get
			{
				return hazardDescription;
			}
			set
			{
				hazardDescription = value;
			}
		}

        /// <summary>
        /// Gets or sets the hazard name.
        /// </summary>
        /// <value>The hazard name.</value>
		public string HazardName
		{
			get
			{
				return hazardName;
			}
			set
			{
				hazardName = value;
			}
		}

        public NfpaHazard()
        {
        }

	}

	/// <summary>
    /// NfpaInfo class.  Represents Nfpa info that is asociated with a substance.
    /// </summary>
    public class NfpaInfo
    {
		/// <summary>
		/// Keys into the hazard table; each hazard property reads and writes its own key.
		/// </summary>
		private const string HEALTH_HAZARD_KEY = "health";
		private const string FLAMMABILITY_HAZARD_KEY = "flammability";
		private const string INSTABILITY_HAZARD_KEY = "instability";
		private const string SPECIAL_HAZARD_KEY = "special";
		
		private int nfpaInfoId;
		private int substanceID;
		private string qualifyingDescription;
		private Hashtable nfpaHazards = new Hashtable();

		/// <summary>
        /// Initializes a new instance of the <see cref="NfpaInfo"/> class.
        /// </summary>
		public NfpaInfo()
		{ 
		}

        /// <summary>
        /// Gets or sets the nfpa info ID.
        /// </summary>
        /// <value>The nfpa info ID.</value>
		public int NfpaInfoID 
		{
			get
			{
				return nfpaInfoId;
			}
	
			set
			{
				nfpaInfoId = value;
			}
		}
	
        /// <summary>
        /// Gets or sets the substance ID.
        /// </summary>
        /// <value>The substance ID.</value>
		public int SubstanceID
		{
			get
			{
				return substanceID;
			}
	
			set
			{
				substanceID = value;
			}
		}
	
        /// <summary>
        /// Gets or sets the health hazard.
        /// </summary>
        /// <value>The health hazard.</value>
		public NfpaHazard HealthHazard
		{
			get
			{
				// Returns null when this hazard has not been set.
				return (NfpaHazard) nfpaHazards[HEALTH_HAZARD_KEY];
			}
	
			set
			{
				nfpaHazards[HEALTH_HAZARD_KEY] = value;
			}
		}
	

        /// <summary>
        /// Gets or sets the flammability hazard.
        /// </summary>
        /// <value>The flammability hazard.</value>
		public NfpaHazard FlammabilityHazard
		{
			get
			{
				return (NfpaHazard) nfpaHazards[FLAMMABILITY_HAZARD_KEY];
			}
	
			set
			{
				nfpaHazards[FLAMMABILITY_HAZARD_KEY] = value;
			}
		}
		
        /// <summary>
        /// Gets or sets the instability hazard.
        /// </summary>
        /// <value>The instability hazard.</value>
		public NfpaHazard InstabilityHazard
		{
			get
			{
				return (NfpaHazard) nfpaHazards[INSTABILITY_HAZARD_KEY];
			}
	
			set
			{
				nfpaHazards[INSTABILITY_HAZARD_KEY] = value;
			}
		}
	
        /// <summary>
        /// Gets or sets the special hazard.
        /// </summary>
        /// <value>The special hazard.</value>
		public NfpaHazard SpecialHazard
		{
			get
			{
				return (NfpaHazard) nfpaHazards[SPECIAL_HAZARD_KEY];
			}
	
			set
			{
				nfpaHazards[SPECIAL_HAZARD_KEY] = value;
			}
		}
	

        /// <summary>
        /// Gets or sets the qualifying description.
        /// </summary>
        /// <value>The qualifying description.</value>
        public string QualifyingDescription
		{
			get
			{
				return qualifyingDescription;
			}
	
			set
			{
				qualifyingDescription = value;
			}
		}
    }
}
