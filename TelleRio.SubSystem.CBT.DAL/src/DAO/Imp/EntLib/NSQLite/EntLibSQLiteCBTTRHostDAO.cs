/*
 * Keeps host records, each a name, MAC and IP tied to one testing, in the CBT_TR_HOSTS table of a
 * SQLite database. Every query goes through the ExecuteReaderBySql, ExecuteNonQueryBySql or
 * ExecuteScalarBySql helpers of the EntLibSQLiteDAO base. Each helper takes the SQL text and a
 * callback that binds parameters onto the command it creates. Hosts are found by SID, or by MAC or
 * IP within a testing, and the count methods tell how many rows share a MAC or IP in one testing.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data.SQLite;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// EntLibSQLiteDAO for CBT Client End HostDAO
    /// </summary>
    public class EntLibSQLiteCBTTRHostDAO : EntLibSQLiteDAO, ICBTTRHostDAO, ICBTRecordImport
    {
        public EntLibSQLiteCBTTRHostDAO(String connectionString)
            : base(connectionString)
        {

        }

        /// <summary>
        /// Both import methods give the base class the same table name and field list; they differ
        /// only in the base import mode, row by row or batched.
        /// </summary>
        public Int32 ImportHostRecords(IDataReader dataReader)
        {
            return this.ImportRecordsForEach(dataReader, TABLE_CBT_TR_HOSTS.NAME, TABLE_CBT_TR_HOSTS.GetFields());
        }
        public Int32 ImportHostRecordsForBatch(IDataReader dataReader)
        {
            return this.ImportRecordsForBatch(dataReader, TABLE_CBT_TR_HOSTS.NAME, TABLE_CBT_TR_HOSTS.GetFields());
        }

        /// <summary>
        /// The reader is returned open and must be disposed by the caller.
        /// </summary>
        public IDataReader ExportHostRecordsByTesting(String testing)
        {
            String commandText = "select * from CBT_TR_HOSTS where TESTING=@TESTING";

            // The callback runs against the command that the base helper creates and captures
            // testing from this call.
            return this.ExecuteReaderBySql(commandText, (DbCommand command) =>
            {
                this.Database.AddInParameter(command, TABLE_CBT_TR_HOSTS.FIELD_NAME_TESTING, DbType.String, testing);
            });
        }

        /// <summary>
        /// Removes every host of the testing in one statement, whatever its MAC or IP.
        /// </summary>
        public Int32 DeleteHostRecordsByTesting(String testing)
        {
            String commandText = "delete from CBT_TR_HOSTS where TESTING=@TESTING";

            return this.ExecuteNonQueryBySql(commandText, (DbCommand command) =>
            {
                this.Database.AddInParameter(command, TABLE_CBT_TR_HOSTS.FIELD_NAME_TESTING, DbType.String, testing);
            });
        }

        /// <summary>
        /// Binds all five columns from the entity and inserts without checking for duplicates;
        /// LoadHostCountByMAC and LoadHostCountByIP report existing matches.
        /// </summary>
        public Int32 InsertHost(CBT_TR_HOST entity)
        {
            String commandText = "insert into CBT_TR_HOSTS(SID,NAME,MAC,IP,TESTING) values(@SID,@NAME,@MAC,@IP,@TESTING)";

            return this.ExecuteNonQueryBySql(commandText, (DbCommand command) =>
             {
                 this.Database.AddInParameter(command, TABLE_CBT_TR_HOSTS.FIELD_NAME_SID, DbType.String, entity.SID);
                 this.Database.AddInParameter(command, TABLE_CBT_TR_HOSTS.FIELD_NAME_NAME, DbType.String, entity.NAME);
                 this.Database.AddInParameter(command, TABLE_CBT_TR_HOSTS.FIELD_NAME_MAC, DbType.String, entity.MAC);
                 this.Database.AddInParameter(command, TABLE_CBT_TR_HOSTS.FIELD_NAME_IP, DbType.String, entity.IP);
                 this.Database.AddInParameter(command, TABLE_CBT_TR_HOSTS.FIELD_NAME_TESTING, DbType.String, entity.TESTING);
             });
        }

        /// <summary>
        /// Looks up by SID alone, not scoped to a testing; the using block disposes the reader
        /// after MakeFromDataReader reads it.
        /// </summary>
        public CBT_TR_HOST LoadHostBySID(String hostSID)
        {
            String commandText = "select * from CBT_TR_HOSTS where SID=@SID";

            using (IDataReader dataReader = this.ExecuteReaderBySql(commandText, (DbCommand command) =>
            {
                this.Database.AddInParameter(command, TABLE_CBT_TR_HOSTS.FIELD_NAME_SID, DbType.String, hostSID);
            }))
            {
                return CBT_TR_HOST.MakeFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// Both MAC and testing must match, so the same MAC in another testing is not found. More
        /// than one row can match, and LoadHostCountByMAC reports how many.
        /// </summary>
        public CBT_TR_HOST LoadHostByMAC(String testing, String mac)
        {
            String commandText = "select * from CBT_TR_HOSTS where MAC=@MAC and TESTING=@TESTING";

            using (IDataReader dataReader = this.ExecuteReaderBySql(commandText, (DbCommand command) =>
            {
                this.Database.AddInParameter(command, TABLE_CBT_TR_HOSTS.FIELD_NAME_MAC, DbType.String, mac);
                this.Database.AddInParameter(command, TABLE_CBT_TR_HOSTS.FIELD_NAME_TESTING, DbType.String, testing);
            }))
            {
                return CBT_TR_HOST.MakeFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// The IP lookup is scoped to one testing and built the same way as LoadHostByMAC.
        /// </summary>
        public CBT_TR_HOST LoadHostByIP(String testing, String ip)
        {
            String commandText = "select * from CBT_TR_HOSTS where IP=@IP and TESTING=@TESTING";

            using (IDataReader dataReader = this.ExecuteReaderBySql(commandText, (DbCommand command) =>
            {
                this.Database.AddInParameter(command, TABLE_CBT_TR_HOSTS.FIELD_NAME_IP, DbType.String, ip);
                this.Database.AddInParameter(command, TABLE_CBT_TR_HOSTS.FIELD_NAME_TESTING, DbType.String, testing);
            }))
            {
                return CBT_TR_HOST.MakeFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// Uses the same filter as the export, but materializes the rows into a list and closes the
        /// reader before returning.
        /// </summary>
        public List<CBT_TR_HOST> LoadHostsByTesting(String testing)
        {
            String commandText = "select * from CBT_TR_HOSTS where TESTING=@TESTING";

            using (IDataReader dataReader = this.ExecuteReaderBySql(commandText, (DbCommand command) =>
            {
                this.Database.AddInParameter(command, TABLE_CBT_TR_HOSTS.FIELD_NAME_TESTING, DbType.String, testing);
            }))
            {
                return CBT_TR_HOST.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// count(*) always yields one row. The scalar arrives as Object, and Convert.ToInt32 turns
        /// the provider's numeric type into Int32.
        /// </summary>
        public Int32 LoadHostCountByMAC(String testing, String mac)
        {
            String commandText = "select count(*) from CBT_TR_HOSTS where MAC=@MAC and TESTING=@TESTING";

            Object countValue = this.ExecuteScalarBySql(commandText, (DbCommand command) =>
            {
                this.Database.AddInParameter(command, TABLE_CBT_TR_HOSTS.FIELD_NAME_MAC, DbType.String, mac);
                this.Database.AddInParameter(command, TABLE_CBT_TR_HOSTS.FIELD_NAME_TESTING, DbType.String, testing);
            });

            return Convert.ToInt32(countValue);
        }

        /// <summary>
        /// Counts hosts with this IP in the testing, the same way as LoadHostCountByMAC.
        /// </summary>
        public Int32 LoadHostCountByIP(String testing, String ip)
        {
            String commandText = "select count(*) from CBT_TR_HOSTS where IP=@IP and TESTING=@TESTING";

            Object countValue = this.ExecuteScalarBySql(commandText, (DbCommand command) =>
            {
                this.Database.AddInParameter(command, TABLE_CBT_TR_HOSTS.FIELD_NAME_IP, DbType.String, ip);
                this.Database.AddInParameter(command, TABLE_CBT_TR_HOSTS.FIELD_NAME_TESTING, DbType.String, testing);
            });

            return Convert.ToInt32(countValue);
        }
    }
}
