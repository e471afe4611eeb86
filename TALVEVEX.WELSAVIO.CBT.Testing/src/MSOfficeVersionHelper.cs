/*
 * Works out which desktop office release provides a given application by building one registry
 * path per release and asking VS6Looker.TryGetSoftwarePath about each in turn, newest first. Each
 * path is the fixed prefix pieces plus the app name and release suffix from the private lookups,
 * and the executable name is the app's base name plus ".exe". The first probe that succeeds
 * decides the release, and when none succeeds the result is Office2003. The overload with an out
 * parameter also hands back the path the successful probe reported.
 */
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;

namespace TALVEVEX.WELSAVIO.CBT.Testing
{
	public class MSOfficeVersionHelper
	{
		public enum OfficeAppType
		{
			Word,
			Excel,
			Outlook,
			Access,
			PowerPoint
		}

		/// <summary>
		/// Members run from newest to oldest after Unknown, and since Unknown is the first member
		/// it is what default(MSOfficeVersion) yields.
		/// </summary>
		public enum MSOfficeVersion
		{
			Unknown,
			Office2010,
			Office2007,
			Office2003,
			OfficeXP,
			Office2000,
			Office97,
			Office95
		}

		public static RegistryKey OpenSubKey(RegistryKey root, string path)
		{
			return null;
		}

		public static void GetOffice(OfficeAppType appType, MSOfficeVersion appVersion, ref string appPath)
		{
		}

		public static MSOfficeVersion GetOfficeDefaultVersion(OfficeAppType appType)
		{
		    string[] array = new string[4]
			{
				"Microsoft",
				"Office",
				"",
				""
			};
			array[2] = GetAppName(appType);
			array[3] = GetVersionSuffix(MSOfficeVersion.Office2010);
			// string.Concat puts no separator between the four pieces, so any path separators must
			// come from the pieces themselves.
			string regPath = string.Concat(array);
			array = new string[4]
			{
				"Microsoft",
				"Office",
				"",
				""
			};
			array[2] = GetAppName(appType);
			array[3] = GetVersionSuffix(MSOfficeVersion.Office2007);
			string regPath2 = string.Concat(array);
			array = new string[4]
			{
				"Microsoft",
				"Office",
				"",
				""
			};
			array[2] = GetAppName(appType);
			array[3] = GetVersionSuffix(MSOfficeVersion.Office2003);
			string regPath3 = string.Concat(array);
			string exeName = GetExeName(appType) + ".exe";
		    string exePath = "";
			// The order of probes matters: if both 2010 and 2007 are present, the 2010 probe
			// succeeds first and 2007 is never checked. The path written to exePath is not used
			// here.
			if (VS6Looker.TryGetSoftwarePath(regPath, exeName, ref exePath))
			{
				return MSOfficeVersion.Office2010;
			}
			if (VS6Looker.TryGetSoftwarePath(regPath2, exeName, ref exePath))
			{
				return MSOfficeVersion.Office2007;
			}
			if (VS6Looker.TryGetSoftwarePath(regPath3, exeName, ref exePath))
			{
				return MSOfficeVersion.Office2003;
			}
			return MSOfficeVersion.Office2003;
		}

		public static MSOfficeVersion GetOfficeDefaultVersion(OfficeAppType appType, out string appPath)
		{
		    string[] array = new string[4]
			{
				"Microsoft",
				"Office",
				"",
				""
			};
			array[2] = GetAppName(appType);
			array[3] = GetVersionSuffix(MSOfficeVersion.Office2010);
			string regPath = string.Concat(array);
			array = new string[4]
			{
				"Microsoft",
				"Office",
				"",
				""
			};
			array[2] = GetAppName(appType);
			array[3] = GetVersionSuffix(MSOfficeVersion.Office2007);
			string regPath2 = string.Concat(array);
			array = new string[4]
			{
				"Microsoft",
				"Office",
				"",
				""
			};
			array[2] = GetAppName(appType);
			array[3] = GetVersionSuffix(MSOfficeVersion.Office2003);
			string regPath3 = string.Concat(array);
			string exeName = GetExeName(appType) + ".exe";
			// An out parameter must be assigned before the method returns; it is then passed by
			// ref so the successful probe can fill it.
			appPath = "";
			if (VS6Looker.TryGetSoftwarePath(regPath, exeName, ref appPath))
			{
				return MSOfficeVersion.Office2010;
			}
			if (VS6Looker.TryGetSoftwarePath(regPath2, exeName, ref appPath))
			{
				return MSOfficeVersion.Office2007;
			}
			if (VS6Looker.TryGetSoftwarePath(regPath3, exeName, ref appPath))
			{
				return MSOfficeVersion.Office2003;
			}
			return MSOfficeVersion.Office2003;
		}

		private static string GetExeName(OfficeAppType appType)
		{
			return null;
		}

		private static MSOfficeVersion ParseVersion(object value)
		{
			return default(MSOfficeVersion);
		}

		private static string GetAppName(OfficeAppType appType)
		{
			return null;
		}

		private static string GetVersionSuffix(MSOfficeVersion version)
		{
			return null;
		}
	}
}
