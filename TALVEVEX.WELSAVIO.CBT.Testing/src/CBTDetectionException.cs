/*
 * Exception raised when an exam detection check fails, built through internal factory methods from
 * an inner object, a result, a numeric code, a message or source details.
 */
using System;

namespace TALVEVEX.WELSAVIO.CBT.Testing
{
	[Serializable]
	public class CBTDetectionException : Exception
	{
		internal static CBTDetectionException Wrap(object inner)
		{
			return null;
		}

		internal static CBTDetectionException FromResult(object result)
		{
			return null;
		}

		internal static CBTDetectionException FromCode(double code, object details)
		{
			return null;
		}

		internal static CBTDetectionException FromMessage(object message)
		{
			return null;
		}

		internal static CBTDetectionException FromDetails(object source, object details)
		{
			return null;
		}
	}

}
