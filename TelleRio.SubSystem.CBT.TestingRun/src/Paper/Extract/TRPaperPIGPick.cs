/*
 * Builds the set of section group picks for one paper, keyed by section struct SID.
 * MakeFromTRPaper first walks the extraction policy, resolving each referenced section, filtering
 * its groups and asking the provider for a pick in the policy's mode. It then gives every section
 * the policy did not cover a default pick over its full group set. The finished object is a lookup
 * from section SID to pick.
 */
using System;
using System.Collections.Generic;

using System.Diagnostics;

using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Partition;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    public class TRPaperPIGPick
    {
        private string _PaperSID;
        /// <summary>
        /// Keyed by each pick's SectionStructSID; the dictionary is created in the constructor and
        /// cannot be replaced from outside.
        /// </summary>
        private Dictionary<string, TRSectionPIGPickBase> _SectionPIGPicks;

        public static TRPaperPIGPick MakeFromTRPaper(
            TRPaper trPaper,
            TRPaperExtractPolicy trPaperExtractPolicy,
            ITRSectionPIGPickCounterProvider trSectionPIGPickCounterProvider,
            ITRSectionPIGPickProvider trSectionPIGPickProvider = null)
        {
            // These checks run only in Debug builds; in Release a null argument fails when first
            // dereferenced.
            Debug.Assert(trPaper != null);
            Debug.Assert(trPaperExtractPolicy != null);
            Debug.Assert(trSectionPIGPickCounterProvider != null);

            // A null provider falls back to the shared default in TRPaperExtractContext.
            if (trSectionPIGPickProvider == null)
            {
                trSectionPIGPickProvider = TRPaperExtractContext.GetValidDefaultSectionPIGPickProvider();
            }
            Debug.Assert(trSectionPIGPickProvider != null);

            TRPaperPIGPick newTRPaperPIGPick = new TRPaperPIGPick(trPaper.GetSID());

            ISectionStructCollection allSectionStructs = trPaper.PaperStruct.GetAllSectionStructs();

            // Policy sections are handled first so their picks are in place before the second
            // loop, which skips any SID already present.
            foreach (TRSectionExtractPolicy trSectionExtractPolicy in trPaperExtractPolicy.SectionExtractPolicys)
            {
                // The section reference is resolved against all section structs of this paper.
                SectionStruct extSectionStruct = trSectionExtractPolicy.SectionRefer.GetReferSectionStruct(allSectionStructs);
                Debug.Assert(extSectionStruct != null);

                TRSectionPIGPickCounter trSectionPIGPickCounter = trSectionPIGPickCounterProvider.GetSectionPIGPickCounter(extSectionStruct.GetSID());
                Debug.Assert(trSectionPIGPickCounter != null);

                // Only policy-driven sections are filtered; the default path below uses the whole
                // group set.
                IPartitionItemGroupCollection filtedSectionPIGs = trSectionExtractPolicy.SectionPIGFilter.FilterSectionPIGs(
                    extSectionStruct.GetPartitionItemGroupSet()
                    );
                Debug.Assert(filtedSectionPIGs != null);

                TRSectionPIGPickBase trSectionPIGPick = trSectionPIGPickProvider.GetSectionPIGPick(
                    trSectionExtractPolicy.SectionPIGPickMode,
                    trSectionPIGPickCounter,
                    filtedSectionPIGs,
                    extSectionStruct.GetSID()
                    );
                // BindingName is set only on this path; default picks are added with whatever the
                // provider gave them.
                trSectionPIGPick.BindingName = extSectionStruct.GetPIGBindingName();

                // Uses Dictionary.Add, so two policies resolving to the same section SID throw
                // ArgumentException.
                newTRPaperPIGPick.AddSectionPIGPick(trSectionPIGPick);
            }

            // Example: sections A, B and C with a policy only for B gives B its policy pick, then
            // A and C default picks, three entries in all.
            foreach (SectionStruct otherSectionStruct in allSectionStructs)
            {
                SectionStruct extSectionStruct = otherSectionStruct;
                if (newTRPaperPIGPick.ExsitsSSSID(extSectionStruct.GetSID()))
                {
                    continue;
                }

                TRSectionPIGPickCounter trSectionPIGPickCounter = trSectionPIGPickCounterProvider.GetSectionPIGPickCounter(extSectionStruct.GetSID());
                Debug.Assert(trSectionPIGPickCounter != null);

                newTRPaperPIGPick.AddSectionPIGPick(
                    trSectionPIGPickProvider.GetSectionPIGPickWithDefault(
                        trSectionPIGPickCounter, extSectionStruct.GetPartitionItemGroupSet(), extSectionStruct.GetSID()
                        )
                    );
            }
            return newTRPaperPIGPick;
        }

        public TRPaperPIGPick(string paperSID)
        {
            this.SectionPIGPicks = new Dictionary<string, TRSectionPIGPickBase>();
            this.PaperSID = paperSID;
        }

        public string PaperSID
        {
            get
            {
                return this._PaperSID;
            }
            set
            {
                this._PaperSID = value;
            }
        }

        public Dictionary<string, TRSectionPIGPickBase> SectionPIGPicks
        {
            get
            {
                return this._SectionPIGPicks;
            }
            protected set
            {
                this._SectionPIGPicks = value;
            }
        }

        /// <summary>
        /// Throws ArgumentException if a pick for the same section SID is already present.
        /// </summary>
        public void AddSectionPIGPick(TRSectionPIGPickBase sectionPIGPick)
        {
            this.SectionPIGPicks.Add(sectionPIGPick.SectionStructSID, sectionPIGPick);
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown SID; use ExsitsSSSID first when the section
        /// may be absent.
        /// </summary>
        public TRSectionPIGPickBase GetSectionPIGPickBuSSSID(string sectionStructSID)
        {
            return this.SectionPIGPicks[sectionStructSID];
        }

        public bool ExsitsSSSID(string sectionStructSID)
        {
            return this.SectionPIGPicks.ContainsKey(sectionStructSID);
        }
    }

    public class TRSectionPIGPickNullException : System.Exception
    {
        public TRSectionPIGPickNullException()
        {
        }
    }
}
