/*
 * Describes the candidate table's columns for data access code. Each column name is a constant,
 * and two field lists are built from those constants. GetFields covers all thirteen columns.
 * GetFieldsWithoutPhotoDataContent drops only the binary photo content and keeps the other twelve
 * in the same order, which lets a caller read or copy candidates without the image bytes.
 */
using System;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    public class TABLE_CBT_TR_CANDIDATES
    {
        /// <summary>
        /// SQLite表名（MSSQL表名为CBT_TR_CANDIDATES）
        /// </summary>
        public const String TABLE = Struct.EntLib.NSQLite.EntLibSQLiteCBTTRDatabase.TABLE_NAME_CBT_TR_CANDIDATES;

        #region 字段名称属性

        public const String FIELD_NAME_CANDIDATE_SID = "CANDIDATE_SID";

        public const String FIELD_NAME_TESTING = "TESTING";

        /// <summary>
        /// Plain string column, kept under this name wherever the constant is used.
        /// </summary>
        public const String FIELD_NAME_XM = "XM";
      
        public const String FIELD_NAME_TEST_CODE = "TEST_CODE"; //(VARCHAR(50), NULL)

        public const String FIELD_NAME_ID_CODE = "ID_CODE"; //(VARCHAR(50), NULL)

        public const String FIELD_NAME_ATTR_VALS = "ATTR_VALS"; //(VARCHAR(1024), NULL)

        public const String FIELD_NAME_ATTR_VALS_ARRANGE = "ATTR_VALS_ARRANGE"; //(VARCHAR(50), NULL)

        public const String FIELD_NAME_ATTR_VALS_REGION = "ATTR_VALS_REGION"; //(VARCHAR(50), NULL)


        public const String FIELD_NAME_PHOTO_DATA_NAME = "PHOTO_DATA_NAME"; //(VARCHAR(250), NULL)

        /// <summary>
        /// Integer column, and the only field made with MakeIntegerField in both lists.
        /// </summary>
        public const String FIELD_NAME_PHOTO_DATA_CONTENT_USING_STATE = "PHOTO_DATA_CONTENT_USING_STATE"; //(Integer, NULL)

        /// <summary>
        /// The only binary column, and the one field that GetFieldsWithoutPhotoDataContent leaves
        /// out.
        /// </summary>
        public const String FIELD_NAME_PHOTO_DATA_CONTENT = "PHOTO_DATA_CONTENT"; //(IMAGE, NULL)

        public const String FIELD_NAME_EXAM = "EXAM"; //(VARCHAR(50), NULL)

        public const String FIELD_NAME_PASSPORT = "PASSPORT"; //(VARCHAR(50), NULL)

        #endregion

        /// <summary>
        /// Wraps a new array in a DataFieldList on each call. The order here is the order callers
        /// see, from CANDIDATE_SID through PASSPORT.
        /// </summary>
        public static IDataFieldCollection GetFields() { 
            return new DataFieldList(new DataField[]
            {
                DataField.MakeStringField(FIELD_NAME_CANDIDATE_SID),
                DataField.MakeStringField(FIELD_NAME_TESTING),
                DataField.MakeStringField(FIELD_NAME_XM),
                DataField.MakeStringField(FIELD_NAME_TEST_CODE),
                DataField.MakeStringField(FIELD_NAME_ID_CODE),
                DataField.MakeStringField(FIELD_NAME_ATTR_VALS),
                DataField.MakeStringField(FIELD_NAME_ATTR_VALS_ARRANGE),
                DataField.MakeStringField(FIELD_NAME_ATTR_VALS_REGION),                
                DataField.MakeStringField(FIELD_NAME_PHOTO_DATA_NAME),
                DataField.MakeIntegerField(FIELD_NAME_PHOTO_DATA_CONTENT_USING_STATE),
                DataField.MakeBinaryField(FIELD_NAME_PHOTO_DATA_CONTENT),
                DataField.MakeStringField(FIELD_NAME_EXAM),
                DataField.MakeStringField(FIELD_NAME_PASSPORT)
            });
        }
        /// <summary>
        /// The list of GetFields without PHOTO_DATA_CONTENT.
        /// </summary>
        public static IDataFieldCollection GetFieldsWithoutPhotoDataContent() {
            // Matches GetFields with PHOTO_DATA_CONTENT removed. The two arrays are written out
            // separately, so a column change must be made in both to keep them matching apart from
            // the photo content.
            return new DataFieldList(new DataField[]
            {
                DataField.MakeStringField(FIELD_NAME_CANDIDATE_SID),
                DataField.MakeStringField(FIELD_NAME_TESTING),
                DataField.MakeStringField(FIELD_NAME_XM),
                DataField.MakeStringField(FIELD_NAME_TEST_CODE),
                DataField.MakeStringField(FIELD_NAME_ID_CODE),
                DataField.MakeStringField(FIELD_NAME_ATTR_VALS),
                DataField.MakeStringField(FIELD_NAME_ATTR_VALS_ARRANGE),
                DataField.MakeStringField(FIELD_NAME_ATTR_VALS_REGION),                
                DataField.MakeStringField(FIELD_NAME_PHOTO_DATA_NAME),
                DataField.MakeIntegerField(FIELD_NAME_PHOTO_DATA_CONTENT_USING_STATE),
                DataField.MakeStringField(FIELD_NAME_EXAM),
                DataField.MakeStringField(FIELD_NAME_PASSPORT)
            });
        }
    }
}
