/*
 * A paper source over one paper. It returns that paper when the SID matches under
 * Identifier.EqualSID, and null otherwise, including when it was constructed with null.
 */
using System;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper
{
	/// <summary>
	/// 单份试卷的试卷源：标识相同时给出该试卷，否则为 null
	/// </summary>
	public class ObjectTRPaperSource : ITRPaperSource
	{
		private TRPaper _trPaper;

		public ObjectTRPaperSource(TRPaper trPaper)
		{
			this._trPaper = trPaper;
		}

		public TRPaper GetTRPaperBySID(String trPaperSID)
		{
			return (this._trPaper != null && Identifier.EqualSID(this._trPaper.SID, trPaperSID)) ? this._trPaper : null;
		}
	}
}
