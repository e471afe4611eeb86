/*
 * Declares a parameterless package deployment that reports text messages through MessageNotifing.
 */
using System;

using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing
{
	public interface ITRCandidateAssessmentPackageDeployService
	{
        event EventHandler<ObjectEventArgs<string>> MessageNotifing;
		void DeployCandidateAssessmentPackage();
	}
}
