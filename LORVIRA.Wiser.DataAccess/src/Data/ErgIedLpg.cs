/*
 * An IED standoff row of IedType 2 holding an id and three values, LPG mass, fireball diameter and
 * safe distance, each as a plain string and an M-suffixed string. Nothing is parsed or checked, so
 * empty or null strings pass through unchanged.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
    public class ErgIedLpg : ErgIed
    {
        //Constructor
        public ErgIedLpg()
        {
            // Value 2 tells this subclass apart from ErgIedHiExp, which sets 1, when only the base
            // type is at hand.
            IedType = 2;
        }

        private int ergIedStandoffLpgId;
        private string lpgMass;
        private string lpgMassM;
        private string fireballDiameter;
        private string fireballDiameterM;
        /// <summary>
        /// Kept as text like the other pairs, so comparing distances needs parsing by the caller.
        /// </summary>
        private string safeDistance;
        private string safeDistanceM;

        public int ErgIedStandoffLpgId
        {
            get { return ergIedStandoffLpgId; }
            set { ergIedStandoffLpgId = value; }
        }

        public string LpgMass
        {
            get { return lpgMass; }
            set { lpgMass = value; }
        }

        public string LpgMassM
        {
            get { return lpgMassM; }
            set { lpgMassM = value; }
        }

        public string FireballDiameter
        {
            get { return fireballDiameter; }
            set { fireballDiameter = value; }
        }

        public string FireballDiameterM
        {
            get { return fireballDiameterM; }
            set { fireballDiameterM = value; }
        }

        public string SafeDistance
        {
            get { return safeDistance; }
            set { safeDistance = value; }
        }

        public string SafeDistanceM
        {
            get { return safeDistanceM; }
            set { safeDistanceM = value; }
        }
    }
}
