/*
 * Lists the column names of the WELSAVIO_SJCJK table as constants. GetFields wraps them as
 * DataField objects in a fixed order, in the same form the BMK DAO passes to its import routines.
 * Each call builds a new array. A new column needs both a constant and an entry in GetFields, and
 * reordering the array changes the field order that callers receive.
 */
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Collections.Generic;


namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Struct
{
    public class TABLE_WELSAVIO_SJCJK
    {
        public const string FIELD_NAME_ZKZH = "ZKZH";
        public const string FIELD_NAME_XM = "XM";
        public const string FIELD_NAME_SFZH = "SFZH";
        public const string FIELD_NAME_SJKCH = "SJKCH";
        public const string FIELD_NAME_SJPC = "SJPC";
        public const string FIELD_NAME_STATE = "STATE";
        public const string FIELD_NAME_TOPICNO = "TOPICNO";
        public const string FIELD_NAME_CJ4 = "CJ4";
        public const string FIELD_NAME_XF = "XF";
        public const string FIELD_NAME_DLCS = "DLCS";
        public const string FIELD_NAME_JSSJ = "JSSJ";


        public static IEnumerable<DataField> GetFields() {
            return new DataField[]
            {
                new DataField(FIELD_NAME_ZKZH),
                new DataField(FIELD_NAME_XM),
                new DataField(FIELD_NAME_SFZH),
                new DataField(FIELD_NAME_SJKCH),
                new DataField(FIELD_NAME_SJPC),
                new DataField(FIELD_NAME_STATE),
                new DataField(FIELD_NAME_TOPICNO),
                new DataField(FIELD_NAME_CJ4),
                new DataField(FIELD_NAME_XF),
                new DataField(FIELD_NAME_DLCS),
                new DataField(FIELD_NAME_JSSJ)
            };
        }    
    }
}
