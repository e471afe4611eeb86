/*
 * Defines the abstract interop message shape. Subclasses must supply GetContent, and GetCaption
 * returns an empty string unless a subclass overrides it.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.InteropMessage
{
    public abstract class TRInteropMessageBase
    {
        #region Abstract methods

        public abstract string GetContent();

        #endregion


        #region Constructor(s)

        public TRInteropMessageBase()
        { }

        #endregion


        #region Virtual methods

        public virtual string GetCaption()
        {
            return string.Empty;
        }

        #endregion
    }
}
