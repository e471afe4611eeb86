/*
 * Declares a COM design interface whose Name is read and written as a BSTR through dispatch ID
 * 2008.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
	[Guid("914934D7-5A91-11CF-8700-00AA0060263B")]
	[ComImport]
	public partial interface Design
	{
		string Name
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(2008)]
			get;
			[DispId(2008)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
}
