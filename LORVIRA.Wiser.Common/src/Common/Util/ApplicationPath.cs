using System;
using System.IO;
using System.Reflection;

namespace LORVIRA.Wiser.Common.Util
{
	/// <summary>
	/// Contains routines to return the locations of intermediate Wiser application paths.
	/// </summary>
	public class ApplicationPath
	{
		private const string URI_PREFIX = @"file:\";
		private const char ALT_DIR_SEP = '/';

		private static string m_fullAppPath;

		/// <summary>
		/// <c>FullAppPath</c> property gets the full path to the Wiser bin.
		/// </summary>
		public static string FullAppPath
		{
			get
			{
				// The path is computed once and cached; later calls return the same string.
				if (m_fullAppPath == null)
				{
					m_fullAppPath = Assembly.GetExecutingAssembly().GetName().CodeBase;
					//  LocalPath drops the URI prefix; remove the executable file name leaving the executable path.
					m_fullAppPath = Path.GetDirectoryName(new Uri(m_fullAppPath).LocalPath);
					//  remove the URI prefix leaving the aboslute path.
					m_fullAppPath = m_fullAppPath.Replace(URI_PREFIX, string.Empty);
				}
				return m_fullAppPath;
			}
		}

		/// <summary>
		/// <c>AppendFileName</c> method returns the relative file appended to the characters
		/// for the full path to the WISER exe path.
		/// </summary>
		/// <param name="relFilePath"></param>
		/// <returns></returns>
		public static string AppendFileName(string relFilePath)
		{
			// Forward slashes are turned into the platform separator, so "logs/x.xml" resolves
			// under the bin folder. A rooted relFilePath makes Combine ignore FullAppPath.
			return Path.Combine(FullAppPath, relFilePath.Replace(ALT_DIR_SEP, Path.DirectorySeparatorChar));
		}
	}
}
