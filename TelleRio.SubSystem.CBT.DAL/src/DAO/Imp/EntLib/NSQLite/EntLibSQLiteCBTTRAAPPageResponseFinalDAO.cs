/*
 * Exports final page responses and their response entries as open IDataReaders, either for a whole
 * testing or for chosen candidate accounts within one testing. The by-testing methods first run a
 * non-query that empties a temporary table and refills it from a view, then select from that table
 * filtered through CBT_TR_APPL_ASSE_PAPES by testing. The refill must therefore run before the
 * read, and each call replaces the whole temporary table. The by-candidate methods skip the
 * temporary table and read the view directly, walking from session accounts to applied assessments
 * to papers. Readers are returned open and must be disposed by the caller.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Linq;
using System.Data.SQLite;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
	/// <summary>
    /// 数据访问：SQLite数据库的CBT_TR_AAP_PAGE_RESPONSE_FINAL的数据访问的实现
    /// 
    /// 数据表说明:
    /// <para>考生答题终结明细表。当考生按下最终提交按钮后，将创建本表的记录</para>
    /// <para>其数据来源两个方面：一个是FINAL类型的ITEM_RESPONSE;另外一个是来自页面提交</para>
    /// </summary>
    public class EntLibSQLiteCBTTRAAPPageResponseFinalDAO : EntLibSQLiteDAO, ICBTTRAAPPageResponseFinalDAO
    {
        /// <summary>
        /// 建立数据访问实例
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        public EntLibSQLiteCBTTRAAPPageResponseFinalDAO(string connectionString)
            : base(connectionString)      
        {
        }
        
        #region  ICBTRecordExport 备份一场测试的考生记录的方法
        /// <summary>
        /// 导出数据表记录（数据访问：CBT_TR_AAP_PAGE_RESPONSE_FINAL）到数据读取接口
        /// </summary>
        /// <param name="testing">测试的SID</param>
        public IDataReader ExportPageResponseRecordsByTesting(String testing)
        {
            //创建临时表
            //（流程是清空，往临时表写）由于使用了主外键关系，插入数据必须使用相关联字段增加条件限制
            var sqlText = "delete from CBT_TR_AAP_PAGE_RESPS_TMP;"
                + "insert into CBT_TR_AAP_PAGE_RESPS_TMP select * from VIEW_CBT_TR_PAGE_RESPS_FL;";
            // The delete and insert run as one parameterless batch, and the insert copies every
            // row of the view, not only this testing's rows; the restriction to one testing
            // happens only in the select that follows.
            ExecuteNonQueryBySql(sqlText, null, null);
            //数据读取语句
            sqlText = "select * from CBT_TR_AAP_PAGE_RESPS_TMP where APPLY_ASSESSMENT_PAPER in (select SID from CBT_TR_APPL_ASSE_PAPES where TESTING=@TESTING)";
            //返回数据读取接口
            return this.ExecuteReaderBySql(sqlText
                , command => Database.AddInParameter(command, "TESTING", DbType.String, testing)
                );
        }
        #endregion        

        #region  ICBTRecordExport 备份多个考生记录的方法
        /// <summary>
        /// 根据考生的CandidateQuery导出数据表记录（数据访问：CBT_TR_AAP_PAGE_RESPONSE_FINAL）到数据读取接口
        /// 
        /// CandidateQuery格式：[SID],[Account],[Name],[JobNumber],[CertID],[Gender],[GroupName],[ORGID],[AreaCode]
        /// </summary>  
        /// <param name="testing">测试的SID</param>
        /// <param name="candidates">以考生账号为元素的数组，例如 new string[]{"A","C"}</param>
        /// <returns>数据读取接口，请过后记得释放接口</returns>
        public IDataReader ExportPageResponseRecordsByCandidates(String testing, IEnumerable<String> candidates)
        {
            // The nesting runs from inside out: sessions of this testing created by the listed
            // accounts, then applied assessments owned by those sessions, then that testing's
            // papers, then view rows. @TESTING appears twice but is bound once as a single named
            // parameter. The account list is inlined into the SQL text by
            // SQLHelper.FormatParamsToString rather than bound.
            var sqlText = "select * from VIEW_CBT_TR_PAGE_RESPS_FL where APPLY_ASSESSMENT_PAPER in (select SID from CBT_TR_APPL_ASSE_PAPES where TESTING=@TESTING and APPLY_ASSESSMENT in (select [SID] from CBT_TR_APPL_ASSES where [OWNER] in (select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + SQLHelper.FormatParamsToString(candidates) + "))))";
            //返回数据读取接口
            return this.ExecuteReaderBySql(sqlText
                , command => Database.AddInParameter(command, "TESTING", DbType.String, testing)
                );
        }
        #endregion
     
        #region  ICBTRecordExport 备份一场测试的考生记录的方法
        /// <summary>
        /// 导出数据表记录（数据访问：CBT_TR_AAP_PAGE_RESP_ENTRS_FL）到数据读取接口
        /// </summary>
        /// <param name="testing">测试的SID</param>
        public IDataReader ExportPageResponseEntryRecordsByTesting(String testing)
        {
            //创建临时表
            //（流程是清空，往临时表写）由于使用了主外键关系，插入数据必须使用相关联字段增加条件限制
            var sqlText = "delete from CBT_TR_AAP_PAGE_RESP_ENTRS_TMP;"
              + "insert into CBT_TR_AAP_PAGE_RESP_ENTRS_TMP select * from VIEW_CBT_TR_PAGE_RESP_ENTS_FL";
            // Same clear-then-refill step as the page-response export, here for the entry
            // temporary table; it also copies the full view before any filtering.
            ExecuteNonQueryBySql(sqlText, null, null);
            //数据读取语句
            sqlText = "select * from CBT_TR_AAP_PAGE_RESP_ENTRS_TMP where PAGE_RESPONSE in (select SID from CBT_TR_AAP_PAGE_RESPS where APPLY_ASSESSMENT_PAPER in (select SID from CBT_TR_APPL_ASSE_PAPES where TESTING=@TESTING))";
            //返回数据读取接口
            return this.ExecuteReaderBySql(sqlText
                , command => Database.AddInParameter(command, "TESTING", DbType.String, testing)
                );
        }
        #endregion

        #region  ICBTRecordExport 备份多个考生记录的方法
        /// <summary>
        /// 根据考生的CandidateQuery导出数据表记录（数据访问：CBT_TR_AAP_PAGE_RESP_ENTRS_FL）到数据读取接口
        /// 
        /// CandidateQuery格式：[SID],[Account],[Name],[JobNumber],[CertID],[Gender],[GroupName],[ORGID],[AreaCode]
        /// </summary>  
        /// <param name="testing">测试的SID</param>
        /// <param name="candidates">以考生账号为元素的数组，例如 new string[]{"A","C"}</param>
        /// <returns>数据读取接口，请过后记得释放接口</returns>
        public IDataReader ExportPageResponseEntryRecordsByCandidates(String testing, IEnumerable<String> candidates)
        {
            // Adds one level to the page-response candidate query: entries are kept when their
            // PAGE_RESPONSE is a response in CBT_TR_AAP_PAGE_RESPS on one of the matched papers.
            var sqlText = "select * from VIEW_CBT_TR_PAGE_RESP_ENTS_FL where PAGE_RESPONSE in (select SID from CBT_TR_AAP_PAGE_RESPS where APPLY_ASSESSMENT_PAPER in (select SID from CBT_TR_APPL_ASSE_PAPES where TESTING=@TESTING and APPLY_ASSESSMENT in(select [SID] from CBT_TR_APPL_ASSES where [OWNER] in (select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + SQLHelper.FormatParamsToString(candidates) + ")))))";
            //返回数据读取接口
            return this.ExecuteReaderBySql(sqlText
                , command => Database.AddInParameter(command, "TESTING", DbType.String, testing)
                );
        }
        #endregion
    }
}
