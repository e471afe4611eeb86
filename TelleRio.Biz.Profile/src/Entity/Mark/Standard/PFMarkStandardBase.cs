/*
 * Maps mark-standard models onto XML entities and back. The runtime type is checked against
 * evaluation and file-operation standards in turn, and the matching subclass converter is called.
 * XmlInclude lets XmlSerializer handle both subclasses through this abstract base. Null or any
 * other type throws ArgumentException in either direction.
 */
using System;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Biz.Model.Mark.Standard.Extends;

namespace TelleRio.Biz.Profile.Entity.Mark.Standard
{
    [XmlType(TypeName = "MarkStandard")]
    [XmlInclude(typeof(PFEvaluationMarkStandard))]
    [XmlInclude(typeof(PFFileOperationsMarkStandard))]
    public abstract class PFMarkStandardBase
    {
        public static PFMarkStandardBase FromMarkStandard(MarkStandardBase markStandard)
        {
            // The first matching "is" check decides the branch, and null matches none of them.
            if (markStandard is EvaluationMarkStandard)
            {
                return PFEvaluationMarkStandard.FromEvaluationMarkStandard(markStandard as EvaluationMarkStandard);
            }
            if (markStandard is FileOperationsMarkStandard)
            {
                return PFFileOperationsMarkStandard.FromFileOperationsMarkStandard(markStandard as FileOperationsMarkStandard);
            }
            // 不支持的类型
            throw new ArgumentException();
        }

        public static MarkStandardBase ToMarkStandard(PFMarkStandardBase pfMarkStandard)
        {
            if (pfMarkStandard is PFEvaluationMarkStandard)
            {
                return PFEvaluationMarkStandard.ToEvaluationMarkStandard(pfMarkStandard as PFEvaluationMarkStandard);
            }
            if (pfMarkStandard is PFFileOperationsMarkStandard)
            {
                return PFFileOperationsMarkStandard.ToFileOperationsMarkStandard(pfMarkStandard as PFFileOperationsMarkStandard);
            }
            // 不支持的类型
            throw new ArgumentException();
        }
    }
}
