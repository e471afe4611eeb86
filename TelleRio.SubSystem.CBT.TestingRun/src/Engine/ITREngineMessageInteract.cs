/*
 * Declares the dialogs the engine can raise, each of which takes either a plain string or a
 * TRInteropMessageBase. Question and retry return a Boolean answer, while information, warning and
 * error return nothing.
 */
using System;
using TelleRio.SubSystem.CBT.TestingRun.InteropMessage;

namespace TelleRio.SubSystem.CBT.TestingRun.Engine
{
	public interface ITREngineMessageInteract
	{
		Boolean ShowQuestion(String message);
		Boolean ShowQuestion(TRInteropMessageBase message);
		void ShowInformation(String message);
		void ShowInformation(TRInteropMessageBase message);
		void ShowWarning(String message);
		void ShowWarning(TRInteropMessageBase message);
		void ShowError(String message);
		void ShowError(TRInteropMessageBase message);
		Boolean ShowRetry(String message);
		Boolean ShowRetry(TRInteropMessageBase message);
	}
}
