/*
 * Abstract contract for an exam subject category: subclasses supply its SID, name, stage bundles,
 * referenced subjects and subject manager, and decide whether a given stage appears in any bundle.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Subject.Exam
{
    public abstract class BaseExamSubjectCategory
    {
        public abstract string GetSID();

        public abstract string GetName();

        public abstract List<BaseExamSubjectStageBundle> GetExamSubjectStageBundles();

        public abstract bool ExistSubjectStageInBundles(
            BaseExamSubjectStage subjectStage);

        public abstract List<BaseExamSubject> GetExamSubjectRefs();

        public abstract BaseExamSubjectManager GetExamSubjectMngRef();
    }
}
