/*
 * Reads text and PNG images packed into the TALVEVEX.WELSAVIO.CBT.Resource assembly by building a
 * full manifest resource name and passing it, with that assembly name, to EmbeddedResourceHelper.
 * Two lookups use constant names, three insert an assessment code into a name pattern, and
 * GetString takes any path below the assembly's root namespace; no state is kept between calls.
 */
using System.Drawing;
using TelleRio.Support.Functions;

namespace TALVEVEX.WELSAVIO.CBT.Resource {
    public static class WELSAVIOEmbeddedResource {
        public static string GetBizAssessmentAttrValProfile()
        {
            return EmbeddedResourceHelper.GetStringEmbeddedResource("TALVEVEX.WELSAVIO.CBT.Resource", @"TALVEVEX.WELSAVIO.CBT.Resource.Setting.Biz.AttrVal.ASMT_ATTRVAL_PROF_WELSAVIO.xml");
        }

        /// <summary>
        /// The code is inserted into the file name, so code "X1" looks up INST_WELSAVIO_X1.txt;
        /// each assessment needs its own packed file.
        /// </summary>
        public static string GetBizAssessmentInstruction(string bizAssessmentCode) {
            return EmbeddedResourceHelper.GetStringEmbeddedResource("TALVEVEX.WELSAVIO.CBT.Resource", string.Format("TALVEVEX.WELSAVIO.CBT.Resource.Setting.Biz.Instruction.INST_WELSAVIO_{0}.txt", bizAssessmentCode));
        }

        /// <summary>
        /// Same code substitution as the instruction lookup, but it reads REQU_WELSAVIO_{code}.txt
        /// from the Requirement folder.
        /// </summary>
        public static string GetBizAssessmentRequirement(string bizAssessmentCode) {
            return EmbeddedResourceHelper.GetStringEmbeddedResource("TALVEVEX.WELSAVIO.CBT.Resource", string.Format("TALVEVEX.WELSAVIO.CBT.Resource.Setting.Biz.Requirement.REQU_WELSAVIO_{0}.txt", bizAssessmentCode));
        }

        public static string GetBizMetadataContent()
        {
            return EmbeddedResourceHelper.GetStringEmbeddedResource("TALVEVEX.WELSAVIO.CBT.Resource", @"TALVEVEX.WELSAVIO.CBT.Resource.Setting.Biz.BizMetadata.xml");
        }

        /// <summary>
        /// Code "X1" maps to IR_WELSAVIO_X1.png in the IR folder and is read through the image
        /// helper, not the string one.
        /// </summary>
        public static Image GetBizAssessmentIR(string bizAssessmentCode)
        {
            return EmbeddedResourceHelper.GetImageEmbeddedResource("TALVEVEX.WELSAVIO.CBT.Resource", string.Format("TALVEVEX.WELSAVIO.CBT.Resource.Setting.Biz.IR.IR_WELSAVIO_{0}.png", bizAssessmentCode));
        }
        /// <summary>
        /// Passing "Setting.Biz.BizMetadata.xml" builds the same name that GetBizMetadataContent
        /// reads.
        /// </summary>
        public static string GetString(string relResPath)
        {
            return EmbeddedResourceHelper.GetStringEmbeddedResource("TALVEVEX.WELSAVIO.CBT.Resource", string.Format("TALVEVEX.WELSAVIO.CBT.Resource.{0}", relResPath));
        }
    }
}
