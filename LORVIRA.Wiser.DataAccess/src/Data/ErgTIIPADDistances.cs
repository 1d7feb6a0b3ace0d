/*
 * Holds one set of distance data: a note, four distance groups (small and large, each plain and in
 * meters), a water-reactive flag and a list of materials. Every reference-type getter substitutes
 * an empty value for null, so callers can read a group or add to the list without null checks.
 */
using System.Collections.Generic;

namespace LORVIRA.Wiser.DataAccess.Data
{
    public class ErgTiipadDistances
    {
        private int erg_tiipad_distances_id;
        private string note;
        private ErgTiipadDistanceGroup smallDistanceMeter;
        private ErgTiipadDistanceGroup largeDistanceMeter;
        private ErgTiipadDistanceGroup smallDistance;
        private ErgTiipadDistanceGroup largeDistance;
        private int is_water_reactive;
        private List<ErgMaterial> tihGases;


        public ErgTiipadDistances() { }

        public int ErgTiipadDistancesId
        {
            get { return erg_tiipad_distances_id; }
            set { erg_tiipad_distances_id = value; }
        }

        public string Note
        {
            // A null note reads as an empty string, but the field itself stays null.
            get { if (note == null) { return "";} return note; }
            set { note = value; }
        }

        public ErgTiipadDistanceGroup SmallDistancesMeter
        {
            get {
                // The empty group is created once and stored, so later reads return that same
                // object; assigning null makes the next read create a fresh one.
                if (smallDistanceMeter == null)
                {
                    smallDistanceMeter = new ErgTiipadDistanceGroup();
                }
                return smallDistanceMeter;        
            }
            set { smallDistanceMeter = value; }
        }

        public ErgTiipadDistanceGroup LargeDistancesMeter
        {
            get {
                if (largeDistanceMeter == null)
                {
                    largeDistanceMeter = new ErgTiipadDistanceGroup();
                }
                return largeDistanceMeter;        
            }
            set { largeDistanceMeter = value; }
        }

        public ErgTiipadDistanceGroup SmallDistances
        {

            get
            {
                if (smallDistance == null)
                {
                    smallDistance = new ErgTiipadDistanceGroup();
                }
                return smallDistance;
            }
            set { smallDistance = value; }
        }

        public ErgTiipadDistanceGroup LargeDistances
        {
            get
            {
                if (largeDistance == null)
                {
                    largeDistance = new ErgTiipadDistanceGroup();
                }
                return largeDistance;
            }
            set { largeDistance = value; }
        }

        /// <summary>
        /// Kept as an int rather than a bool, so any value, not just 0 or 1, passes through
        /// unchanged.
        /// </summary>
        public int IsWaterReactive
        {
            get { return is_water_reactive; }
            set { is_water_reactive = value; }
        }

        public List<ErgMaterial> TihGases
        {
            // The new list is stored, so items added to the returned list stay on this object.
            get { if (tihGases == null) { tihGases = new List<ErgMaterial>(); } return tihGases; }
            set { tihGases = value; }
        }
    }
}
