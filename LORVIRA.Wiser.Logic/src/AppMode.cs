/*
 * Wraps the application-mode records from the data layer and, in the static constructor that runs
 * on first use of the class, builds one shared list of them. That constructor wraps every stored
 * mode, adds it to the list, and keeps the ones whose names equal "Default" and "Custom" exactly
 * (case-sensitive). Any mode that is not generic gets a CategoryFilter built from that mode's
 * substance categories.
 */
using System;
using System.Collections;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;


namespace LORVIRA.Wiser.Logic
{
    public class AppMode : AppModeTdc
    {
        private const string DEFAULT_MODE_NAME = "Default";
        private const string CUSTOM_MODE_NAME = "Custom";

        private static readonly ArrayList MODES = new ArrayList();
        /// <summary>
        /// Stays null if no stored mode is named exactly "Default"; CUSTOM_MODE behaves the same
        /// way for "Custom".
        /// </summary>
        private static readonly AppMode DEFAULT_MODE;
        private static readonly AppMode CUSTOM_MODE;

        private CategoryFilter mFilter;

        public static ArrayList AppModes
        {
            get
            {
                return MODES;
            }
        }
        public static AppMode DefaultMode
        {
            get
            {
                return DEFAULT_MODE;
            }
        }

        public static AppMode CustomMode
        {
            get
            {
                return CUSTOM_MODE;
            }
        }
        public static AppMode GetAppMode(int id)
        {
            // Builds a new object on each call, so the result is never the same instance as the
            // matching entry in AppModes.
            return new AppMode(AppModeDAO.FindMode(id));
        }

        static AppMode()
        {
            ArrayList modeTdcs = AppModeDAO.RetrieveModes();
            AppMode mode;

            foreach (object o in modeTdcs)
            {
                mode = new AppMode((AppModeTdc)o);
                MODES.Add(mode);

                if (mode.Name.Equals(DEFAULT_MODE_NAME))
                {
                    DEFAULT_MODE = mode;
                }
                else if (mode.Name.Equals(CUSTOM_MODE_NAME))
                {
                    CUSTOM_MODE = mode;
                }
            }        
        }

        public AppMode() { }

        public AppMode(AppModeTdc mode) 
            : base(mode)
        {
            // Generic modes leave mFilter null, so Filter returns null for them unless it is set
            // later.
            if (!mode.IsGeneric)
            {
                mFilter = new CategoryFilter(SubstanceCategory.GetCategories(mode));
            }
        }

        ////// NB getters/setters

        public CategoryFilter Filter
        {
            get { return mFilter; }
            set { mFilter = value; }
        }
    }
}
