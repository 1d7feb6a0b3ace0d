/*
 * An immutable row made of a level number and five limits, one for each exposure duration from 10
 * minutes to 8 hours. The constructor sets every value once, and getters read them. The limits are
 * kept as text rather than numbers, so a row can carry markers such as "NR", which Aegl.containsNR
 * searches for.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
    public class AeglLevel
    {
        private int mLevel;
        private string mLimit10Min;
        private string mLimit30Min;
        private string mLimit60Min;
        private string mLimit4Hr;
        private string mLimit8Hr;

        /// <summary>
        /// Stores each argument as it is passed, with no conversion or check; no setters exist, so
        /// these values never change afterwards.
        /// </summary>
        public AeglLevel(int mLevel, string mLimit10Min, string mLimit30Min, string mLimit60Min, string mLimit4Hr, string mLimit8Hr) 
        {
            this.mLevel = mLevel;
            this.mLimit10Min = mLimit10Min;
            this.mLimit30Min = mLimit30Min;
            this.mLimit60Min = mLimit60Min;
            this.mLimit4Hr = mLimit4Hr;
            this.mLimit8Hr = mLimit8Hr;
        }

        public int Level
        {
            get
            {
                return mLevel;
            }
        }

        public string Limit10Min
        {
            get
            {
                return mLimit10Min;
            }
        }

        public string Limit30Min
        {
            get
            {
                return mLimit30Min;
            }
        }

        public string Limit60Min
        {
            get
            {
                return mLimit60Min;
            }
        }

        public string Limit4Hr
        {
            get
            {
                return mLimit4Hr;
            }
        }

        public string Limit8Hr
        {
            get
            {
                return mLimit8Hr;
            }
        }


    }
}
