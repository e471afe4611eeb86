/*
 * Declares the COM link-format interface, whose source full name is read and written as a BSTR
 * through dispatch ID 2003.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
	[Guid("91493489-5A91-11CF-8700-00AA0060263B")]
	[ComImport]
	public partial interface LinkFormat
	{
		string SourceFullName
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(2003)]
			get;
			[DispId(2003)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
}
