/*
 * Declares the COM paragraph-format interface: alignment is read-write via dispatch ID 2003, and
 * the bullet format object is read-only via 2004.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
	[Guid("91493496-5A91-11CF-8700-00AA0060263B")]
	[ComImport]
	public partial interface ParagraphFormat
	{
		PpParagraphAlignment Alignment
		{
			[DispId(2003)]
			get;
			[DispId(2003)]
			[param: In]
			set;
		}

		BulletFormat Bullet
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2004)]
			get;
		}
	}
}
