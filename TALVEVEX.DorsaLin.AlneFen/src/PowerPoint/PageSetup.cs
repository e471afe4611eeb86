/*
 * Declares the COM page-setup interface, whose slide size is read and written through dispatch ID
 * 2006.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
	[ComImport]
	[Guid("91493466-5A91-11CF-8700-00AA0060263B")]
	public partial interface PageSetup
	{
		PpSlideSizeType SlideSize
		{
			[DispId(2006)]
			get;
			[DispId(2006)]
			[param: In]
			set;
		}
	}
}
