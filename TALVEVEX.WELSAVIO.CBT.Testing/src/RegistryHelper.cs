/*
 * Static registry helpers: one opens a subkey under a root key, and the others resolve a program's
 * path either from a software name or from a root key, registry path and executable name.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;

namespace TALVEVEX.WELSAVIO.CBT.Testing
{
	public class RegistryHelper
	{
		public static RegistryKey OpenSubKey(RegistryKey root, string path)
		{
			return null;
		}

		public static string TryGetSoftwarePath(string softName, bool isCombine = false)
		{
			return null;
		}

		public static string TryGetSoftwarePath(RegistryKey root, string regPath, string exeName, string keyName = "")
		{
			return null;
		}
	}
}
