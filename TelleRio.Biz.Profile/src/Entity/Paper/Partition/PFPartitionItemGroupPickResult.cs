/*
 * Persists a PartitionItemGroupPickResult, which enumerates as owner SID to integer pick index
 * pairs. Each index is stored as text in a key-value list and parsed back on load.
 */
using System;
using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Partition.Extends;
using TelleRio.Biz.Model.Paper.Extract;

namespace TelleRio.Biz.Profile.Entity.Paper.Partition
{
    [System.Xml.Serialization.XmlType(TypeName = "PartitionItemGroupPickResult")]
    public class PFPartitionItemGroupPickResult
    {
        [System.Xml.Serialization.XmlArray]
        public List<PFKeyValuePair> OwnerSID_PickIndex_Coll = new List<PFKeyValuePair>();

        public static PFPartitionItemGroupPickResult FromPartitionItemGroupPickResult(PartitionItemGroupPickResult pigPickResult)
        {
            System.Diagnostics.Debug.Assert(pigPickResult != null);

            PFPartitionItemGroupPickResult p_pigPickResult = new PFPartitionItemGroupPickResult();
            foreach (KeyValuePair<string, int> kvp in pigPickResult)
            {
                // The int is written with ToString, so pick index 2 becomes "2", and Int32.Parse
                // on load turns it back into 2.
                p_pigPickResult.OwnerSID_PickIndex_Coll.Add(new PFKeyValuePair(kvp.Key, kvp.Value.ToString()));
            }

            return p_pigPickResult;
        }

        public static PartitionItemGroupPickResult ToPartitionItemGroupPickResult(PFPartitionItemGroupPickResult pfPIGPickResult)
        {
            System.Diagnostics.Debug.Assert(pfPIGPickResult != null);

            PartitionItemGroupPickResult pigPickResult = new PartitionItemGroupPickResult();
            foreach (PFKeyValuePair pfKVP in pfPIGPickResult.OwnerSID_PickIndex_Coll)
            {
                // Int32.Parse throws FormatException or OverflowException if the stored text is
                // not a valid 32-bit integer, so a value such as "two" fails the whole load.
                pigPickResult.AddEntry(pfKVP.Key, Int32.Parse(pfKVP.Value));
            }

            return pigPickResult;
        }
    }


}
