using TelleRio.SubSystem.CBT.TestingRun.Exception;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper
{
    /// <summary>
    /// (运行异常)考卷没有找到；
    /// </summary>
    public class TRPaperNotFoundException : TRExceptionBase
    {
        /// <summary>
        /// The PaperSID is left null here; use the string overload to record which paper could not
        /// be found.
        /// </summary>
        public TRPaperNotFoundException(): base() { }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="paperSID"></param>
        public TRPaperNotFoundException( string paperSID )
            : base() 
        {
            this.PaperSID = paperSID;
        }

        /// <summary>
        /// 引发异常；
        /// </summary>
        /// <returns></returns>
        public static TRPaperNotFoundException Raise()
        {
            return new TRPaperNotFoundException();
        }

        /// <summary>
        /// 引发异常；
        /// </summary>
        /// <param name="paperSID"></param>
        /// <returns></returns>
        public static TRPaperNotFoundException Raise( string paperSID )
        {
            return new TRPaperNotFoundException( paperSID );
        }

        /// <summary>
        /// 考卷 **SID, 考卷标识；
        /// 
        /// 考卷：试卷的增强版。
        /// </summary>
        private string               _paperSID;

        /// <summary>
        /// 考卷 **SID, 考卷标识；
        /// 
        /// 考卷：试卷的增强版。
        /// </summary>
        public  string               PaperSID
        {
            get{ return _paperSID; }
            // The setter is protected, so only the constructor or a subclass can set the SID.
            protected set{ _paperSID = value; }
        }
    }
}
