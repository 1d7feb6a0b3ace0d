/*
 * Holds one exposure-guideline record for a substance: its ids, unit, stage, date, notes and a
 * list of AeglLevel rows, each with five time-window limits. All properties are plain get/set
 * wrappers over private fields, so the caller builds the object field by field. containsNR is the
 * only logic: it walks the Levels list and reports whether any limit text holds the marker "NR".
 */
using LORVIRA.Wiser.DataAccess.DAO;
using System;

namespace LORVIRA.Wiser.DataAccess.Data
{
    public class Aegl
    {
        private const string EPA_URL = "http://www.epa.gov/oppt/aegl/pubs/";

        private int mAeglId;
        private int mSubstanceId;
        private Unit mUnits;
        private AeglStage mStage;
        private DateTime mDate;
        /// <summary>
        /// Must be set before containsNR is called, because that method iterates this list
        /// directly.
        /// </summary>
        private System.Collections.Generic.List<AeglLevel> mLevels;
        private string mNotes;


        public int AeglId
        {
            get
            {
                return mAeglId;
            }

            set
            {
                mAeglId = value;
            }
        }

        public int SubstanceId
        {
            get
            {
                return mSubstanceId;
            }

            set
            {
                mSubstanceId = value;
            }
        }

        public Unit Unit
        {
            get
            {
                return mUnits;
            }

            set
            {
                mUnits = value;
            }
        }

        public AeglStage Stage
        {
            get
            {
                return mStage;
            }

            set
            {
                mStage = value;
            }
        }

        public DateTime Date
        {
            get
            {
                return mDate;
            }

            set
            {
                mDate = value;
            }
        }

        public System.Collections.Generic.List<AeglLevel> Levels
        {
            get
            {
                return mLevels;
            }

            set
            {
                mLevels = value;
            }
        }

        public string Notes
        {
            get
            {
                return mNotes;
            }

            set
            {
                mNotes = value;
            }
        }

        /// <summary>
        /// Checks every level and all five of its limit strings as substrings. One hit sets the
        /// result, but the loop still runs to the end. Example: a level whose Limit4Hr is "NR"
        /// gives true, and so does "5 (NR)", since Contains matches part of the text. Levels
        /// holding only numbers give false, and so does an empty list.
        /// </summary>
        public bool containsNR()
        {
            bool result = false;
            string noReport = "NR";
            foreach (AeglLevel level in mLevels)
            {
                if (level.Limit10Min.Contains(noReport) || level.Limit30Min.Contains(noReport) || level.Limit60Min.Contains(noReport) || level.Limit4Hr.Contains(noReport) || level.Limit8Hr.Contains(noReport))
                {
                    result = true;
                }
            }
            return result;
        }
    }
}
