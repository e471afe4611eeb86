/*
 * Declares a lookup that returns the PageResponseEntry for an interaction SID.
 */
using System;

using TelleRio.Biz.Model.Paper.Response;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Response
{
	public interface ITRPageResponseSource
	{
		PageResponseEntry GetPageResponseEntryByInteractionSID(String interactionSID);
	}
}
