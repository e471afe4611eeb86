/*
 * Implicit members count on: msoFalse is 0, msoTriStateMixed is -2.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
	public enum MsoTriState
	{
		msoTrue = -1,
		msoFalse,
		msoCTrue = 1,
		msoTriStateToggle = -3,
		msoTriStateMixed
	}
}
