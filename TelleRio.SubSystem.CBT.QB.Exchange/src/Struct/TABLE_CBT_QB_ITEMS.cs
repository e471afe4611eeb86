/*
 * Names the columns of the CBT_QB_ITEMS table as constants and lists them with their data types.
 * That list has the same shape as the field list the attribute-value DAO passes to the base import
 * for its own table. The constants give code one place to spell each column name.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
   public class TABLE_CBT_QB_ITEMS
    {
       //题目编号
       public const string FIELD_NAME_SID = "SID";
       //所属题型
       public const string FIELD_NAME_FAMILY_CODE = "FAMILY_CODE";
       //题目编号
       public const string FIELD_NAME_CODE = "CODE";
       //题面
       public const string FIELD_NAME_BODY = "BODY";
       //纯文本题面
       public const string FIELD_NAME_PLAIN_TEXT = "PLAIN_TEXT";
       //小题数目
       public const string FIELD_NAME_SUB_COUNT = "SUB_COUNT";
       //满分
       public const string FIELD_NAME_FULL_MARKS = "FULL_MARKS";
       //属性集编号
       public const string FIELD_NAME_ATTRIBUTE_SET_SID = "ATTRIBUTE_SET_SID";
       //配置表
       public const string FIELD_NAME_TEMPLATE_CONFIG_XML = "TEMPLATE_CONFIG_XML";
       //分组值
       public const string FIELD_NAME_DIV_VAL = "DIV_VAL";

       /// <summary>
       /// Builds a new array on each call, in column order. SUB_COUNT is an integer field,
       /// FULL_MARKS a single-precision field, and the other eight are string fields.
       /// </summary>
       public static IEnumerable<DataField> GetFields()
       {
           return new DataField[] 
           {
              DataField.MakeStringField(FIELD_NAME_SID),
              DataField.MakeStringField(FIELD_NAME_FAMILY_CODE),
              DataField.MakeStringField(FIELD_NAME_CODE), 
              DataField.MakeStringField(FIELD_NAME_BODY),
              DataField.MakeStringField(FIELD_NAME_PLAIN_TEXT), 
              DataField.MakeIntegerField(FIELD_NAME_SUB_COUNT),
              DataField.MakeSingleField(FIELD_NAME_FULL_MARKS), 
              DataField.MakeStringField(FIELD_NAME_ATTRIBUTE_SET_SID),
              DataField.MakeStringField(FIELD_NAME_TEMPLATE_CONFIG_XML), 
              DataField.MakeStringField(FIELD_NAME_DIV_VAL),  
           };
       }
   }
}
