using System;
using log4net;
using log4net.Config;
using log4net.Appender;
using LORVIRA.Wiser.Common.Util;
using System.Data;
using System.Data.SQLite;


namespace LORVIRA.Wiser.DataAccess.Util
{
	public class DbConnectionFactory
	{
		#region Private Members
		private const string PASSWORD = "<database-password>";
		private static DbConnectionFactory instance = null;
		private IDbConnection connection;
		private string connectionString = "";
		/// <summary>
		/// These are static so that BuildParameter, Open and Close see the configured type, but
		/// only after Instance has run the constructor.
		/// </summary>
		private static string databaseType = SQLITE;
		private static bool useApplicationPath = true;
		private const string DEFAULT_FILENAME = "wiser.db";
		private const string DATASOURCE_TAG = "Data Source=";
		private const string SQL_CE = "sqlce";
		private const string SQL_2000 = "sql2000";
		private const string JET = "Jet";
		private const string SQLITE = "sqlite";
		private const string PASSWORD_LABEL = "Password=";
		private const string READ_ONLY = "Read Only=True";
		#endregion Private Members

		#region Constructors
		private DbConnectionFactory() 
		{
			// Initialize method parameters
			try
			{
				connectionString = DATASOURCE_TAG + DEFAULT_FILENAME;
				string conString = ConfigurationSettings.GetSetting("Connection String");
				if(conString != null) 
				{
					connectionString = conString;
				}

				string dbtype = ConfigurationSettings.GetSetting("Database Type");
				if(dbtype != null) 
				{
					databaseType = dbtype;
				}

				string appPath = ConfigurationSettings.GetSetting("Use Application Path");
				if(appPath != null) 
				{
					// bool.Parse accepts only "true" or "false"; other text throws and surfaces as
					// the DataAccessException below.
					useApplicationPath = bool.Parse(appPath);
				}

				// The application folder from ApplicationPath and the directory separator go right
				// after "Data Source=", so "Data Source=wiser.db" becomes "Data Source=" + folder +
				// separator + "wiser.db".
				if(useApplicationPath == true)
				{
					int index = connectionString.IndexOf(DATASOURCE_TAG);
					string firstPart = connectionString.Substring(0,(index + DATASOURCE_TAG.Length));
					string appFolder = ApplicationPath.AppendFileName("");
					string secondPart = connectionString.Substring((index + DATASOURCE_TAG.Length));
					connectionString = firstPart + appFolder + System.IO.Path.DirectorySeparatorChar + secondPart;
                }
				
				// This is appended after any configured text, so every connection is opened
				// read-only with the password.
				connectionString += ";" + PASSWORD_LABEL + PASSWORD + ";" + READ_ONLY;
			}
			catch(Exception e)
			{
                throw new DataAccessException("Error retrieving configuration data!", e);
			}
		} 
		#endregion Constructors

		#region Static Public Methods
		public static DbConnectionFactory Instance
		{
			get 
			{
				// If the constructor throws, instance stays null and the next access tries again.
				if(instance == null) 
				{
					instance = new DbConnectionFactory();
				}

				return instance;
			}
		}
		#endregion Static Public Methods

		#region Public Methods
		/// <summary>
		/// Gets the connection object for the connection defined in the configuration file.
		/// </summary>
		/// <returns>The connection object.</returns>
		public IDbConnection GetConnection()
		{
			try 
			{
				// The comparison is case-sensitive. For SQLite, each call builds a new connection
				// that is not yet open, replacing the stored one; callers open it with Open.
				if(databaseType.Equals(SQLITE))
				{
					this.connection = new SQLiteConnection(connectionString);
				}
				else if(databaseType.Equals(SQL_CE))
				{
					if(this.connection.State == ConnectionState.Closed)
					{
						this.connection.Open();
					}
				}
				
				return connection;
			}
			catch(Exception e) 
			{
				throw new DataAccessException("Unable to create database connection.", e);
			}
		}

		/// <summary>
		/// Build the parameters taking into account the type of connection.
		/// </summary>
		/// <param name="paramName"></param>
		/// <returns>Parameter to use based on the type of connection string.</returns>
		public static string BuildParameter(string paramName)
		{
			string param = null;
			
			// SQL CE uses positional "?" markers, so parameters must be added in query order;
			// otherwise BuildParameter("id") gives "@id".
			if( databaseType.Equals(SQL_CE) == true)
			{
				param = "?";
			}
			else
			{
				param = "@" + paramName;
			}

			return param;
		}

		/// <summary>
		/// Close the database connection only if its N/T_SQL_CE. On MS_SQL_CE specific connections
		/// are meant to use the global connection.
		/// </summary>
		/// <param name="connection">DbConnection to close.</param>
		public static void Close(IDbConnection connection)
		{
			// Under SQL CE the shared connection stays open for all callers.
			if(databaseType.Equals(SQL_CE) == false)
			{
				if(connection != null) 
				{
					if(connection.State == ConnectionState.Open) 
					{
						connection.Close();
						connection = null;
					}
				}
			}
		}

		/// <summary>
		/// Open the database connection only if its N/T_SQL_CE. On MS_SQL_CE specific connections
		/// are meant to use the global connection.
		/// </summary>
		/// <param name="connection">DbConnection to open.</param>
		public static void Open(IDbConnection connection)
		{
			if(databaseType.Equals(SQL_CE) == false)
			{
				if(connection != null) 
				{
					if(connection.State == ConnectionState.Closed) 
					{
						connection.Open();
					}
				}
			}
		}
		#endregion
	}
}
