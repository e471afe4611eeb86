/*
 * Declares the COM font interface: color is read-only, while bold, size, name and Far East name
 * are read-write, each accessor bound by dispatch ID.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
	[Guid("91493495-5A91-11CF-8700-00AA0060263B")]
	[ComImport]
	public partial interface Font
	{
		ColorFormat Color
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2003)]
			get;
		}

		/// <summary>
		/// MsoTriState resolves to this namespace's own enum, because enclosing-namespace types
		/// take precedence over the imported Office.Core one.
		/// </summary>
		MsoTriState Bold
		{
			[DispId(2004)]
			get;
			[DispId(2004)]
			[param: In]
			set;
		}

		float Size
		{
			[DispId(2014)]
			get;
			[DispId(2014)]
			[param: In]
			set;
		}

		string Name
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(2015)]
			get;
			[DispId(2015)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		string NameFarEast
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(2016)]
			get;
			[DispId(2016)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
}
