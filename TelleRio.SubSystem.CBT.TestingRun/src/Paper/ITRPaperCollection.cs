/*
 * Declares an enumerable TRPaper set with count, index, SID and first access, its SIDs as an
 * IdentifierList, an emptiness check, and conversion to an IPaperCollection of base papers.
 */
using System;
using System.Collections.Generic;
using TelleRio.Biz.Model.Paper;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper
{
	public interface ITRPaperCollection : IEnumerable<TRPaper>
	{
		int GetTRPaperCount();
        TRPaper GetTRPaperByIndex(int index);
        TRPaper GetBySID(String paperSID);
		TRPaper GetFirst();
        IdentifierList GetSIDs();
		IPaperCollection ToBasePapers();
        bool IsEmpty();
	}
}
