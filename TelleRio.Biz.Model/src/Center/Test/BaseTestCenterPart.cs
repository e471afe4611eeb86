/*
 * Abstract accessor set: subclasses supply a SID, a name, test subject stages, rooms, and
 * references to a BaseTestCenter and a BaseExamCenterPart; the base holds no state.
 */
using System.Collections.Generic;

using TelleRio.Biz.Model.Center.Exam;
using TelleRio.Biz.Model.Subject.Test;

namespace TelleRio.Biz.Model.Center.Test
{
    public abstract class BaseTestCenterPart
    {
        public abstract string GetSID();

        public abstract string GetName();

        public abstract List<BaseTestSubjectStage> GetTestSubjectStages();

        public abstract List<BaseTestRoom> GetRooms();

        public abstract BaseTestCenter GetCenterRef();

        public abstract BaseExamCenterPart GetCenterPartRef();
    }
}
