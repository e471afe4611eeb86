/*
 * Reads question-bank users, domains, libraries and papers from SQL Server through the inherited
 * Database of EntLibMSSQLDAO. Each method builds a SQL text command, binds its inputs as named
 * string parameters, runs a reader and maps each row into a BasicInfo of SID, Name and, for
 * libraries and papers, Code. The user lookup returns one BasicInfo or null. The list loaders
 * return an empty BasicInfoList when no rows match. The methods keep no state of their own between
 * calls, so their order does not matter.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Review.DAL.DAO.Inf;

namespace TelleRio.SubSystem.CBT.Review.DAL.DAO.Imp.MSSQL
{
    public class EntLibMSSQLCBTRVQBDAO : EntLibMSSQLDAO, ICBTRVQBDAO
    {
        public EntLibMSSQLCBTRVQBDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTRVQBDAO 成员

        /// <summary>
        /// Both ID and Password must match in the query; if several rows match, only the first is
        /// used, because the loop returns on its first pass.
        /// </summary>
        public BasicInfo LoadQBUserByUsrPwd(string username, string password)
        {
            string sql = @"select SID,Name from QBUser where [ID]=@ID and [Password]=@PASSWORD";

            DbCommand cmd = base.GetSqlStringCommand(this.Database, sql);

            this.Database.AddInParameter(cmd, "ID", DbType.String, username);
            this.Database.AddInParameter(cmd, "PASSWORD", DbType.String, password);

            using (IDataReader reader = this.Database.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    return new BasicInfo(SQLValue.GetString(reader["SID"]), SQLValue.GetString(reader["Name"]));
                }
                // Reached only when the reader yields no rows, meaning no user has this ID and
                // password pair.
                return null;
            }
        }

        public BasicInfoList LoadQBDomainsByUserSID(string userSID)
        {
            // Unions two sets: domains that own a library on which the user has a role, and
            // domains on which the user has a role directly. UNION drops duplicates, so a domain
            // reached both ways appears once. Both branches use the one USER_SID parameter.
            string sql = @"select SID,Name from QBDomain where SID in (select DomainSID from Lib where SID in (select SphereSID from UserRole where UserSID=@USER_SID)) union select SID,Name from QBDomain where SID in (select SphereSID from UserRole where UserSID=@USER_SID)";

            DbCommand cmd = base.GetSqlStringCommand(this.Database, sql);

            this.Database.AddInParameter(cmd, "USER_SID", DbType.String, userSID);

            using (IDataReader reader = this.Database.ExecuteReader(cmd))
            {
                BasicInfoList list = new BasicInfoList();
                while (reader.Read())
                {
                    list.Add(new BasicInfo(SQLValue.GetString(reader["SID"]), SQLValue.GetString(reader["Name"])));
                }
                return list;
            }
        }

        public BasicInfoList LoadQBLibsByUserSID(string userSID, string domainSID)
        {
            // Limits results to libraries of the given domain on which the user holds a role,
            // sorted by Code.
            string sql = @"select SID,Name,Code from Lib where DomainSID=@DOMAIN_SID and SID in (select SphereSID from UserRole where UserSID=@USER_SID) order by Code";

            DbCommand cmd = base.GetSqlStringCommand(this.Database, sql);

            this.Database.AddInParameter(cmd, "DOMAIN_SID", DbType.String, domainSID);
            this.Database.AddInParameter(cmd, "USER_SID", DbType.String, userSID);

            using (IDataReader reader = this.Database.ExecuteReader(cmd))
            {
                BasicInfoList list = new BasicInfoList();
                while (reader.Read())
                {
                    // The third BasicInfo argument carries Code, which the domain query does not
                    // select.
                    list.Add(new BasicInfo(SQLValue.GetString(reader["SID"]), SQLValue.GetString(reader["Name"]),SQLValue.GetString(reader["Code"])));
                }
                return list;
            }
        }

        public BasicInfoList LoadQBPapersByLibSID(string libSID, string domainSID)
        {
            // select * returns every column of paper but only SID, Name and Code are read, so the
            // table must keep a Code column or the reader indexer below throws.
            string sql = @"select * from paper where LibSID=@LIB_SID and DomainSID=@DOMAIN_SID order by Name";

            DbCommand cmd = base.GetSqlStringCommand(this.Database, sql);

            this.Database.AddInParameter(cmd, "DOMAIN_SID", DbType.String, domainSID);
            this.Database.AddInParameter(cmd, "LIB_SID", DbType.String, libSID);

            using (IDataReader reader = this.Database.ExecuteReader(cmd))
            {
                BasicInfoList list = new BasicInfoList();
                while (reader.Read())
                {
                    list.Add(new BasicInfo(SQLValue.GetString(reader["SID"]), SQLValue.GetString(reader["Name"]), SQLValue.GetString(reader["Code"])));
                }
                return list;
            }
        }

        /// <summary>
        /// Same mapping as LoadQBLibsByUserSID but with no user-role filter, so every library in
        /// the domain is returned.
        /// </summary>
        public BasicInfoList LoadQBLibsByDomainSID(string domainSID)
        {
            string sql = @"select SID,Name,Code from Lib where DomainSID=@DOMAIN_SID order by Code";

            DbCommand cmd = base.GetSqlStringCommand(this.Database, sql);

            this.Database.AddInParameter(cmd, "DOMAIN_SID", DbType.String, domainSID);

            using (IDataReader reader = this.Database.ExecuteReader(cmd))
            {
                BasicInfoList list = new BasicInfoList();
                while (reader.Read())
                {
                    list.Add(new BasicInfo(SQLValue.GetString(reader["SID"]), SQLValue.GetString(reader["Name"]), SQLValue.GetString(reader["Code"])));
                }
                return list;
            }
        }
        #endregion
    }
}
