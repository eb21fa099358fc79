/*
 * Holds the application's folder paths in static fields, set by the static constructor and again
 * by SetDataPath, together with helpers for searching and cleaning directories. The data folder is
 * the AppData folder beside the executable when it holds AppSettings.xml, and otherwise a folder
 * named AppName under the user's roaming application data. SetSubFolderInData derives the log,
 * temp-image, updates and office paths from it, each ending in a separator. SetLogPath replaces
 * only the log path, and a later SetDataPath overwrites it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace valsaVia.Utility
{
	public class UtilPath
	{
		#region Private member
		private static char SlashChar = '/';
		static private string _dataPath;
		static private string _logPath;
		static private string _tempImagePath;
		static private string _updatesPath;
		static private string _officePath;
		#endregion

		#region Constructor-Destructor
		static UtilPath()
		{
			SlashChar = '/';

			string appDataPath = Path.Combine(Application.StartupPath, Interface.Constants.Path_AppData);
			// Finding AppSettings.xml next to the program switches the whole data tree to the
			// executable's folder.
			if (File.Exists(Path.Combine(appDataPath, "AppSettings.xml")))
			{
				// we prefer to use the App-Data in application's data
				_dataPath = IncludeTrailingBackSlash(appDataPath);
			}
			else
			{
				appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				_dataPath = Path.Combine(appDataPath, Interface.Constants.AppName);
				_dataPath = IncludeTrailingBackSlash(_dataPath);
			}
			SetSubFolderInData(_dataPath);
		}
		#endregion

		#region Help function
		/// <summary>
		/// "C:\Data" becomes "C:\Data\", a path that already ends in the separator is returned as
		/// is, and an empty string becomes just the separator. A null argument throws.
		/// </summary>
		public static string IncludeTrailingBackSlash(string strPath)
		{
			int index;
			index = strPath.Length;

			if (index > 0)
			{
				if (strPath[index - 1] == Path.DirectorySeparatorChar)
				{
					return strPath;
				}
			}
			return strPath + Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// Removes at most one trailing separator, so "C:\Data\\" becomes "C:\Data\".
		/// </summary>
		public static string RemoveTrailingBackSlash(string strPath)
		{
			int index;

			index = strPath.Length;

			if (index > 0)
			{
				if (strPath[index - 1] == Path.DirectorySeparatorChar)
				{
					return strPath.Substring(0, index - 1);
				}
			}
			return strPath;
		}

		public static string IncludeTrailingSlash(string strPath)
		{
			int index = strPath.Length;
			if (index > 0)
			{
				if (strPath[index - 1] == SlashChar)
				{
					return strPath;
				}
			}
			return strPath + SlashChar;
		}
		#endregion

		#region Data-Log-Path
		/// <summary>
		/// Adds the trailing separator and re-derives every subfolder path, replacing any value set
		/// through SetLogPath.
		/// </summary>
		public static void SetDataPath(string path)
		{
			_dataPath = IncludeTrailingBackSlash(path);
			SetSubFolderInData(_dataPath);
		}

		public static void SetLogPath(string path)
		{
			// Stored exactly as given, without the trailing separator that the derived paths get.
			_logPath = path;
		}

		public static void CheckDirectory(string path)
		{
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
		}
		#endregion

		#region Search Files
		/// <summary>
		/// Searches only the top-level files. Patterns are treated as extensions compared after
		/// trimming and lowercasing, so ".JPG" matches "a.jpg" but "*.jpg" matches nothing. If
		/// every pattern is blank, no file is returned, and files with no extension never match a
		/// filter.
		/// </summary>
		public static List<string> SearchFilesInFolder(string folder, List<string> searchPatterns)
		{
			List<string> ret = new List<string>();
			if (string.IsNullOrWhiteSpace(folder) || !Directory.Exists(folder))
			{
				return ret;
			}

			// search files located by top folder
			IEnumerable<string> files = Directory.EnumerateFiles(folder);

			if (files == null)
			{
				return ret;
			}

			// files exist
			// filter the files if patterns exist
			if (searchPatterns == null || (searchPatterns.Count <= 0))
			{
				// no filter
				foreach (var file in files)
				{
					ret.Add(file);
				}
				return ret;
			}

			// serach in-place
			List<string> extensionFilters = new List<string>();
			foreach (var pattern in searchPatterns)
			{
				if (!string.IsNullOrWhiteSpace(pattern))
				{
					// extension be like ".jpg"
					extensionFilters.Add(pattern.Trim().ToLower());
				}
			}

			foreach (var file in files)
			{
				string curExt = Path.GetExtension(file);
				if (!string.IsNullOrWhiteSpace(curExt))
				{
					curExt = curExt.Trim().ToLower();
					if (extensionFilters.Contains(curExt))
					{
						ret.Add(file);
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Null patterns make the search add nothing while it still walks every subfolder, so the
		/// result is empty. A folder that does not exist throws when its files are listed.
		/// </summary>
		public static List<FileInfo> DeepSearchFilesInFolder(string folder, List<string> patterns)
		{
			DirectoryInfo dir = new DirectoryInfo(folder);

			List<FileInfo> result = new List<FileInfo>();
			DeepSearchFilesInFolder(dir, patterns, result);

			return result;
		}
		#endregion

		#region Check/Create/Remove directory
		/// <summary>
		/// Deletes the files and subfolder trees inside path but keeps path itself. The first
		/// failure stops the loop with an exception.
		/// </summary>
		public static void DelFilesInDir(string path)
		{
			DirectoryInfo dir = null;
			if (!Directory.Exists(path))
			{
				return;
			}

			dir = new DirectoryInfo(path);

			// delete all files
			FileInfo[] files = dir.GetFiles();
			if (files != null)
			{
				foreach (FileInfo fi in files)
				{
					fi.Delete();
				}
			}
			// remove all folders
			DirectoryInfo[] subDirs = dir.GetDirectories();
			if (subDirs != null)
			{
				foreach (DirectoryInfo di in subDirs)
				{
					di.Delete(true);
				}
			}
		}

		/// <summary>
		/// Compares CreationTime, not the last write time, and looks only at top-level files. With
		/// ignoreError, each failed delete is logged and the loop goes on; without it, the first
		/// failure is rethrown and the remaining files stay.
		/// </summary>
		public static void RemoveOutdatedFiles(string folder, DateTime outdatedTime, bool ignoreError = true)
		{
			// removed out of date files for the specific folder
			// the folder should be the specific one and
			// the files should NOT be sub-files
			if (string.IsNullOrEmpty(folder))
			{
				return;
			}

			if (!Directory.Exists(folder))
			{
				return;
			}

			DirectoryInfo dir = null;
			dir = new DirectoryInfo(folder);

			FileInfo[] files = dir.GetFiles();

			// avoid modify collection while enumerating, initialize new list for
			// the target files to be deleted
			List<FileInfo> delList = new List<FileInfo>();

			if (files != null)
			{
				foreach (FileInfo fi in files)
				{
					if (fi.CreationTime < outdatedTime)
					{
						delList.Add(fi);
					}
				}
			}

			foreach (FileInfo fiDel in delList)
			{
				try
				{
					// delete
					File.Delete(fiDel.FullName);
				}
				catch (Exception ex)
				{
					if (ignoreError)
					{
						LogHelper.SilentLogError(ex);
					}
					else
					{
						throw;
					}
				}
			}
		}
		#endregion

		#region Properties
		public static string DataPath
		{
			get
			{
				return _dataPath;
			}
		}

		public static string TempExportImagePath
		{
			get
			{
				return _tempImagePath;
			}
		}

		public static string LogPath
		{
			get
			{
				return _logPath;
			}
		}

		public static string UpdatesPath
		{
			get
			{
				return _updatesPath;
			}
		}

		public static string OfficePath
		{
			get
			{
				return _officePath;
			}
		}

		public static string OutlookSignaturePath
		{
			get
			{
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Signatures");
			}
		}
		#endregion

		#region Private function
		/// <summary>
		/// Plain concatenation depends on dataPath already ending in a separator, which both
		/// callers guarantee. Only the updates path uses Path.Combine.
		/// </summary>
		private static void SetSubFolderInData(string dataPath)
		{
			_logPath = dataPath + Interface.Constants.Path_Log;
			_logPath = IncludeTrailingBackSlash(_logPath);

			_tempImagePath = dataPath + Interface.Constants.Path_TempImage;
			_tempImagePath = IncludeTrailingBackSlash(_tempImagePath);

			_updatesPath = Path.Combine(dataPath, Interface.Constants.Path_Updates);
			_updatesPath = IncludeTrailingBackSlash(_updatesPath);

			_officePath = dataPath + Interface.Constants.Path_Office;
			_officePath = IncludeTrailingBackSlash(_officePath);
		}

		/// <summary>
		/// Patterns are compared with FileInfo.Extension, which includes the dot, ignoring case. A
		/// file is added once for each pattern it matches, so a pattern listed twice adds its files
		/// twice.
		/// </summary>
		private static void SearchFilesInFolder(DirectoryInfo dir, List<string> searchPatterns, List<FileInfo> resultFiles)
		{
			if (dir == null || searchPatterns == null || resultFiles == null)
			{
				return;
			}

			int i = 0;
			int count = 0;
			int j = 0;
			int patternCount = 0;

			FileInfo[] files = dir.GetFiles();
			count = (files == null) ? 0 : (files.Length);
			patternCount = (searchPatterns == null) ? 0 : (searchPatterns.Count);

			for (i = 0; i < count; ++i)
			{
				FileInfo fi = files[i];
				string ext = fi.Extension;
				if (!string.IsNullOrEmpty(ext))
				{
					for (j = 0; j < patternCount; ++j)
					{
						if (string.Compare(searchPatterns[j], ext, StringComparison.InvariantCultureIgnoreCase) == 0)
						{
							resultFiles.Add(fi);
						}
					}
				}
			}
		}

		/// <summary>
		/// Searches depth-first, so a folder's own files come before those of its subfolders.
		/// </summary>
		private static void DeepSearchFilesInFolder(DirectoryInfo dir, List<string> searchPatterns, List<FileInfo> resultFiles)
		{
			SearchFilesInFolder(dir, searchPatterns, resultFiles);

			// sub folder
			DirectoryInfo[] subdirs = dir.GetDirectories();

			int i;
			int count = (subdirs == null) ? 0 : (subdirs.Length);

			// RECURSIVE
			for (i = 0; i < count; ++i)
			{
				DeepSearchFilesInFolder(subdirs[i], searchPatterns, resultFiles);
			}
		}
		#endregion
	}
}
