/*
 * Row entity for a page-response entry: the item, sub-item and interaction it belongs to, plus the
 * answer's content, display, parameters and state. Static helpers map it to and from ADO.NET.
 * ReadFromDataReader copies the current reader row, and MakeFromDataReader and
 * MakeAllFromDataReader advance the reader for one row or all rows. WriteToDataRow and
 * AddToDataRow fill DataTable rows using the same column names. The three answer text fields can
 * be stored DES-encrypted through paired setter and getter helpers, each building its cipher from
 * DES.MakeDefault.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    public class CBT_TR_AAP_PAGE_RESPONSE_ENTRY
    {
        public CBT_TR_AAP_PAGE_RESPONSE_ENTRY()
        {
        }

        /// <summary>
        /// Only answerContent is encrypted here, through SetAnswerContentWithDESEncrypt;
        /// answerDisplay and answerParameters are stored as given, and
        /// SetAnswerDisplayWithDESEncrypt or SetAnswerParametersWithDESEncrypt store them
        /// encrypted.
        /// </summary>
        public CBT_TR_AAP_PAGE_RESPONSE_ENTRY(string pageResponse, string item, string subItem,
            string interaction, string answerContent, string answerDisplay, string answerParameters, int answerState)
        {
            this.PAGE_RESPONSE = pageResponse;
            this.ITEM = item;
            this.SUBITEM = subItem;
            this.INTERACTION = interaction;
            this.SetAnswerContentWithDESEncrypt(answerContent);
            this.ANSWER_DISPLAY = answerDisplay;
            this.ANSWER_PARAMETERS = answerParameters;
            this.ANSWER_STATE = answerState;
        }

        /// <summary>
        /// Static counterpart of GetAnswerContentWithDESDecrypt, for a ciphertext held outside an
        /// entity, such as a value read straight from a row.
        /// </summary>
        public static string DecryptAnswerContentWithDES(string answerContent)
        {
            TelleRio.Support.Functions.Security.DES des = TelleRio.Support.Functions.Security.DES.MakeDefault();
            return des.DecryptString(answerContent);
        }

        #region 序列化，反序列化

        /// <summary>
        /// 从当前记录读取一个数据实体
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static CBT_TR_AAP_PAGE_RESPONSE_ENTRY ReadFromDataReader(IDataReader reader)
        {
            // Values are copied as stored and nothing is decrypted, so an encrypted column stays
            // encrypted in the entity until a getter such as GetAnswerContentWithDESDecrypt is
            // used; the reader must already be positioned on a row.
            CBT_TR_AAP_PAGE_RESPONSE_ENTRY entity = new CBT_TR_AAP_PAGE_RESPONSE_ENTRY()
            {
                PAGE_RESPONSE = SQLValue.GetString(reader["PAGE_RESPONSE"]),
                ITEM = SQLValue.GetString(reader["ITEM"]),
                SUBITEM = SQLValue.GetString(reader["SUBITEM"]),
                INTERACTION = SQLValue.GetString(reader["INTERACTION"]),
                ANSWER_CONTENT = SQLValue.GetString(reader["ANSWER_CONTENT"]),
                ANSWER_DISPLAY = SQLValue.GetString(reader["ANSWER_DISPLAY"]),
                ANSWER_PARAMETERS = SQLValue.GetString(reader["ANSWER_PARAMETERS"]),
                ANSWER_STATE = SQLValue.GetInt(reader["ANSWER_STATE"])
            };

            return entity;
        }

        /// <summary>
        /// 生成当前记录的实体，如不存在则返回null
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static CBT_TR_AAP_PAGE_RESPONSE_ENTRY MakeFromDataReader(IDataReader reader)
        {
            // Advances the reader once, so only the first row is mapped and any later rows stay
            // unread.
            bool isExists = reader.Read();
            if (!isExists)
                return null;

            return ReadFromDataReader(reader);
        }

        /// <summary>
        /// 生成结果集所有数据实体，如结果集为空，则返回零个元素的列表
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY> results = new List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY>();
            // Leaves the reader at its end; the caller still disposes it.
            while (reader.Read())
            {
                results.Add(ReadFromDataReader(reader));
            }

            return results;
        }

        /// <summary>
        /// 从数据实体转换成数据行
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="row"></param>
        public static void WriteToDataRow(CBT_TR_AAP_PAGE_RESPONSE_ENTRY entity, DataRow row)
        {
            // Column names mirror ReadFromDataReader; the row's table needs every one, since the
            // DataRow indexer throws for a missing column.
            row["PAGE_RESPONSE"] = entity.PAGE_RESPONSE;
            row["ITEM"] = entity.ITEM;
            row["SUBITEM"] = entity.SUBITEM;
            row["INTERACTION"] = entity.INTERACTION;
            row["ANSWER_CONTENT"] = entity.ANSWER_CONTENT;
            row["ANSWER_DISPLAY"] = entity.ANSWER_DISPLAY;
            row["ANSWER_PARAMETERS"] = entity.ANSWER_PARAMETERS;
            row["ANSWER_STATE"] = entity.ANSWER_STATE;
        }

        /// <summary>
        /// 向表添加一个数据实体对应的数据行
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="table"></param>
        public static void AddToDataRow(CBT_TR_AAP_PAGE_RESPONSE_ENTRY entity, DataTable table)
        {
            // NewRow takes the table's schema but does not attach the row; Rows.Add appends it
            // after all values are set.
            DataRow row = table.NewRow();
            WriteToDataRow(entity, row);
            table.Rows.Add(row);
        }

        #endregion

        #region 实体属性

        /// <summary>
        /// 页面作答识别码
        /// </summary>
        public virtual string PAGE_RESPONSE
        {
			get;
			set;
        }

        /// <summary>
        /// 试题识别码
        /// </summary>
        public virtual string ITEM
        {
			get;
			set;
        }

        /// <summary>
        /// 子试题识别码
        /// </summary>
        public virtual string SUBITEM
        {
			get;
			set;
        }

        /// <summary>
        /// 反应识别码
        /// </summary>
        public virtual string INTERACTION
        {
			get;
			set;
        }

        /// <summary>
        /// 答案内容
        /// </summary>
        public virtual string ANSWER_CONTENT
        {
			get;
			set;
        }

        /// <summary>
        /// 响应的反响记录
        /// </summary>
        public virtual string ANSWER_DISPLAY
        {
			get;
			set;
        }

        /// <summary>
        /// 响应的参数记录
        /// </summary>
        public virtual string ANSWER_PARAMETERS
        {
			get;
			set;
        }

        /// <summary>
        /// 作答状态
        /// </summary>
        public virtual int ANSWER_STATE
        {
			get;
			set;
        }


        #endregion

        #region 字段功能方法

        /// <summary>
        /// A new DES from MakeDefault is made on each call, here and in the other helpers; the
        /// value is encrypted before assignment, so after this call the property holds only the
        /// encrypted form.
        /// </summary>
        public void SetAnswerContentWithDESEncrypt(string answerContent)
        {
            TelleRio.Support.Functions.Security.DES des = TelleRio.Support.Functions.Security.DES.MakeDefault();
            this.ANSWER_CONTENT = des.EncryptString(answerContent);
        }

        /// <summary>
        /// Meaningful only when ANSWER_CONTENT holds text produced by
        /// SetAnswerContentWithDESEncrypt or the constructor.
        /// </summary>
        public string GetAnswerContentWithDESDecrypt()
        {
            TelleRio.Support.Functions.Security.DES des = TelleRio.Support.Functions.Security.DES.MakeDefault();
            return des.DecryptString(this.ANSWER_CONTENT);
        }

        /// <summary>
        /// Same pattern for ANSWER_DISPLAY, which the constructor does not encrypt.
        /// </summary>
        public void SetAnswerDisplayWithDESEncrypt(string answerDisplay)
        {
            TelleRio.Support.Functions.Security.DES des = TelleRio.Support.Functions.Security.DES.MakeDefault();
            this.ANSWER_DISPLAY = des.EncryptString(answerDisplay);
        }

        public string GetAnswerDisplayWithDESDecrypt()
        {
            TelleRio.Support.Functions.Security.DES des = TelleRio.Support.Functions.Security.DES.MakeDefault();
            return des.DecryptString(this.ANSWER_DISPLAY);
        }

        /// <summary>
        /// Same pattern for ANSWER_PARAMETERS, also left unencrypted by the constructor.
        /// </summary>
        public void SetAnswerParametersWithDESEncrypt(string answerParameters)
        {
            TelleRio.Support.Functions.Security.DES des = TelleRio.Support.Functions.Security.DES.MakeDefault();
            this.ANSWER_PARAMETERS = des.EncryptString(answerParameters);
        }

        public string GetAnswerParametersWithDESDecrypt()
        {
            TelleRio.Support.Functions.Security.DES des = TelleRio.Support.Functions.Security.DES.MakeDefault();
            return des.DecryptString(this.ANSWER_PARAMETERS);
        }


        #endregion
    }
}
