/*
 * Declares the COM placeholder-format interface, reporting the shape type a placeholder holds
 * through dispatch ID 2005.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
	[ComImport]
	[Guid("91493477-5A91-11CF-8700-00AA0060263B")]
	public partial interface PlaceholderFormat
	{
		MsoShapeType ContainedType
		{
			[DispId(2005)]
			get;
		}
	}
}
