using System;
using System.IO;

using log4net;
using log4net.Layout;
using log4net.Appender;
using log4net.Core;
using log4net.Config;
using log4net.Repository;
using log4net.Util;


namespace LORVIRA.Wiser.Common.Util
{
	public static class WiserLogManager
	{
		public readonly static Level defaultThreshold = Level.Error;
		
		private readonly static string LOG_FILE_NAME = "wiser.log";
		static private string logFilename = null;

		public static void Initialize()
		{
			//  Get log file name in user dir
			logFilename = Path.Combine(UserAppDataPath.FullPath, LOG_FILE_NAME);
			
			//  Configure loggging.
			FileInfo fileInfo = null;
			string strLogFile = ConfigurationSettings.GetSetting("LogConfigFile");
			// A configured file that does not exist falls through to the built-in setup instead of
			// failing.
			if (strLogFile != null)
			{
				strLogFile = ApplicationPath.AppendFileName(strLogFile);
				if (File.Exists(strLogFile))
				{
					fileInfo = new FileInfo(strLogFile);
					// Configuration is reset first so repeated calls replace appenders instead of
					// adding duplicates.
					LogManager.ResetConfiguration();
					XmlConfigurator.Configure(fileInfo);
				}
			}
			//  Unable to find the log configuration file so use built-in configurator.
			if (fileInfo == null)
			{
				LogManager.ResetConfiguration();
				LogLog.InternalDebugging = true;
				FileAppender appFile = new FileAppender();
				appFile.File = LogFilename;
				appFile.Layout = new XmlLayout();
				//  append to file, dont just overwrite an existing log file
				appFile.AppendToFile = true;
				//  Indicate that no security is needed to write to the log file.
				appFile.SecurityContext = SecurityContextProvider.DefaultProvider.CreateSecurityContext(appFile);
				//  Provide a simple name for the logger
				appFile.Name = "File Logger";
				//  Set logging threshold
				string strLogThreshold = ConfigurationSettings.GetSetting("LoggingThreshold");
				if (strLogThreshold != null)
				{
					// The level name is matched in upper case, e.g. "warn" becomes WARN.
					appFile.Threshold = LogManager.GetRepository().LevelMap[strLogThreshold.ToUpper()];
				}
				else
				{
					appFile.Threshold = defaultThreshold;
				}
				//  Configure the logger to publish to the same file
				BasicConfigurator.Configure(appFile);

				//  Add an EventLogAppender to the logger
				EventLogAppender appEvent = new EventLogAppender();
				// Only Fatal messages reach the system event log; lower levels go to the file
				// only.
				appEvent.Threshold = Level.Fatal;
				appEvent.Layout = new SimpleLayout();
				appEvent.SecurityContext = SecurityContextProvider.DefaultProvider.CreateSecurityContext(appFile);
				appEvent.Name = "System Event Logger";
				BasicConfigurator.Configure(appEvent);
			}
		}

		public static ILog GetLogger(string name)
		{
			// A null logFilename marks logging as not yet set up, so the first GetLogger call
			// configures it lazily.
			if (logFilename == null)
			{
				Initialize();
			}
			return LogManager.GetLogger(name);
		}

        public static ILog GetLogger(Type type)
        {
            if (logFilename == null)
            {
                Initialize();
            }
            return LogManager.GetLogger(type);
        }
        

		public static string LogFilename
		{
			get 
			{
				return logFilename;
			}
		}
	}
}
