/*
 * Holds the XML form of a file-operations mark standard and converts it to and from the model
 * FileOperationsMarkStandard. FromFileOperationsMarkStandard copies the three string identifiers
 * field by field and passes the default feedback through PFMarkFeedbackBase.
 * ToFileOperationsMarkStandard builds the model object by handing the same values to its
 * constructor, with the feedback converted back. A field copied in only one direction is lost on a
 * round trip, so any new field must be handled in both methods.
 */
using System.Xml.Serialization;
using TelleRio.Biz.Model.Mark.Standard.Extends;
using TelleRio.Biz.Profile.Entity.Mark.Feedback;
using TelleRio.Biz.Profile.Entity.Mark.Standard;
using TelleRio.Support.Functions.TransformContent;

namespace TelleRio.Biz.Profile.Entity.Mark.Standard
{
    /// <summary>
    ///内容：PFFileOperationsMarkStandard
    /// </summary>
    [XmlType(TypeName = "FileOperationsMarkStandard")]
    public class PFFileOperationsMarkStandard : PFMarkStandardBase
    {
        [XmlElement]
        public string SID;
        [XmlElement]
        public string FileName;
        [XmlElement]
        public string CapturePointSID;
        [XmlElement]
        public PFMarkFeedbackBase DefaultFeedback;

        #region 转换
        public static PFFileOperationsMarkStandard FromFileOperationsMarkStandard(FileOperationsMarkStandard fileOperationsMarkStandard)
        {
            PFFileOperationsMarkStandard pfFileOperationsMarkStandard = new PFFileOperationsMarkStandard();

            pfFileOperationsMarkStandard.SID=fileOperationsMarkStandard.SID;
            pfFileOperationsMarkStandard.FileName=fileOperationsMarkStandard.FileName;
            pfFileOperationsMarkStandard.CapturePointSID=fileOperationsMarkStandard.CapturePointSID;

            // The feedback is converted rather than assigned, because the model and the profile
            // side hold it in different types.
            pfFileOperationsMarkStandard.DefaultFeedback = PFMarkFeedbackBase.FromMarkFeedback(fileOperationsMarkStandard.DefaultFeedback);

            return pfFileOperationsMarkStandard;
        }

        /// <summary>
        /// Argument order must match the model constructor: SID, file name, capture point SID, then
        /// the converted feedback.
        /// </summary>
        public static FileOperationsMarkStandard ToFileOperationsMarkStandard(PFFileOperationsMarkStandard pfFileOperationsMarkStandard)
        {
            return new FileOperationsMarkStandard(
                pfFileOperationsMarkStandard.SID,
                pfFileOperationsMarkStandard.FileName,
                pfFileOperationsMarkStandard.CapturePointSID,
                PFMarkFeedbackBase.ToMarkFeedback(pfFileOperationsMarkStandard.DefaultFeedback)
                );
        }
        #endregion
        
        #region 构造函数
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object before it
        /// fills the fields.
        /// </summary>
        public PFFileOperationsMarkStandard()
            : base()
        {
        }
        #endregion
    }
}
