/*
 * An IED standoff row of IedType 1 holding an id, an icon resource name and four capacity or
 * distance values. Each value is stored twice, as a plain field and as a field with the M suffix.
 * All of them stay strings, so no parsing, rounding or unit handling happens here, and empty or
 * null text passes straight through.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
    public class ErgIedHiExp : ErgIed
    {
        //Constructor
        public ErgIedHiExp()
        {
            // Set at construction so code holding only the base ErgIed can tell this subclass from
            // ErgIedLpg, which uses 2; a later setter call can still overwrite it.
            IedType = 1;
        }

        private int ergIedStandoffHiExpId;
        private string iconResourceName;
        /// <summary>
        /// Each value from here on comes as a pair, the unsuffixed field and its M counterpart; the
        /// two are independent strings, and nothing here keeps them consistent with each other.
        /// </summary>
        private string explosivesCapacity;
        private string explosivesCapacityM;
        private string mandatoryEvacDist;
        private string mandatoryEvacDistM;
        private string shelterInPlaceZone;
        private string shelterInPlaceZoneM;
        private string preferredEvacDist;
        private string preferredEvacDistM;


        public int ErgIedStandoffHiExpId
        {
            get { return ergIedStandoffHiExpId; }
            set { ergIedStandoffHiExpId = value; }
        }

        public string IconResourceName
        {
            get { return iconResourceName; }
            set { iconResourceName = value; }
        }

        public string ExplosivesCapacity
        {
            get { return explosivesCapacity; }
            set { explosivesCapacity = value; }
        }

        public string ExplosivesCapacityM
        {
            get { return explosivesCapacityM; }
            set { explosivesCapacityM = value; }
        }

        public string MandatoryEvacDist
        {
            get { return mandatoryEvacDist; }
            set { mandatoryEvacDist = value; }
        }

        public string MandatoryEvacDistM
        {
            get { return mandatoryEvacDistM; }
            set { mandatoryEvacDistM = value; }
        }

        public string ShelterInPlaceZone
        {
            get { return shelterInPlaceZone; }
            set { shelterInPlaceZone = value; }
        }

        public string ShelterInPlaceZoneM
        {
            get { return shelterInPlaceZoneM; }
            set { shelterInPlaceZoneM = value; }
        }

        public string PreferredEvacDist
        {
            get { return preferredEvacDist; }
            set { preferredEvacDist = value; }
        }

        public string PreferredEvacDistM
        {
            get { return preferredEvacDistM; }
            set { preferredEvacDistM = value; }
        }
    }
}
