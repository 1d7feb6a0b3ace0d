/*
 * Supplies version text for the program. The static constructor reads the database version once.
 * The application version, product name and company name come from the calling assembly's version
 * and attributes the first time AppVersion is read. VersionString combines both versions into one
 * cached line, and the name properties return whatever AppVersion has stored, which is null before
 * that.
 */
using System;
using System.Text;
using System.Reflection;
using LORVIRA.Wiser.Common.Util;

namespace LORVIRA.Wiser.Logic.Util
{
    public class VersionInfo
    {
        private static string dbVersion;
        private static string appVersion;
        private static string versionStr;
        private static string productName;
        private static string companyName;

        static VersionInfo()
        {
            // Any failure reading the database version is swallowed, leaving DbVersion null for
            // the life of the process.
            try
            {
               dbVersion = LORVIRA.Wiser.Logic.WiserApp.GetDatabaseVersion().DbVersion;
            }
            catch (System.Exception) {}
        }

        public static string AppVersion
        {
            get
            {
                // The null check makes this work run only once. Later reads return the cached
                // text, even when called from a different assembly.
                if (appVersion == null)
                {
                    Assembly callingAssembly = Assembly.GetCallingAssembly();

                    if (callingAssembly == null)
                        callingAssembly = Assembly.GetExecutingAssembly();
                    
                    // AssemblyVersion of the form Major.Minor.Build.Revision
                    Version appVer = callingAssembly.GetName().Version; 
                    appVersion = appVer.Major + "." + appVer.Minor + "." + appVer.Build;

                    AssemblyProductAttribute[] prodAttrs = (AssemblyProductAttribute[])callingAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);   
                 
                    if (prodAttrs != null && prodAttrs.Length > 0)
                    {            
                        productName = prodAttrs[0].Product;
                        // One product name is replaced by a longer display form; others are kept
                        // as given.
                        if (productName.Equals("WISER"))
                        {
                            productName = "WISER for Windows";
                        }
                    }

                    AssemblyCompanyAttribute[] compAttrs = (AssemblyCompanyAttribute[])callingAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                   
                    if (compAttrs != null && compAttrs.Length > 0)
                    {
                        companyName = compAttrs[0].Company;
                        if (companyName.Equals("Contoso Health Archive"))
                        {
                            companyName = "Federal Example Agency, Contoso Health Archive";
                        }
                    }
                }

                return appVersion;
            }
        }

        public static string DbVersion
        {
            get
            {
                return dbVersion;
            }
        }

        public static string ProductName
        {
            // Null until AppVersion has been read, since only that getter sets it.
            get
            {
                return productName;
            }
        }

        public static string CompanyName
        {
            get
            {
                return companyName;
            }
        }

        public static string VersionString()
        {
            // Cached on the first call, for example "Version 4.2.1, Database Version " plus the
            // database version, which appends nothing when null.
            if (versionStr == null)
            {
                StringBuilder verStr = new StringBuilder();
                verStr.Append("Version ").Append(AppVersion).Append(", Database Version ").Append(DbVersion);
                versionStr = verStr.ToString();
            }

            return versionStr;
        }
       
    }
}
