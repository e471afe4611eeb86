/*
 * Declares the COM hyperlink interface with a read-write subaddress and display text, both passed
 * as BSTR strings through dispatch IDs 2005 and 2009.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
	[ComImport]
	[Guid("91493465-5A91-11CF-8700-00AA0060263B")]
	public partial interface Hyperlink
	{
		string SubAddress
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(2005)]
			get;
			[DispId(2005)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		string TextToDisplay
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(2009)]
			get;
			[DispId(2009)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
}
