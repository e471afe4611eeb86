/*
 * Writes score rows to a dBASE table file through OLE DB. CreateSjcjk replaces any existing file
 * with an empty eleven-column table. InsertSjcjk then adds one row per call, using insert text
 * that the TableFilePath setter rebuilds whenever the path changes. Batch insertion within a
 * transaction is not supported.
 */
using System;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using System.IO;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Entity;
using System.Data;
using System.Data.Common;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Imp.EntLib
{
    public class EntLibOleDbDbfNCREODISjcjkDAO : EntLibOleDbDbfDAO, INCREODISjcjkDAO
    {
        public EntLibOleDbDbfNCREODISjcjkDAO(string tableFilePath)
            : base(tableFilePath)
        {}

        /// <summary>
        /// Stays null until TableFilePath is assigned, and InsertSjcjk uses it as is, so the path
        /// must be set before any insert.
        /// </summary>
        private string commandText_Insert = null;

        public override string TableFilePath
        {
            get
            {
                return base.TableFilePath;
            }
            // Rebuilding the insert text here keeps it naming the same file as TableFilePath.
            protected set
            {
                base.TableFilePath = value;
                commandText_Insert = "insert into " + value + "(ZKZH,XM,SFZH,SJKCH,SJPC,STATE,TOPICNO,CJ4,XF,DLCS,JSSJ) values(@ZKZH,@XM,@SFZH,@SJKCH,@SJPC,@STATE,@TOPICNO,@CJ4,@XF,@DLCS,@JSSJ)";
            }
        }

        public void CreateSjcjk()
        {
            // The existing file is removed first, so each call yields an empty table and any
            // earlier scores are lost.
            if (File.Exists(TableFilePath))
            {
                File.Delete(TableFilePath);
            }
            //考生 
            string query = "create table " + TableFilePath
                + " (ZKZH Character(16),XM Character(32),SFZH Character(18),SJKCH Character(4),SJPC Numeric(11,1),"
                + "STATE Character(2),TOPICNO Character(64),CJ4 Numeric(5,1),XF Character(254),DLCS Character(4),JSSJ Character(12))";
            DbCommand cmd = GetSqlStringCommand(Database, query);
            Database.ExecuteNonQuery(cmd);
        }

        public int InsertSjcjk(WELSAVIO_SJCJK entity)
        {
            string query = commandText_Insert;
            DbCommand cmd = GetSqlStringCommand(Database, query);
            // Keep these calls in the column order of commandText_Insert, because OLE DB binds
            // parameters by position.
            Database.AddInParameter(cmd, "ZKZH", DbType.String, entity.ZKZH);
            Database.AddInParameter(cmd, "XM", DbType.String,entity.XM);
            Database.AddInParameter(cmd, "SFZH", DbType.String, entity.SFZH);
            Database.AddInParameter(cmd, "SJKCH", DbType.String, entity.SJKCH);
            Database.AddInParameter(cmd, "SJPC", DbType.Single, entity.SJPC);
            Database.AddInParameter(cmd, "STATE", DbType.String, entity.STATE);
            Database.AddInParameter(cmd, "TOPICNO", DbType.String, entity.TOPICNO);
            Database.AddInParameter(cmd, "CJ4", DbType.Single, entity.CJ4);
            Database.AddInParameter(cmd, "XF", DbType.String, entity.XF);
            Database.AddInParameter(cmd, "DLCS", DbType.String, entity.DLCS);
            Database.AddInParameter(cmd, "JSSJ", DbType.String, entity.JSSJ);
            // Returns the affected-row count from ExecuteNonQuery, which is 1 for a single
            // inserted row.
            return Database.ExecuteNonQuery(cmd);
        }

        public int InsertSjcjksWithTran(System.Collections.Generic.IEnumerable<WELSAVIO_SJCJK> entities)
        {
            throw new NotSupportedException();
        }
    }
}
