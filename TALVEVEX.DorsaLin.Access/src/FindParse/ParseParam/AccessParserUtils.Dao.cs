/*
 * Reads metadata from an Access database file through Access COM interop and DAO: the recordset of
 * a saved query, a list of objects of a chosen system type, and one property of a table column.
 * Each method gets the shared Application instance from AccessAppMng, opens AccessDBFile
 * non-exclusively, works on CurrentDb, and closes the database in a finally block through one of
 * the CloseAccess overloads, so each call reads the file's current contents. IsExistOfSysObj
 * builds on QuerySysObjectsByCom, so every existence check opens and closes the file once.
 * GetRecordset differs: when it finds the query it leaves the database open, and its caller must
 * close it after reading.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Access;
using Microsoft.Office.Interop.Access.Dao;
using TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    /// <summary>
    /// access处理工具类
    /// 注：每次都重新打开关闭access文件，保证每次都获得access中的最新内容，access内容修改总是刷新到文件的
    /// </summary>
    public partial class AccessParserUtils
    {
        /// <summary>
        /// 获取指定查询的recordset（注意只能获取当前access数据库中配置的查询，不能通过传入查询sql来获取结果集）
        /// </summary>
        /// <param name="queryName">指定查询名称</param>
        /// <returns></returns>
        private Recordset GetRecordset(string queryName)
        {
            //取得Application实例
            Application app = AccessAppMng.GetAccessAppIns();
            // Declared outside the try so the finally block can see them, including when
            // OpenCurrentDatabase or CurrentDb throws first.
            Database db = null;
            Recordset rs = null;

            try
            {
                //打开ACCESS数据库文件（在access.exe进程中打开access文件）
                app.OpenCurrentDatabase(AccessDBFile, false, "");//不以独占的方式打开

                //获取数据库对象
                db = app.CurrentDb();

                //QueryDefs属性包含了数据库中所有的QueryDef对象和系统查询。
                foreach (QueryDef queryDef in db.QueryDefs)
                {
                    //获取指定查询的recordset
                    if (queryDef.Name.Equals(queryName, StringComparison.OrdinalIgnoreCase))
                    {
                        // rs is assigned before returning so that the finally block sees it as
                        // non-null and leaves the database open for the caller.
                        rs = queryDef.OpenRecordset();
                        return rs;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // A returned recordset needs its file open, so the caller closes it (CloseAccess)
                // once read; every other exit closes the file here.
                if (rs == null)
                {
                    CloseAccess(ref app, ref db);
                }
            }

            // Reached only when no saved query matches the name (compared case-insensitively); by
            // then the finally block has already closed the file.
            return null;
        }

        /// <summary>
        /// 通过com接口获取access数据库系统对象列表(如：指定类型所有表)
        /// </summary>
        /// <param name="asoEnu">ACCESS数据库系统对象类型枚举:表对应的是【本地表】类型【系统表】类型的access对象</param>
        /// <returns></returns>
        public List<String> QuerySysObjectsByCom(AccessSysObjTypeEnu asoEnu)
        {
            List<String> rsList = new List<String>();
            // The SQL text is built from the requested object type before Access is opened, so a
            // failure here leaves nothing to close.
            String sqlStr = GetSqlBySysObjType(asoEnu);
            
            //取得Application实例
            Application app = AccessAppMng.GetAccessAppIns();
            Database db = null;
            Recordset rs = null;

            try
            {
                //打开ACCESS数据库文件（在access.exe进程中打开access文件）
                app.OpenCurrentDatabase(AccessDBFile, false, "");//不以独占的方式打开

                //获取数据库对象
                db = app.CurrentDb();

                //获取该数据库中指定类型的系统对象table
                rs = db.OpenRecordset(sqlStr);

                //遍历
                while (!rs.EOF)
                {
                    // Only the first field of each row is kept, so the list holds one value per
                    // row, in the order the recordset returns them.
                    rsList.Add(rs.Fields[0].Value);
                    rs.MoveNext();
                }
            }
            finally
            {
                // There is no catch, so any error from opening or reading propagates to the caller
                // after the recordset, database and current database have been closed.
                CloseAccess(ref app, ref db, ref rs);
            }

            return rsList;
        }
        
        /// <summary>
        /// 关闭access
        /// </summary>
        /// <param name="app"></param>
        /// <param name="db"></param>
        /// <param name="rs"></param>
        private void CloseAccess(ref Application app, ref Database db, ref Recordset rs)
        {
            // Errors during cleanup are only logged at debug level, so a failed close never
            // replaces the caller's result or the exception already in flight.
            try
            {
                //释放资源同时关闭
                if (rs != null)
                {
                    // The recordset is closed before the database it belongs to.
                    rs.Close();
                    rs = null;
                }
                if (db != null)
                {
                    db.Close();
                    db = null;
                }
                // CloseCurrentDatabase runs even when db is null, for example when CurrentDb threw
                // after the file was opened.
                app.CloseCurrentDatabase();
            }
            catch (Exception ex)
            {
                log.Debug("关闭access发生错误,程序继续，错误信息:"+ex.Message);
            }
        }
        /// <summary>
        /// 关闭access
        /// </summary>
        /// <param name="app"></param>
        /// <param name="db"></param>
        private void CloseAccess(ref Application app, ref Database db)
        {
            try
            {
                //释放资源同时关闭
                if (db != null)
                {
                    db.Close();
                    db = null;
                }
                // This overload skips the recordset; GetRecordset and GetTableFieldPropVal use it
                // where no recordset was opened by the method.
                app.CloseCurrentDatabase();
            }
            catch (Exception ex)
            {
                log.Debug("关闭access发生错误,程序继续，错误信息:" + ex.Message);
            }
        }
        /// <summary>
        /// 查询数据库中指定表的指定列的属性值
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columnName">列名</param>
        /// <param name="propKey">列的属性</param>
        /// <returns></returns>
        public string GetTableFieldPropVal(string tableName, string columnName, string propKey)
        {
            // Returned unchanged when the table, column or property is not found.
            string retStr=string.Empty;

            //取得Application实例
            Application app = AccessAppMng.GetAccessAppIns();
            Database db = null;

            try
            {
                //打开ACCESS数据库文件（在access.exe进程中打开access文件）
                app.OpenCurrentDatabase(AccessDBFile, false, "");//不以独占的方式打开

                //获取数据库对象
                db = app.CurrentDb();

                //根据表名
                foreach (TableDef td in db.TableDefs)
                {
                    //获取指定表
                    if (!td.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase))
                        continue;

                    //循环表对象的所有字段
                    foreach (Field f in td.Fields)
                    {
                        //获取指定列
                        if (!f.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                            continue;

                        //循环字段的所有属性
                        foreach (Property p in f.Properties)
                        {
                            //获取指定属性
                            if (propKey.Equals(p.Name, StringComparison.OrdinalIgnoreCase))
                            {
                                // Convert.ToString turns a null property value into an empty
                                // string, so a missing value and an empty one look the same to the
                                // caller.
                                return Convert.ToString(p.Value);
                            }
                        }

                        //找到指定列后，退出，没找到属性
                        break;
                    }

                    //找到指定表后，退出，没找到列
                    break;
                }
                // Only the first table and first column whose names match are searched, because
                // both loops break after the first match.
                log.Debug("未找到指定表'" + tableName + "'中列字段'" + columnName + "'的属性'" + propKey+"'");
            }
            catch (Exception ex) {
                log.Debug("获取指定表'" + tableName + "'中列字段'" + columnName + "'的属性'" + propKey + "''时出错，出错信息为:" + ex.Message);
                // The error is logged and then rethrown; the finally block still closes the
                // database.
                throw ex;
            }
            finally
            {
                CloseAccess(ref app, ref db);
            }

            return retStr;
        }
        /// <summary>
        /// 判断access中是否工作指定类型的系统对象中是否存在某个对象名称
        /// </summary>
        /// <param name="asoEnu">系统对象类型</param>
        /// <param name="sysObjName">系统对象名称</param>
        /// <returns></returns>
        public bool IsExistOfSysObj(AccessSysObjTypeEnu asoEnu, String sysObjName)
        {
            // Opens and closes the database file once, through QuerySysObjectsByCom.
            List<String> soList = QuerySysObjectsByCom(asoEnu);
            // When no objects of this type exist the result is false, even if no name was given.
            if (soList == null || soList.Count == 0)
            {
                return false;
            }

            if (string.IsNullOrEmpty(sysObjName))
            {
                // A null or empty name means "does any object of this type exist", which is true
                // here because the list is not empty.
                return true;
            }

            foreach (String soName in soList)
            {
                // Only the argument is trimmed; stored names are compared as they are, ignoring
                // case, so " Orders" matches "orders" but "Orders" does not match a stored "Orders
                // ".
                if (sysObjName.Trim().Equals(soName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
