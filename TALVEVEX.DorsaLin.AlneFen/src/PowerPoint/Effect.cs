/*
 * Declares the COM interface for an animation effect, letting callers get or set its target shape,
 * effect type and exit flag and read its display name, with each accessor bound by dispatch ID.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
	[Guid("914934DF-5A91-11CF-8700-00AA0060263B")]
	[ComImport]
	public partial interface Effect
	{
		Shape Shape
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2003)]
			get;
			[DispId(2003)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		MsoAnimEffect EffectType
		{
			[DispId(2010)]
			get;
			[DispId(2010)]
			[param: In]
			set;
		}

		string DisplayName
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(2015)]
			get;
		}

		MsoTriState Exit
		{
			[DispId(2016)]
			get;
			[DispId(2016)]
			[param: In]
			set;
		}
	}
}
