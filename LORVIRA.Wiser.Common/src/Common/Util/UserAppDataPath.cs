/*
 * Keeps a settable data folder path and its parent folder; until FullPath is set, both properties
 * return the application folder.
 */
using System;
using System.IO;

namespace LORVIRA.Wiser.Common.Util
{
	public class UserAppDataPath
	{
		private static string m_fullPath;
		private static string m_rootPath;

		public static string FullPath
		{
			get
			{
				if(m_fullPath == null)
				{
					return ApplicationPath.FullAppPath;
				}
				return m_fullPath;
			}
			set 
			{
				m_fullPath = value;
				//  Exclude the client name and 'files' folder
				int index = m_fullPath.LastIndexOf(Path.DirectorySeparatorChar);
				// Example: "C:\data\client\files" gives "C:\data\client"; a value with no
				// separator makes index -1, and Substring throws.
				m_rootPath = m_fullPath.Substring(0, index);
			}
		}

		public static string RootPath
		{
			get 
			{
				if(m_rootPath == null)
				{
					return ApplicationPath.FullAppPath;
				}
				return m_rootPath;

			}
		}
	}
}
