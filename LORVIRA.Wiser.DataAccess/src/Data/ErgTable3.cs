namespace LORVIRA.Wiser.DataAccess.Data
{
    /*
     * Erg containers contain different data based on those containers materials.
     * For each material in each container there is a set of distances based on
     * wind speed for isolation, light gases, and water reactive materials.
     * Each ErgTable3 instance represents one of these data sets. 
     */
    public class ErgTable3
    {

        /// <summary>
        /// One isolation and protective distance record for one material in one container type.
        /// </summary>
        private long ergTable3Id;
        private int ergTable3ContainerTypeId;
        private string ergContainerName;
        private int ergTable3MaterialKeyId;
        /// <summary>
        /// All distances are held as strings exactly as stored, not as numbers; the M-suffixed
        /// fields are the paired second form of each distance.
        /// </summary>
        private string mIsolateDist;
        private string mIsolateDistM;
        /// <summary>
        /// Protective distances are split by day or night and by low, moderate or high wind speed,
        /// each with its M-suffixed pair.
        /// </summary>
        private string mProtDayLow;
        private string mProtDayLowM;
        private string mProtDayMod;
        private string mProtDayModM;
        private string mProtDayHigh;
        private string mProtDayHighM;
        private string mProtNightLow;
        private string mProtNightLowM;
        private string mProtNightMod;
        private string mProtNightModM;
        private string mProtNightHigh;
        private string mProtNightHighM;

        /// <summary>
        /// The primary key for this object.
        /// </summary>
        public long ErgTable3Id
        {
            get { return ergTable3Id; }
            set { ergTable3Id = value; }
        }
        /// <summary>
        /// The container type id for the container that this data object represents
        /// </summary>
        public int ErgTable3ContainerTypeId
        {
            get { return ergTable3ContainerTypeId; }
            set { ergTable3ContainerTypeId = value; }
        }
        /// <summary>
        /// The name of the container that this data object represents
        /// </summary>
        public string ContainerName
        {
            get { return ergContainerName; }
            set { ergContainerName = value; }
        }
        /// <summary>
        /// The material key id that this data object represents
        /// </summary>
        public int ErgTable3MaterialKeyId
        {
            get { return ergTable3MaterialKeyId; }
            set { ergTable3MaterialKeyId = value; }
        }
        /// <summary>
        /// The erg material id for the material that this data object represents
        /// </summary>
        public int ErgMaterialId { get; set; }

        public string IsolateDist
        {
            get { return mIsolateDist; }
            set { mIsolateDist = value; }
        }
        public string IsolateDistM
        {
            get { return mIsolateDistM; }
            set { mIsolateDistM = value; }
        }
        public string ProtDayLow
        {
            get { return mProtDayLow; }
            set { mProtDayLow = value; }
        }
        public string ProtDayLowM
        {
            get { return mProtDayLowM; }
            set { mProtDayLowM = value; }
        }
        public string ProtDayMod
        {
            get { return mProtDayMod; }
            set { mProtDayMod = value; }
        }
        public string ProtDayModM
        {
            get { return mProtDayModM; }
            set { mProtDayModM = value; }
        }
        public string ProtDayHigh
        {
            get { return mProtDayHigh; }
            set { mProtDayHigh = value; }
        }
        public string ProtDayHighM
        {
            get { return mProtDayHighM; }
            set { mProtDayHighM = value; }
        }

        public string ProtNightLow
        {
            get { return mProtNightLow; }
            set { mProtNightLow = value; }
        }
        public string ProtNightLowM
        {
            get { return mProtNightLowM; }
            set { mProtNightLowM = value; }
        }
        public string ProtNightMod
        {
            get { return mProtNightMod; }
            set { mProtNightMod = value; }
        }
        public string ProtNightModM
        {
            get { return mProtNightModM; }
            set { mProtNightModM = value; }
        }
        public string ProtNightHigh
        {
            get { return mProtNightHigh; }
            set { mProtNightHigh = value; }
        }
        public string ProtNightHighM
        {
            get { return mProtNightHighM; }
            set { mProtNightHighM = value; }
        }

    }
}
