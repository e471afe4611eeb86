/*
 * Names the columns of the CBT_QB_ITEM_FAMILYS table as constants and lists them with their data
 * types for use with the DataField utilities, in the same style as the other table structs.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
   public class TABLE_CBT_QB_ITEM_FAMILYS
   {
       /// <summary>
       /// 编号
       /// </summary>
       public const string FIELD_NAME_CODE = "CODE";
       /// <summary>
       /// 名称
       /// </summary>
       public const string FIELD_NAME_NAME = "NAME";
       /// <summary>
       /// 查看次数
       /// </summary>
       public const string FIELD_NAME_VIEW_COUNT = "VIEW_COUNT";
       /// <summary>
       /// 模板
       /// </summary>
       public const string FIELD_NAME_TEMPLATE_SHELL = "TEMPLATE_SHELL";
       /// <summary>
       /// 分组
       /// </summary>
       public const string FIELD_NAME_DIV_VAL = "DIV_VAL";

       /// <summary>
       /// Returns a new array on each call with the five columns in declaration order. Every
       /// column, VIEW_COUNT included, is declared as a string field.
       /// </summary>
       public static IEnumerable<DataField> GetFields()
       {
           return new DataField[] 
           {
              DataField.MakeStringField(FIELD_NAME_CODE),
              DataField.MakeStringField(FIELD_NAME_NAME),
              DataField.MakeStringField(FIELD_NAME_VIEW_COUNT), 
              DataField.MakeStringField(FIELD_NAME_TEMPLATE_SHELL),
              DataField.MakeStringField(FIELD_NAME_DIV_VAL), 
         
           };
       }
   }
}
