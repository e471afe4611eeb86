/*
 * Abstract contract for an exam room: identity strings plus links to its owning exam center and
 * its room, all supplied by subclasses.
 */
namespace TelleRio.Biz.Model.Center.Exam
{
    public abstract class BaseExamRoom
    {
        public abstract string GetSID();

        public abstract string GetName();

        public abstract string GetCode();

        public abstract BaseExamCenter GetCenterPartRef();

        public abstract BaseCenterRoom GetRoomRef();


    }
}
