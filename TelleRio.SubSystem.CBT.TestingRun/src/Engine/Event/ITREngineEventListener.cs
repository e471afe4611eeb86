/*
 * Declares the callbacks a listener receives as a run progresses: paper load begin and end, page
 * navigating, page load begin and end, and the ends of section, paper, assessment, testing and the
 * testing run. Each callback takes its own event-args type.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Engine.Event
{
	public interface ITREngineEventListener
	{
		void OnTestingEngineBeginLoadPaperNotify(TREngineBeginLoadPaperNotifyEventArgs args);
		void OnTestingEngineEndLoadPaperNotify(TREngineEndLoadPaperNotifyEventArgs args);
		void OnTestingEnginePageNavigatingNotify(TREnginePageNavigatingNotifyEventArgs args);
		void OnTestingEngineBeginLoadPageNotify(TREngineBeginLoadPageNotifyEventArgs args);
		void OnTestingEngineEndLoadPageNotify(TREngineEndLoadPageNotifyEventArgs args);
		void OnTestingEngineEndSectionNotify(TREngineEndSectionNotifyEventArgs args);
		void OnTestingEngineEndPaperNotify(TREngineEndPaperNotifyEventArgs args);
		void OnTestingEngineEndAssessmentNotify(TREngineEndAssessmentNotifyEventArgs args);
		void OnTestingEngineEndTestingNotify(TREngineEndTestingNotifyEventArgs args);
		void OnTestingEngineEndTestingRunNotify(TREngineEndTestingRunNotifyEventArgs args);	}
}
