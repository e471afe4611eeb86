/*
 * Declares selection from one ITRPaperCollection into another, reporting text messages through the
 * MessageNotifing event.
 */
using System;

using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Paper
{
	public interface ITRAssessmentPaperSelectService
	{
		event EventHandler<ObjectEventArgs<string>> MessageNotifing;
		
        ITRPaperCollection SelectTRPapers(ITRPaperCollection papers);
	}
}
