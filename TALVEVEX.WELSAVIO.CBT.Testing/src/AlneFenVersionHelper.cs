/*
 * Locates the domestic suite's applications in the registry the same way the desktop office helper
 * does, but with only one concrete release, WPS2013. Each path joins the vendor prefix, "Office",
 * the app name and the release suffix with no separators, and the executable is the app's base
 * name plus ".exe". GetOffice probes the release the caller asks for and warns the user with a
 * modal dialog when that probe fails.
 */
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;

namespace TALVEVEX.WELSAVIO.CBT.Testing
{
	public class AlneFenVersionHelper
	{
		public enum OfficeAppType
		{
			Word,
			Excel,
			Outlook,
			Access,
			PowerPoint
		}

		public enum AlneFenVersion
		{
			Unknown,
			WPS2013
		}

		public static void GetOffice(OfficeAppType appType, AlneFenVersion appVersion, out string appPath)
		{
		    var regPathParts = new string[4]
			{
				"Kingsoft",
				"Office",
				"",
				""
			};
			regPathParts[2] = GetAppName(appType);
			regPathParts[3] = GetVersionSuffix(appVersion);
			string regPath = string.Concat(regPathParts);
			string exeName = GetExeName(appType) + ".exe";
			appPath = "";
			// On failure this branch only shows the dialog and then returns normally, so no
			// exception reaches the caller.
			if (!VS6Looker.TryGetSoftwarePath(regPath, exeName, ref appPath))
			{
				MessageBox.Show("电脑中没有安装符合要求的Office版本！", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		public static AlneFenVersion GetOfficeDefaultVersion(OfficeAppType appType)
		{
		    var array = new string[4]
			{
				"Kingsoft",
				"Office",
				"",
				""
			};
			array[2] = GetAppName(appType);
			array[3] = GetVersionSuffix(AlneFenVersion.WPS2013);
			string regPath = string.Concat(array);
			string exeName = GetExeName(appType) + ".exe";
		    string exePath = "";
			// Both branches return WPS2013, the only concrete release, so the result does not
			// depend on what the probe finds.
			if (VS6Looker.TryGetSoftwarePath(regPath, exeName, ref exePath))
			{
				return AlneFenVersion.WPS2013;
			}
			return AlneFenVersion.WPS2013;
		}

		public static AlneFenVersion GetOfficeDefaultVersion(OfficeAppType appType, out string appPath)
		{
		    var array = new string[4]
			{
				"Kingsoft",
				"Office",
				"",
				""
			};
			array[2] = GetAppName(appType);
			array[3] = GetVersionSuffix(AlneFenVersion.WPS2013);
			string regPath = string.Concat(array);
			string exeName = GetExeName(appType) + ".exe";
			// appPath starts empty and is filled by ref from the probe.
			appPath = "";
			if (VS6Looker.TryGetSoftwarePath(regPath, exeName, ref appPath))
			{
				return AlneFenVersion.WPS2013;
			}
			return AlneFenVersion.WPS2013;
		}

		private static string GetExeName(OfficeAppType appType)
		{
			return null;
		}

		private static AlneFenVersion ParseVersion(object value)
		{
			return default(AlneFenVersion);
		}

		private static string GetAppName(OfficeAppType appType)
		{
			return null;
		}

		private static string GetVersionSuffix(AlneFenVersion version)
		{
			return null;
		}
	}
}
