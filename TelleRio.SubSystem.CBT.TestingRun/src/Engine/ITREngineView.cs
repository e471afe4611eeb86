/*
 * Declares a view that supplies a PageResponse for the testing page on request.
 */
using TelleRio.Biz.Model.Paper.Response;

namespace TelleRio.SubSystem.CBT.TestingRun.Engine
{
	public interface ITREngineView
	{
		PageResponse GetTestingPageResponse();
	}
}
