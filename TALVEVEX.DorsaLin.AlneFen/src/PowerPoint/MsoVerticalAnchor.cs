/*
 * Vertical anchor values; implicit members count up from msoAnchorTop, so msoAnchorBottomBaseLine
 * is 5.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
	public enum MsoVerticalAnchor
	{
		msoVerticalAnchorMixed = -2,
		msoAnchorTop = 1,
		msoAnchorTopBaseline,
		msoAnchorMiddle,
		msoAnchorBottom,
		msoAnchorBottomBaseLine
	}
}
