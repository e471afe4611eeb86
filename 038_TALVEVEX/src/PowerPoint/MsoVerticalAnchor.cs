using System.Runtime.InteropServices;

namespace PowerPoint
{
	/// <summary>
	/// Only Mixed is negative (-2). The anchors continue implicitly from Top = 1: TopBaseline 2,
	/// Middle 3, Bottom 4, BottomBaseLine 5.
	/// </summary>
	[TypeIdentifier("44720440-94bf-4940-926d-4f38fecf2a48", "PowerPoint.MsoVerticalAnchor")]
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
