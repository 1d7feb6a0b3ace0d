using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.DataAccess.Data
{
    /// <summary>
    /// BLEVE figures kept as display strings. Each measure has a plain value and a metric "M"
    /// counterpart.
    /// </summary>
    public class ErgBleve
    {
		#region fields
        private int ergBleveId;
		private string capacity;
		private string capacityM;
		private string diameter;
		private string diameterM;
		private string length;
		private string lengthM;
		private string propaneMass;
		private string propaneMassM;
		private string minTimeToFailureSevere;
		private string approxTimeToEmpty;
		private string fireballRadius;
		private string fireballRadiusM;
        private string emergencyRespDist;
        private string emergencyRespDistM;
        private string minEvacDist;
        private string minEvacDistM;
        private string prefEvacDist;
        private string prefEvacDistM;
		private string coolingWaterFlowRate;
		private string coolingWaterFlowRateM;
        #endregion fields

        //Empty Constructor
        public ErgBleve() { }

        #region properties

        /// <summary>
        /// The Bleve ID for this entry
        /// </summary>
        public int ErgBleveId
        {
            get { return ergBleveId; }
            set { ergBleveId = value; }
        }

        /// <summary>
        /// The Capacity in this bleve entry.
        /// </summary>
        public string Capacity
        {
            get { return this.capacity; }
            set { this.capacity = value; }
        }

        /// <summary>
        /// The capacity metric converted value
        /// </summary>
        public string CapacityM
        {
            get { return capacityM; }
            set { capacityM = value; }
        }

        /// <summary>
        /// The diameter in this bleve entry
        /// </summary>
        public string Diameter
        {
            get { return diameter; }
            set { diameter = value; }
        }

        /// <summary>
        /// The diameter metric converted value
        /// </summary>
        public string DiameterM
        {
            get { return diameterM; }
            set { diameterM = value; }
        }

        /// <summary>
        /// The length in this erg bleve entry
        /// </summary>
        public string Length
        {
            get { return length; }
            set { length = value; }
        }

        /// <summary>
        /// The length metric converted value.
        /// </summary>
        public string LengthM
        {
            get { return lengthM; }
            set { lengthM = value; }
        }

        /// <summary>
        /// The propane gas mass of this erg bleve entry
        /// </summary>
        public string PropaneMass
        {
            get { return propaneMass; }
            set { propaneMass = value; }
        }

        /// <summary>
        /// The metric conversion of the propane gas mass
        /// </summary>
        public string PropaneMassM
        {
            get { return propaneMassM; }
            set { propaneMassM = value; }
        }
		
		/// <summary>
		/// The minimum time until failure after fire exposure
		/// </summary>
		public string MinTimeToFailureSevere
        {
            get { return minTimeToFailureSevere; }
            set { minTimeToFailureSevere = value; }
        }

        /// <summary>
        /// The approximate time to empty
        /// </summary>
        public string ApproxTimeToEmpty
        {
            get { return approxTimeToEmpty; }
            set { approxTimeToEmpty = value; }
        }

        /// <summary>
        /// The radius of the fireball
        /// </summary>
        public string FireballRadius
        {
            get { return fireballRadius; }
            set { fireballRadius = value; }
        }

        /// <summary>
        /// The metric conversion for the fireball radius
        /// </summary>
        public string FireballRadiusM
        {
            get { return fireballRadiusM; }
            set { fireballRadiusM = value; }
        }
        /// <summary>
        /// The emergency response distance of the bleve
        /// </summary>
        public string EmergencyRespDist
        {
            get { return emergencyRespDist; }
            set { emergencyRespDist = value; }
        }

        /// <summary>
        /// The metric conversion of the emergency response distance
        /// </summary>
        public string EmergencyRespDistM
        {
            get { return emergencyRespDistM; }
            set { emergencyRespDistM = value; }
        }

        /// <summary>
        /// The minimum evacuation distance
        /// </summary>
        public string MinEvacDist
        {
            get { return minEvacDist; }
            set { minEvacDist = value; }
        }

        /// <summary>
        /// The metric conversion of the minimum evacuation distance
        /// </summary>
        public string MinEvacDistM
        {
            get { return minEvacDistM; }
            set { minEvacDistM = value; }
        }

        /// <summary>
        /// The preferebale evaccuation distance
        /// </summary>
        public string PrefEvacDist
        {
            get { return prefEvacDist; }
            set { prefEvacDist = value; }
        }

        /// <summary>
        /// The metric conversion of the preferbale evacuation destance
        /// </summary>
        public string PrefEvacDistM
        {
            get { return prefEvacDistM; }
            set { prefEvacDistM = value; }
        }

		/// <summary>
		/// The gpm or meters per minute of cooling water applied forcefully
		/// </summary>
		public string CoolingWaterFlowRate
		{
			get { return coolingWaterFlowRate; }
			set { coolingWaterFlowRate = value; }
		}
		
        /// <summary>
        /// Metric conversion of the cooling water application
        /// </summary>
        public string CoolingWaterFlowRateM
		{
			get { return coolingWaterFlowRateM; }
			set { coolingWaterFlowRateM = value; }
		}
        #endregion properties
    }
}
