/*
 * Describes the province table as two string columns, CODE and NAME, and hands them out as a field
 * list.
 */
using System.Collections.Generic;

using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Struct
{
    public class TABLE_WELSAVIO_CBM_MK_PROVINCES
    {
        #region fields' name

        public const string FIELD_NAME_CODE = @"CODE";
        public const string FIELD_NAME_NAME = @"NAME";

        #endregion

        #region methods about fields

        public static IEnumerable<DataField> GetFields()
        {
            // Each call builds a new array, listing CODE before NAME.
            return new DataField[]{
                DataField.MakeStringField(FIELD_NAME_CODE),
                DataField.MakeStringField(FIELD_NAME_NAME),
            };
        }

        #endregion
    }
}
