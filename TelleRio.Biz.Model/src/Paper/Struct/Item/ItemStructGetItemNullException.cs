/*
 * Message-less exception; Raise returns a new instance and leaves throwing it to the caller.
 */
namespace TelleRio.Biz.Model.Paper.Struct.Item
{
	using TelleRio.Support.Functions;
	using System;

	public class ItemStructGetItemNullException : Exception
	{
		public ItemStructGetItemNullException() { }
		public static ItemStructGetItemNullException Raise()
		{
			return new ItemStructGetItemNullException();
		}
	}
}
