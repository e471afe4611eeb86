/*
 * Per-paper extraction option listing section options in TRSEPolicyOptions, with a mode that
 * defaults to Custom.
 */
using System.Collections.Generic;

using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    public class TRPaperExtractPolicyOption
    {
        public enum EMode
        {
            /// <summary>
            /// 预定义，即指每个卷只有一个抽取规则
            /// </summary>
            Predefined = 1,

            /// <summary>
            /// 用户自定义，即指用户自定每个卷的每个大题抽不同的小题
            /// </summary>
            Custom = 2
        }

        public string PaperSID;
        /// <summary>
        /// The parameterless constructor keeps Custom; the two-argument constructor overwrites it.
        /// </summary>
        public EMode Mode = EMode.Custom;

        public List<TRSectionExtractPolicyOption> TRSEPolicyOptions = new List<TRSectionExtractPolicyOption>();

        public TRPaperExtractPolicyOption()
        {
        }

        public TRPaperExtractPolicyOption(string paperSID, EMode mode)
        {
            this.PaperSID = paperSID;
            this.Mode = mode;
        }

        public TRSectionExtractPolicyOption GetTRSEPolicyOptionBySectionSID(string sectionSID)
        {
            // Find returns the first option whose SectionSID matches per Identifier.EqualSID, or
            // null when none matches.
            return this.TRSEPolicyOptions.Find(item => Identifier.EqualSID(item.SectionSID, sectionSID));
        }
    }


    }
