/*
 * Gives the play-audio table a data access object over the shared DataSet-backed base, which
 * receives the DataSet from the constructor. Each public method supplies the fixed table name
 * CBT_QB_PR_PLAY_AUDIOS and, where needed, the DIV_VAL column or the table's field list to a
 * generic helper inherited from ADONetDSCBTQBDAO. The class keeps no state of its own. Import,
 * export and delete go through those helpers, while direct entity insertion throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONetDS;
using System.Data.Common;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS
{
    /// <summary>
    /// RsADONetDataSet+文件XML
    /// 文件语音DAO-定制块
    /// </summary>
    public class ADONetDSCBTQBPRPlayAudioDAO : ADONetDSCBTQBDAO, ICBTQBPRPlayAudioDAO
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataSet">数据集</param>
        public ADONetDSCBTQBPRPlayAudioDAO(DataSet dataSet)
            : base(dataSet)
        {
        }
        #endregion

        #region 添加新纪录
        /// <summary>
        /// 导入数据
        /// </summary>
        /// <returns></returns>
        public int ImportPRPlayAudioRecords(IDataReader dataReader)
        {
            // The column list comes from TABLE_CBT_QB_PR_PLAY_AUDIOS.GetFields(), so the import
            // matches only the columns declared there; the base helper's return value is passed
            // back unchanged.
            return this.ImportRecordsForEach(dataReader
                , "CBT_QB_PR_PLAY_AUDIOS"
                , TABLE_CBT_QB_PR_PLAY_AUDIOS.GetFields());
        }
        #endregion

        #region 查询
        /// <summary>
        /// 导出数据
        /// 以业务表记录为单位
        /// </summary>
        /// <param name="divVal">业务划分值</param>
        /// <returns></returns>
        public IDataReader ExportPRPlayAudioRecordsByDivVal(String divVal)
        {
            // Selects rows whose DIV_VAL column equals divVal, using the base helper's
            // string-field filter.
            return this.ExportRecordsByStringField("CBT_QB_PR_PLAY_AUDIOS"
            , "DIV_VAL"
            , divVal);
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="divVal">业务划分值</param>
        /// <returns></returns>
        public int DeletePRPlayAudioRecordsByDivVal(String divVal)
        {
            // Removes every row whose DIV_VAL equals divVal and returns the base helper's result.
            return this.DeleteRecordsByStringField("CBT_QB_PR_PLAY_AUDIOS"
            , "DIV_VAL"
            , divVal);
        }
        #endregion

        #region 试题库直接插入
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public int InsertPRPlayAudios(IEnumerable<CBT_QB_PR_PLAY_AUDIO> entities)
        {
            // Throws NotSupportedException for any input, so this DataSet-backed class takes rows
            // only through ImportPRPlayAudioRecords.
            throw new NotSupportedException();
        }
        #endregion
    }
}
