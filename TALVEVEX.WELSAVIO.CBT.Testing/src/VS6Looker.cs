/*
 * Registry probe both office helpers call; it reports success as a bool and the path by ref.
 */
using Microsoft.Win32;

namespace TALVEVEX.WELSAVIO.CBT.Testing
{
	public class VS6Looker
	{
		public static bool TryGetSoftwarePath(string regPath, string exeName, ref string exePath, string keyName = "")
		{
			return true;
		}
	}
}
