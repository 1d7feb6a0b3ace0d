/*
 * Holds process-wide static settings and lazily cached reference data. Initialize marks the app as
 * non-web and preloads profiles. Platform works out the running platform from IsWebApp and the OS,
 * and SubstanceElements passes it when fetching menu items. Profiles, the core substance count,
 * the database version and the disclaimer are each fetched from their DAO on first use and then
 * kept in a static field. A DataAccessException is rewrapped as LogicDataException.
 */
using System;
using System.Collections;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.Common.Util;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic.Util;

namespace LORVIRA.Wiser.Logic
{
    /// <summary>
    /// This class holds information about the application and is mostly for holding values
    /// that are needed throughout the app.
    /// </summary>
    public class WiserApp
    {
        public static void Initialize()
        {
            // This must run before Platform is read in a desktop build, since the field defaults
            // to web; calling GetProfiles here fills the profile cache early.
            isWebApp = false;
            GetProfiles();
        }

        #region Properties

        private static ArrayList profiles = null;

        private static DatabaseVersion databaseVersion = null;

        private static int coreSubstanceCount = 0;

        private static Disclaimer disclaimer = null;

        private static bool isWebApp = true;     // set this property to determine where wiser is going to run

        public static bool IsWebApp
        {
            set { isWebApp = value; }
            get { return isWebApp; }
        }

        public static WinPlatform Platform
        {
            get
            {
                // Web wins over the OS test: IsWebApp true gives Web even on WinCE, while IsWebApp
                // false gives PocketPC on WinCE and Desktop anywhere else.
                WinPlatform p = WinPlatform.Desktop;
                if (IsWebApp)
                {
                    p = WinPlatform.Web;
                }
                else if (System.Environment.OSVersion.Platform == PlatformID.WinCE)
                {
                    p = WinPlatform.PocketPC;
                }
                return p;
            }
        }
        #endregion

        #region public and private methods

        public static ArrayList GetProfiles()
        {
            // Once loaded, the same list instance is handed to every caller and never reloaded.
            if (profiles != null)
            {
                return profiles;
            }

            try
            {
                profiles = ProfileDAO.GetProfiles();
                return profiles;
            }
            catch (DataAccessException dae)
            {
                throw new LogicDataException("Error retrieving profiles", dae);
            }
        }

        public static int GetCoreSubstanceCount()
        {
            // Zero or below means not loaded, so a database that reports 0 core substances is
            // queried again on every call.
            if (coreSubstanceCount <= 0)
            {
                try
                {
                    coreSubstanceCount = SubstanceDAO.GetNumCoreSubstances();
                }
                catch (DataAccessException dae)
                {
                    throw new LogicDataException("Error retrieving substance count", dae);
                }
            }
            return coreSubstanceCount;
        }

        /// <summary>
        /// Loads once and then serves the cached version.
        /// </summary>
        public static DatabaseVersion GetDatabaseVersion()
        {
            // Same load-once caching; a failed load leaves the field null, so the next call
            // retries.
            if (databaseVersion == null)
            {
                try
                {
                    databaseVersion = new DatabaseVersionDAO().GetDatabaseVersion();
                }
                catch (DataAccessException dae)
                {
                    throw new LogicDataException("Error retrieving database version", dae);
                }
            }
            return databaseVersion;
        }

        public static string GetDisclaimer()
        {
            if (disclaimer != null)
            {
                return disclaimer.DisclaimerText;
            }

            try
            {
                disclaimer = DisclaimerDAO.FindByShortName(LORVIRA.Wiser.DataAccess.DAO.DisclaimerDAO.WISER_SHORTNAME);

                // If no disclaimer exists, the field stays null, so each later call repeats the
                // lookup and returns null.
                if (disclaimer != null)
                {
                    return disclaimer.DisclaimerText;
                }

                return null;
            }
            catch (DataAccessException dae)
            {
                throw new LogicDataException(
                   "Error retrieving WISER disclaimer", dae);
            }
        }

        #endregion
    }
}
