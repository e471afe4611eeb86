/*
 * Declares the COM hyperlink collection, which can be enumerated from .NET and reports its count
 * through dispatch ID 11.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
	[Guid("91493464-5A91-11CF-8700-00AA0060263B")]
	[DefaultMember("Item")]
	[ComImport]
	public partial interface Hyperlinks : Collection, IEnumerable
	{
		/// <summary>
		/// Dispatch ID -4 fetches the COM enumerator, which the custom marshaler wraps as an
		/// IEnumerator so foreach works.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		new int Count
		{
			[DispId(11)]
			get;
		}
	}
}
