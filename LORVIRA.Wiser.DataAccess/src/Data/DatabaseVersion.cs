/*
 * Plain holder pairing a database version string with a date; both are set by callers, and Date
 * reads as DateTime.MinValue until assigned.
 */
using System;

namespace LORVIRA.Wiser.DataAccess.Data
{
    public class DatabaseVersion
    {
        private String dbVersion;
        private DateTime date = new DateTime();

        public DatabaseVersion() {}

        public String DbVersion
        {
            set { dbVersion = value; }
            get { return dbVersion; }
        }

        public DateTime Date
        {
            set { date = value; }
            get { return date;  }
        }
    }
}
