/*
 * Opens a SQLite connection from a connection string for subclasses to use. The caller gets back
 * an open connection and must close or dispose it.
 */
using System.Data;
using System.Configuration.Assemblies;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    ///<summary>
    ///Entlib基类，在其它类中继承此类
    ///</summary>
    public class EntLibSQLiteCBTDatabase 
	{
        protected static System.Data.SQLite.SQLiteConnection OpenConnection(string connectionString)
        {

            System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection(connectionString);
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            return conn;
        }
	}
}
