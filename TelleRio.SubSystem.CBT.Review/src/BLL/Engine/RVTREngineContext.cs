/*
 * Holds what one review session of the answering engine needs: the current page context, the four
 * engine interfaces passed in at construction, and the SID of the section the engine was entered
 * from. The GetValid accessors return each piece after a null assertion that runs only in debug
 * builds, so release builds hand back null instead of failing there. Assessment and paper contexts
 * are not stored on the instance. Their clear and get methods act on the static Running members of
 * TRAssessmentContext and TRPaperContext, so every context instance sees and resets the same
 * objects.
 */
using System;
using System.Diagnostics;

using TelleRio.SubSystem.CBT.TestingRun.Engine;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Engine.Event;

namespace TelleRio.SubSystem.CBT.Review.BLL.Engine
{
    // 当前用户的答题运行时上下文
    public class RVTREngineContext
    {
        // 试卷当前页面的运行时上下文
        public TRPageContext PageContext;

        // 答题引擎的访问接口
        public ITREngineDataAccess EngineDataAccess;

        // 答题引擎的消息交互接口
        public ITREngineMessageInteract EngineMessageInteract;

        // 答题引擎的视图接口
        public ITREngineView EngineView;

        // 答题引擎的上下文事件接口
        public ITREngineEventListener EngineEventListener;

        // 当前RVTREngine入口的活动SID
        public string StartBizSectionSID;

        /// <summary>
        /// Leaves every field null, including PageContext, so GetValidPageContext only passes its
        /// assertion after PageContext has been assigned.
        /// </summary>
        public RVTREngineContext()
        {
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one starts with a fresh empty page context.
        /// The listener may be null, which ExistsEngineEventListener lets callers test.
        /// </summary>
        public RVTREngineContext(ITREngineDataAccess engineDataAccess,
            ITREngineMessageInteract engineMessageInteract,
            ITREngineView engineView,
            ITREngineEventListener engineEventListener)
        {
            this.PageContext = new TRPageContext();

            this.EngineDataAccess = engineDataAccess;
            this.EngineMessageInteract = engineMessageInteract;
            this.EngineView = engineView;
            this.EngineEventListener = engineEventListener;
        }

        /// <summary>
        /// A null, empty or whitespace-only SID all count as absent.
        /// </summary>
        public bool ExistsStartBizSectionSID()
        {
            return !String.IsNullOrWhiteSpace(StartBizSectionSID);
        }

        #region 线程上下文

        /// <summary>
        /// Clears static state rather than a field of this instance, so it affects any other code
        /// that reads TRAssessmentContext.Running.
        /// </summary>
        public void ClearAssessmentContext()
        {
            TRAssessmentContext.Running = null;
        }

        /// <summary>
        /// Debug.Assert runs only in debug builds; in a release build a missing context comes back
        /// to the caller as null.
        /// </summary>
        public TRAssessmentContext GetValidAssessmentContext()
        {
            Debug.Assert(TRAssessmentContext.Running != null);
            return TRAssessmentContext.Running;
        }

        public void ClearPaperContext()
        {
            TRPaperContext.Running = null;
        }

        public TRPaperContext GetValidPaperContext()
        {
            Debug.Assert(TRPaperContext.Running != null);

            return TRPaperContext.Running;
        }

        #endregion

        #region 运行时上下文

        /// <summary>
        /// After this call, GetValidPageContext asserts in debug builds and returns null in release
        /// builds until a new page context is assigned.
        /// </summary>
        public void ClearPageContext()
        {
            this.PageContext = null;
        }

        public TRPageContext GetValidPageContext()
        {
            Debug.Assert(PageContext != null);
            return PageContext;
        }

        #endregion

        #region Engine System Interface

        public ITREngineDataAccess GetValidEngineDataAccess()
        {
            Debug.Assert(EngineDataAccess != null);

            return EngineDataAccess;
        }

        public ITREngineMessageInteract GetValidEngineMessageInteract()
        {
            Debug.Assert(EngineMessageInteract != null);

            return EngineMessageInteract;
        }

        public ITREngineView GetValidEngineView()
        {
            Debug.Assert(EngineView != null);
            return EngineView;
        }

        /// <summary>
        /// The event listener is the only interface with an existence check, so callers test this
        /// before calling GetValidEngineEventListener when no listener was supplied.
        /// </summary>
        public bool ExistsEngineEventListener()
        {
            return EngineEventListener != null;
        }

        public ITREngineEventListener GetValidEngineEventListener()
        {
            Debug.Assert(EngineEventListener != null);
            return EngineEventListener;
        }
        #endregion
    }
}
