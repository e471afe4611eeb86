/*
 * Declares the COM OLE-format interface, exposing a read-only ProgID string via dispatch ID 2005.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
	[ComImport]
	[Guid("91493488-5A91-11CF-8700-00AA0060263B")]
	public partial interface OLEFormat
	{
		string ProgID
		{
			[DispId(2005)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
}
