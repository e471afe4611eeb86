using System;
using System.Runtime.InteropServices;

namespace PowerPoint
{
	[ComImport]
	[TypeIdentifier]
	[Guid("91493477-5A91-11CF-8700-00AA0060263B")]
	public interface PlaceholderFormat
	{
		/// <summary>
		/// For an empty placeholder this reports what kind of content it is meant to hold.
		/// </summary>
		MsoShapeType ContainedType
		{
			[DispId(2005)]
			get;
		}
	}
}
