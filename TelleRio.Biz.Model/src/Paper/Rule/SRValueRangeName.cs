/*
 * Each instance holds one value-range kind from the Names enum. A shared map, built on first use,
 * links each mapped kind to a single instance, so repeated lookups return the same object.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.Rule
{
    public class SRValueRangeName
    {
        public enum Names
        {

            /// <summary>
            /// The Description attributes carry the display text of each kind.
            /// </summary>
            [System.ComponentModel.Description("数字")]
            Number = 1,

            [System.ComponentModel.Description("时间")]
            DateTime = 2,

            [System.ComponentModel.Description("文本")]
            Text = 3,
            [System.ComponentModel.Description("多项细目表")]
            DXXMB = 6,

            [System.ComponentModel.Description("未知")]
            UnKnown = 99
        }
        private SRValueRangeName.Names name;
        public SRValueRangeName.Names Name
        {
            get { return name; }
            set { name = value; }
        }
        private static Dictionary<SRValueRangeName.Names, SRValueRangeName> valueRangeNames;
        private static readonly object mapLock = new object();
        private static Dictionary<SRValueRangeName.Names, SRValueRangeName> GetMap()
        {
            // The check and the fill run under a lock, so only one thread builds the map.
            lock (mapLock)
            if (valueRangeNames == null)
            {
                valueRangeNames = new Dictionary<SRValueRangeName.Names, SRValueRangeName>();

                // Only four kinds are mapped. UnKnown is left out, so GetSRValueRangeName(UnKnown)
                // returns null.
                valueRangeNames.Add(SRValueRangeName.Names.Number, new SRValueRangeName(SRValueRangeName.Names.Number));
                valueRangeNames.Add(SRValueRangeName.Names.DateTime, new SRValueRangeName(SRValueRangeName.Names.DateTime));
                valueRangeNames.Add(SRValueRangeName.Names.Text, new SRValueRangeName(SRValueRangeName.Names.Text));
                valueRangeNames.Add(SRValueRangeName.Names.DXXMB, new SRValueRangeName(SRValueRangeName.Names.DXXMB));
            }
            return valueRangeNames;
        }
        public static SRValueRangeName GetSRValueRangeName(SRValueRangeName.Names name)
        {
            // GetMap is called twice. The map is filled only once and never changed afterwards, so
            // both calls see the same contents.
            if (GetMap().ContainsKey(name))
            {
                return GetMap()[name];
            }
            return null;
        }
        /// <summary>
        /// Instances created directly are separate objects from the shared ones held in the map.
        /// </summary>
        public SRValueRangeName(SRValueRangeName.Names name)
        {
            this.Name = name;
        }
    }
}
