/*
 * Caches external material stat info in two dictionary levels, paper SID to interaction SID to a
 * list. AddEMSI creates missing levels on demand and appends. EnumEMSIs returns the stored list,
 * or a new empty list when either key is absent.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.External.Material
{
    public class TRExternalMeterialStatInfoCacheServiceImp : ITRExternalMeterialStatInfoCacheService
    {
        /// <summary>
        /// The field is public, so code can read or change the cache without going through AddEMSI.
        /// </summary>
        public Dictionary<
            string,     //paper_sid==>
                Dictionary<
                    string, //interaction_sid==>
                        List<TRExternalMeterialStatInfo>    //external_meterial_stat_infos  
                >
        > paper_interaction_emsis_coll; 

        public TRExternalMeterialStatInfoCacheServiceImp()
        {
            paper_interaction_emsis_coll = new Dictionary<string,Dictionary<string, List<TRExternalMeterialStatInfo>>>();
        }

        public void AddEMSI(string paper,string interaction,TRExternalMeterialStatInfo emsi)
        {
            // Keys use the default case-sensitive string comparer; a null paper or interaction
            // throws ArgumentNullException.
            if (!paper_interaction_emsis_coll.ContainsKey(paper))
            {
                paper_interaction_emsis_coll.Add(paper, new Dictionary<string, List<TRExternalMeterialStatInfo>>());
            }
            if (!paper_interaction_emsis_coll[paper].ContainsKey(interaction))
            {
                paper_interaction_emsis_coll[paper].Add(interaction, new List<TRExternalMeterialStatInfo>());
            }
            // Duplicates are kept and appended in call order; adding the same emsi twice for one
            // pair stores it twice.
            paper_interaction_emsis_coll[paper][interaction].Add(emsi);
        }

        public IEnumerable<TRExternalMeterialStatInfo> EnumEMSIs(string paper,string interaction)
        {
            if (!paper_interaction_emsis_coll.ContainsKey(paper))
            {
                // A miss returns a new list and stores nothing, so later adds do not show up in
                // it.
                return new List<TRExternalMeterialStatInfo>();
            }
            else
            {
                if (!paper_interaction_emsis_coll[paper].ContainsKey(interaction))
                {
                    return new List<TRExternalMeterialStatInfo>();
                }
                else
                {
                    // Returns the live list rather than a copy; later AddEMSI calls for the same
                    // pair appear in it.
                    return paper_interaction_emsis_coll[paper][interaction];
                }
            }

        }
    }
}
