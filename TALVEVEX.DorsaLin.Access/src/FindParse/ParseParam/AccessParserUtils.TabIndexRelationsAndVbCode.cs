/*
 * Reads facts from the Access database file held in AccessDBFile through the shared instance from
 * AccessAppMng. The first method returns chosen form controls ordered by TabIndex. The second
 * returns data about a relation between two tables. The third collects the VBA code and cuts out
 * the block between two flags. Each method opens the database, logs and rethrows any error, and
 * closes Access in a finally block, so a new call finds no database already open.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using TALVEVEX.DorsaLin.CommonUtils;
using System.Data;
using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;
using TALVEVEX.DorsaLin.Log;
using Microsoft.Office.Interop.Access;

namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    /// <summary>
    /// Access解析操作类
    /// </summary>
    public partial class AccessParserUtils 
    {
        #region 解析form名称下的控件属性（返回指定的control控件属性值）
        /// <summary>
        /// 获取表单指定Access控件的TabIndex值
        /// </summary>
        /// <param name="formName">Form表单名称</param>
        /// <param name="columnNames">要查询的控件名称，以逗号分隔，不区分大小写</param>
        /// <returns></returns>
        public string GetFormTabIndex(string formName, string columnNames)
        {
            // Stays empty when no control matches, because joining an empty list gives an empty
            // string.
            string controlNames = string.Empty;
            Microsoft.Office.Interop.Access.Application access = AccessAppMng.GetAccessAppIns();
            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                access.DoCmd.SetWarnings(0);
                access.Visible = false;
                // Opening in design view makes control properties such as TabIndex readable
                // through the Properties collection.
                access.DoCmd.OpenForm(formName, AcFormView.acDesign,
                    Missing.Value, Missing.Value, AcFormOpenDataMode.acFormPropertySettings,
                    AcWindowMode.acWindowNormal, Missing.Value);

                Microsoft.Office.Interop.Access.Form formCtl = access.Forms[formName];
                // Only empty entries are dropped, and the names are not trimmed. "txtB, txtA"
                // gives "txtB" and " txtA", and the second never equals a trimmed control name.
                String[] columnArray = columnNames.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                //要查询的列集合
                List<string> columnList = new List<string>(columnArray);
                List<AccessFormTabIndex> lstColumn = new List<AccessFormTabIndex>();
                foreach (Microsoft.Office.Interop.Access.Control ctl in formCtl.Controls)
                {
                    // Matching ignores case and compares against the trimmed control name, so
                    // listing the same name twice still adds that control only once.
                    bool exist = columnList.Exists(s => (s.Equals(ctl.Name.Trim(), StringComparison.OrdinalIgnoreCase)));
                    //查询匹配的列
                    if (exist)
                    {
                        lstColumn.Add(new AccessFormTabIndex(ctl.Name.Trim(), Convert.ToInt32(ctl.Properties["TabIndex"].Value)));
                    }
                }
               
                // OrderBy is stable, so controls with equal TabIndex keep form order. For example,
                // txtA with TabIndex 2 and txtB with TabIndex 0 give "txtB,txtA".
                List<AccessFormTabIndex> lstSortColumn  = lstColumn.OrderBy(p => p.TabIndex).ToList();
                controlNames = String.Join(",", lstSortColumn.Select(p => p.FormCtlName));

            }
            catch (Exception exp)
            {
                log.Debug("获取表单'" + formName + "'信息时出错，出错信息为:" + exp.Message);
                // The finally block still closes the form and Access after this rethrow.
                throw exp;
            }
            finally
            {
                //关闭Access文件
                this.CloseReportAccess(ref access, formName);
            }
            return controlNames;
        }
        #endregion

        #region 获取指定Table和ForeignTable表的Relations信息

        /// <summary>
        /// Returns for the first relation whose Table and ForeignTable both match, ignoring case:
        /// "true" for TableRelations, or the Attributes value as a decimal string for
        /// RelAttributes.
        /// </summary>
        public string GetTableRelations(string table, string foreignTable, AccessRelationEnum accEnum)
        {
            string result = string.Empty;

            Microsoft.Office.Interop.Access.Application access = AccessAppMng.GetAccessAppIns();
            Microsoft.Office.Interop.Access.Dao.Database db = null;

            try
            {
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                db = access.CurrentDb();
                foreach (Microsoft.Office.Interop.Access.Dao.Relation relation in db.Relations)
                {
                    // Both table names must match, so a relation defined in the other direction is
                    // skipped.
                    if (!table.Equals(relation.Table, StringComparison.OrdinalIgnoreCase) ||
                       !foreignTable.Equals(relation.ForeignTable, StringComparison.OrdinalIgnoreCase))
                    {
                        //什么也不做
                    }
                    else
                    {

                        // With any other enum value a matching relation returns nothing, and the
                        // scan goes on.
                        if (accEnum == AccessRelationEnum.TableRelations)
                        {
                            return "true";
                        }
                        else if (accEnum == AccessRelationEnum.RelAttributes)
                        {
                            return Convert.ToString(relation.Attributes);
                        }
                        
                    }
                }

                // Reached when no relation returned a value, so an absent relation surfaces as
                // IllegalMarkParamException and is then logged and rethrown by the catch below.
                throw new IllegalMarkParamException("", "根据指定条件"+
                    "Table("+table+"）ForeignTable(" + foreignTable + ")"+"未找到考生作答Relation信息");
            }
            catch (Exception exp)
            {
                log.Debug("获取考生数据库中Relation信息时出错，出错信息为:" + exp.Message);
                throw exp;
            }
            finally
            {
                // Runs after the early returns as well, so the database and Access are closed on
                // every path.
                CloseAccess(ref access, ref db);
            }
        }
        #endregion

        #region 获取VB代码信息
        /// <summary>
        /// 获取考生作答信息中VB代码信息
        /// </summary>
        /// <param name="beginFlag">VB代码块开始标志</param>
        /// <param name="endFlag">VB代码块结束标志</param>
        /// <returns></returns>
        public string GetVBSourceCode(string beginFlag, string endFlag)
        {
            Microsoft.Office.Interop.Access.Application access = AccessAppMng.GetAccessAppIns();
            try
            {
                List<string> lines = new List<string>();
                access.OpenCurrentDatabase(AccessDBFile, false, "");
                int vbCount = access.VBE.ActiveVBProject.VBComponents.Count;
                Microsoft.Vbe.Interop.CodeModule codeModule;
                foreach (Microsoft.Vbe.Interop.VBComponent vbComp in access.VBE.ActiveVBProject.VBComponents)
                {
                    codeModule = vbComp.CodeModule;
                    // Empty modules are skipped. get_Lines(1, CountOfLines) returns the whole
                    // module text as one string.
                    if (codeModule.CountOfLines > 0)
                    {
                        lines.Add(codeModule.get_Lines(1, codeModule.CountOfLines));
                    }
                }
                // Each module's text is one list entry, in VBComponents order, and the flag search
                // runs over that list.
                return StringUtils.SubTextByFlag(lines,beginFlag,endFlag);
                 
            }
            catch (Exception exp)
            {
                log.Debug("获取VB代码信息时出错，出错信息为:" + exp.Message);
                throw exp;
            }
            finally
            {
                //关闭Access文件
                this.CloseReportAccess(ref access,null);
            }
             
        }
        #endregion 获取VB代码信息
        
    }
}
