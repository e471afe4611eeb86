/*
 * Answers one scoring question about a Visual FoxPro table, view or database container found under
 * the folder passed in as obj. PropKey picks the check, and its inputs come from TblViewName,
 * DbName and Define1 to Define3. Each check that uses VFP first tests that a file exists, then
 * starts its own FoxServer.FoxApplication, drives it with DoCmd commands and reads values with
 * Eval expressions, and hands that instance to VfpParseParamUtils.ClearVfpDb in a finally block.
 * Answers come back in KsAnswerTxt as "true", "false" or a read value, with ErrInfo or
 * KsAnswerDescription explaining failures; GetViewFields alone returns a KsAnswerOfStringList.
 * Several checks open the database container itself as a plain table and scan its Objecttype,
 * Objectname, Parentid, Objectid and Property columns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;

namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse.ParseParam
{
    ///<summary>
    ///解析Param中数据库与数据表属性数据的分析,功能包括
    /// 1，检测数据库中是否存在相应的数据表或视图(ChkDataTable)
    /// 2，检查视图是否存在(ChkExistView)
    /// 3，检测数据表是否删除(ChkDeleteTable)
    /// 4，检测表的索引(ChkTableIndex_Descending、ChkTableIndex_Format、ChkTableIndex_Name、ChkTableIndex_KEY)
    /// 5，获取数据库的属性(ChkDBGETPROP)
    /// 6，检测两个表的结构是否相同(ChkStruCopy)
    /// 7，检测表的结构(ChkTableStru)
    /// 8，检测数据库中表之间的关系(ChkCreateRelation)
    /// 9，获取视图的字段信息(GetViewFields)
    /// 10,获取视图的SQL语句(GetViewSQL)
    ///</summary>
    public partial class VfpParseParamOfDataTblView : VfpParseParamOfBase
    {
        /// <summary>
        /// Returns null only when obj is not a string. Exceptions raised while talking to VFP are
        /// caught per branch, logged and turned into ErrInfo, after which control falls through to
        /// the final return.
        /// </summary>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // The as-cast sends any non-string obj, not just null, to this early exit; obj is used
            // as the folder that holds the files under test.
            if (obj == null || obj as String == null)
            {
                log.Fatal("目标文件路径为空，程序返回。");
                return null;
            }
            // One result object is shared by every branch except GetViewFields, which builds its
            // own list answer.
            var result = new KsAnswerOfString();

            VpfPropKey.VfpDataTblViewEnum _attr = VpfPropKey.VfpDataTblViewEnum.NotSupport;
            try
            {
                // PropKey is matched to an enum member name ignoring case, so "chkdatatable"
                // selects ChkDataTable. A name that matches no member makes Enum.Parse throw, and
                // the catch maps that to NotSupport, so both cases share the rejection below.
                _attr = (VpfPropKey.VfpDataTblViewEnum)System.Enum.Parse(typeof(VpfPropKey.VfpDataTblViewEnum), this.PropKey, true);
            }
            catch (Exception)
            {
                _attr = VpfPropKey.VfpDataTblViewEnum.NotSupport;
            }
            if (_attr == VpfPropKey.VfpDataTblViewEnum.NotSupport)
            {
                result.ErrInfo = "不支持的属性类型！";
                return result;
            }
            if (_attr == VpfPropKey.VfpDataTblViewEnum.ChkDataTable)
            {
                //方法：判断数据库中是否更在相应的数据表或视图
                string _filepath = Path.Combine(obj.ToString(), this.TblViewName);
                // The table file is tested before any VFP instance is created, so a missing file
                // answers "false" with a description and no ErrInfo.
                if (!File.Exists(_filepath))
                {
                    result.KsAnswerDescription = "所操作的表名" + this.TblViewName + "不存在";
                    result.KsAnswerTxt = "false";
                    return result;
                }

                #region  VFP操作
                FoxServer.FoxApplication _FoxApplication = new FoxServer.FoxApplication();
                try
                {
                    _FoxApplication.DoCmd("ON ERROR CANCEL");
                    _FoxApplication.DoCmd("USE \"" + _filepath + "\"");

                    // Opening a table that belongs to a database also opens that database in VFP,
                    // so ADATABASES returns at least 1 for such a table and 0 for a free table.
                    // The same call fills the array gaDatabase, which is read below.
                    int _tbCount = _FoxApplication.Eval("ADATABASES(gaDatabase)");
                    if (_tbCount == 0)
                    {
                        result.KsAnswerTxt = "false";
                        result.ErrInfo = "给定表是自由表";
                        return result;
                    }
                    else
                    {
                        // Row 1, column 1 of gaDatabase is the name of the first open database.
                        // The answer here is that name rather than "true", so the expected answer
                        // must be the database name.
                        string _dbName = _FoxApplication.Eval("gaDatabase(1,1)");
                        result.KsAnswerTxt = _dbName;
                    }
                }
                catch (Exception ex)
                {
                    #region 错误处理程序
                    // Errors from any VFP call in this branch land here; ErrInfo names the check
                    // and the message, is logged, and KsAnswerTxt is left unset.
                    result.ErrInfo = "读取" + _attr.ToString() + "时出错，错误信息:" + ex.Message;
                    log.Error(result.ErrInfo);
                    #endregion
                }
                finally
                {
                    // Runs whether the branch returned, failed or threw, so every FoxApplication
                    // created above is passed to ClearVfpDb.
                    VfpParseParamUtils.ClearVfpDb(_FoxApplication);
                }
                #endregion
            }
            else if (_attr == VpfPropKey.VfpDataTblViewEnum.ChkExistView)
            {
                //方法：检查视图是否存在

                string _DBFilePath = Path.Combine(obj.ToString(), this.DbName);
                // Here DbName must name the database container file itself, because that file is
                // opened directly as a table below.
                if (!File.Exists(_DBFilePath))
                {
                    result.KsAnswerDescription = "所操作的数据库名" + this.DbName + "不存在";
                    result.KsAnswerTxt = "false";
                    return result;
                }

                #region  VFP操作
                FoxServer.FoxApplication _FoxApplication = new FoxServer.FoxApplication();
                try
                {
                    // The container is opened as an ordinary table with one record per object. SET
                    // DELETE ON then hides records marked deleted, so a view that was removed is
                    // not found.
                    _FoxApplication.DoCmd("USE \"" + _DBFilePath + "\"");
                    _FoxApplication.DoCmd("SET DELETE ON");
                    while (!_FoxApplication.Eval("EOF()"))
                    {
                        // Objecttype and Objectname are fixed-width character fields, so both are
                        // trimmed before the case-insensitive compare, and both must match for a
                        // hit.
                        if ((_FoxApplication.Eval("ObjectType").ToString().Trim().Equals("view", StringComparison.OrdinalIgnoreCase)) && ((_FoxApplication.Eval("ObjectName").ToString().Trim()).Equals(this.TblViewName, StringComparison.OrdinalIgnoreCase)))
                        {
                            // Returning from inside try still runs the finally block, and because
                            // this return comes first, the "false" assigned after the block never
                            // overwrites it.
                            result.KsAnswerTxt = "true";
                            return result;
                        }
                        // SKIP advances one record, and the loop ends when EOF() becomes true
                        // after the last record.
                        _FoxApplication.DoCmd("SKIP");
                    }
                }
                catch (Exception ex)
                {
                    #region 错误处理程序
                    result.ErrInfo = "读取" + _attr.ToString() + "时出错，错误信息:" + ex.Message;
                    log.Error(result.ErrInfo);
                    #endregion
                }
                finally
                {
                    // Turning the setting back off before the instance is cleared undoes the SET
                    // DELETE ON from the try block, even when an exception was thrown.
                    _FoxApplication.DoCmd("SET DELETE OFF");
                    VfpParseParamUtils.ClearVfpDb(_FoxApplication);
                }
                #endregion
                // Reached when the scan ends without a match and also after a caught exception, so
                // an error yields "false" together with ErrInfo.
                result.KsAnswerTxt = "false";

            }
            else if (_attr == VpfPropKey.VfpDataTblViewEnum.ChkDeleteTable)
            {
                //方法：检查数据表是否删除

                string _filepath = Path.Combine(obj.ToString(), this.TblViewName);
                // Success means the file is absent, so no VFP instance is needed. An existing file
                // gives "false" with ErrInfo naming it.
                if (File.Exists(_filepath))
                {
                    result.ErrInfo = "要删除的文件" + this.TblViewName + "存在!";
                    result.KsAnswerTxt = "false";
                    return result;
                }
                else
                {
                    result.KsAnswerTxt = "true";
                }
            }
            else if ((_attr == VpfPropKey.VfpDataTblViewEnum.ChkTableIndex_Descending) || (_attr == VpfPropKey.VfpDataTblViewEnum.ChkTableIndex_Format) || (_attr == VpfPropKey.VfpDataTblViewEnum.ChkTableIndex_Name) || (_attr == VpfPropKey.VfpDataTblViewEnum.ChkTableIndex_KEY))
            {
                // DbName must name an existing file for the index checks to run, while the table
                // actually opened below is TblViewName.
                string _filepath = Path.Combine(obj.ToString(), this.DbName);
                if (!File.Exists(_filepath))
                {
                    result.KsAnswerDescription = "所操作的表名" + this.DbName + "不存在";
                    result.KsAnswerTxt = "false";
                    return result;
                }
                #region  VFP操作
                FoxServer.FoxApplication _FoxApplication = new FoxServer.FoxApplication();
                try
                {
                    _FoxApplication.DoCmd("ON ERROR CANCEL");
                    _FoxApplication.DoCmd("USE \"" + Path.Combine(obj.ToString(), this.TblViewName) + "\"");
                    // The table's work area is selected by the name TblViewName so that the index
                    // commands below act on it.
                    _FoxApplication.DoCmd("SELECT " + this.TblViewName);
                    try
                    {
                        // Define1 names the index tag to make current, and all four index checks
                        // then read DESCENDING(), PRIMARY(), TAG() or KEY() for that order. A tag
                        // that cannot be set is reported in ErrInfo and returned without logging,
                        // and the outer finally still clears VFP.
                        _FoxApplication.DoCmd("SET ORDER TO " + this.Define1);
                    }
                    catch
                    {
                        result.ErrInfo = "考生设置索引关键字(" + this.Define1 + ")产生错误";
                        return result;
                    }
                    // Define3 "A" passes when the current order is ascending and "D" when it is
                    // descending. An empty Define3 passes without reading the index, and any other
                    // value leaves both KsAnswerTxt and ErrInfo unset.
                    if (_attr == VpfPropKey.VfpDataTblViewEnum.ChkTableIndex_Descending)
                    {
                        //方法：检测表的索引排序是否是升序还是降序   Define3：A 或者D,不区分大小写
                        if (string.IsNullOrEmpty(this.Define3))
                        {
                            result.KsAnswerTxt = "true";
                        }
                        else
                        {
                            if ("A".Equals(this.Define3, StringComparison.OrdinalIgnoreCase))
                            {
                                if (!_FoxApplication.Eval("DESCENDING()"))
                                {
                                    result.KsAnswerTxt = "true";
                                }
                                else
                                {
                                    result.ErrInfo = "要求按升序排序";
                                }
                            }
                            else if ("D".Equals(this.Define3, StringComparison.OrdinalIgnoreCase))
                            {
                                if (_FoxApplication.Eval("DESCENDING()"))
                                {
                                    result.KsAnswerTxt = "true";
                                }
                                else
                                {
                                    result.ErrInfo = "要求按降序排序";
                                }
                            }
                        }
                        return result;
                    }
                    else if (_attr == VpfPropKey.VfpDataTblViewEnum.ChkTableIndex_Format)
                    {
                        //方法：检测表的索引格式是否是xxx   Define2:P 主索引、C 候选索引、U 唯一索引、O普通索引
                        if (string.IsNullOrEmpty(this.Define2))
                        {
                            result.KsAnswerTxt = "true";
                            return result;
                        }
                        // The Define2 letters P, C and U test PRIMARY(), CANDIDATE() and UNIQUE(),
                        // and O passes only when none of the three is true; an empty Define2 has
                        // already passed above.
                        if ("P".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
                        {
                            //索引是主索引
                            if (!((bool)_FoxApplication.Eval("PRIMARY()")))
                            {
                                result.ErrInfo = "未设置主索引";
                            }
                        }
                        else if ("C".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
                        {
                            //索引是候选索引
                            if (!((bool)_FoxApplication.Eval("CANDIDATE()")))
                            {
                                result.ErrInfo = "未设置候选索引";
                            }
                        }
                        else if ("U".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
                        {
                            //索引是唯一索引
                            if (!((bool)_FoxApplication.Eval("UNIQUE()")))
                            {
                                result.ErrInfo = "未设置候选索引";
                            }
                        }
                        else if ("O".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
                        {
                            //索引是普通索引
                            if (!_FoxApplication.Eval("PRIMARY()") && !(bool)_FoxApplication.Eval("CANDIDATE()") && !(bool)_FoxApplication.Eval("UNIQUE()"))
                            {
                                result.KsAnswerTxt = "true";
                            }
                            else
                            {
                                result.ErrInfo = "未设置普通索引";
                            }
                        }
                        // For P, C and U the answer becomes "true" only when no ErrInfo was set. A
                        // Define2 letter outside the four listed reaches here with ErrInfo empty
                        // and also passes.
                        if (string.IsNullOrEmpty(result.ErrInfo))
                        {
                            result.KsAnswerTxt = "true";
                        }
                        return result;
                    }
                    else if (_attr == VpfPropKey.VfpDataTblViewEnum.ChkTableIndex_Name)
                    {
                        //方法：检测表的索引名是否是xxx   Define1:索引为XXX
                        if (!string.IsNullOrEmpty(this.Define1))
                        {
                            // TAG() returns the tag name of the current order. That name is
                            // compared, ignoring case, with Define1, the same value used as the
                            // tag name in SET ORDER.
                            if (!(Convert.ToString(_FoxApplication.Eval("TAG()")).Trim().Equals(Define1, StringComparison.OrdinalIgnoreCase)))
                            {
                                result.ErrInfo = "设置的关键字(" + this.Define1 + ")错误";
                                return result;
                            }
                        }
                        // With an empty Define1 the tag comparison is skipped and the check
                        // passes.
                        result.KsAnswerTxt = "true";
                        return result;
                    }
                    else if (_attr == VpfPropKey.VfpDataTblViewEnum.ChkTableIndex_KEY)
                    {
                        //方法：检测表的索引关键字是
                        result.KsAnswerTxt = _FoxApplication.Eval("KEY()");
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    #region 错误处理程序
                    result.ErrInfo = "读取" + _attr.ToString() + "时出错，错误信息:" + ex.Message;
                    log.Error(result.ErrInfo);
                    #endregion
                }
                finally
                {
                    VfpParseParamUtils.ClearVfpDb(_FoxApplication);
                }
                #endregion
            }
            else if (_attr == VpfPropKey.VfpDataTblViewEnum.ChkDBGETPROP)
            {
                //方法：判断数据库中是否在数据库中添加注释
                string _DBFilePath = Path.Combine(obj.ToString(), this.DbName);
                if (!File.Exists(_DBFilePath))
                {
                    result.KsAnswerDescription = "所操作的数据库名" + this.DbName + "不存在";
                    result.KsAnswerTxt = "false";
                    return result;
                }
                #region  VFP操作
                FoxServer.FoxApplication _FoxApplication = new FoxServer.FoxApplication();
                try
                {
                    // The database is opened with OPEN DATABASE so that DBGETPROP can look up its
                    // properties.
                    _FoxApplication.DoCmd("OPEN DATABASE \"" + _DBFilePath + "\"");
                    // Define1 is appended directly after DBGETPROP, so it must carry the
                    // parentheses and arguments. For example, Define1
                    // "('orders','TABLE','Comment')" evaluates
                    // DBGETPROP('orders','TABLE','Comment'), and whatever comes back becomes the
                    // answer.
                    string _rlt = _FoxApplication.Eval("DBGETPROP" + this.Define1);
                    result.KsAnswerTxt = _rlt;
                    return result;
                }
                catch (Exception ex)
                {
                    #region 错误处理程序
                    result.ErrInfo = "读取" + _attr.ToString() + "时出错，错误信息:" + ex.Message;
                    log.Error(result.ErrInfo);
                    #endregion
                }
                finally
                {
                    VfpParseParamUtils.ClearVfpDb(_FoxApplication);
                }
                #endregion
            }
            else if (_attr == VpfPropKey.VfpDataTblViewEnum.ChkStruCopy)
            {
                //方法：检测表的结构是否复制一致   
                string _DBFilePath = Path.Combine(obj.ToString(), this.DbName);
                if (!File.Exists(_DBFilePath))
                {
                    result.KsAnswerDescription = "所操作的表名" + this.DbName + "不存在";
                    result.KsAnswerTxt = "false";
                    return result;
                }
                #region  VFP操作
                FoxServer.FoxApplication _FoxApplication = new FoxServer.FoxApplication();
                string _Define2 = this.Define2;
                string _Define3 = this.Define3;
                try
                {
                    _FoxApplication.DoCmd("ON ERROR CANCEL");
                    // SELECT 0 moves to the lowest unused work area, so the student table and the
                    // reference table each keep their own area instead of the second USE closing
                    // the first.
                    _FoxApplication.DoCmd("SELECT 0");
                    _FoxApplication.DoCmd("USE \"" + System.IO.Path.Combine(obj.ToString(), this.TblViewName) + "\"");
                    //这是考生设置的数据库视图
                    int _numFields = _FoxApplication.Eval("FCOUNT('" + this.TblViewName + "')");
                    int _RECCOUNT = _FoxApplication.Eval("RECCOUNT('" + this.TblViewName + "')");
                    int _ACount = _FoxApplication.Eval("AFIELDS(std1)");

                    _FoxApplication.DoCmd("SELECT 0");
                    // The reference table comes from scoringResourcePath joined with Define1, not
                    // from the folder under test, and its field rows go into std2.
                    _FoxApplication.DoCmd("USE \"" + System.IO.Path.Combine(scoringResourcePath, this.Define1) + "\"");

                    int _numFields_o = _FoxApplication.Eval("FCOUNT('" + this.Define1 + "')");
                    int _RECCOUNT_o = _FoxApplication.Eval("RECCOUNT('" + this.Define1 + "')");
                    int _ACount_o = _FoxApplication.Eval("AFIELDS(std2)");
                    string _rltStr = "";
                    string _matchedFields = "";
                    // Define3 picks which counts must agree: "" checks both the field and record
                    // counts, "1" only the field count, "2" only the record count. Any other
                    // value, null included, skips both tests. A mismatch returns "false" with both
                    // counts in the description.
                    if (_numFields != _numFields_o && (Define3 == "" || Define3 == "1"))
                    {
                        result.KsAnswerDescription = "两表的字段数量不相同，" + DbName + "表的字段数量：" + _numFields + "; " + this.Define1 + "表的字段数量：" + _numFields_o + ";";
                        result.KsAnswerTxt = "false";
                        return result;
                    }
                    if (_RECCOUNT != _RECCOUNT_o && (Define3 == "" || Define3 == "2"))
                    {
                        result.KsAnswerDescription = "两表的记录数不相同，" + DbName + "表的共" + _RECCOUNT + "条记录; " + this.Define1 + "表共" + _RECCOUNT_o + "条记录数;";
                        result.KsAnswerTxt = "false";
                        return result;
                    }
                    // Each reference field in std2 is searched for among the student fields in
                    // std1, whatever its position. With Define2 "" or "1" a match needs equal name
                    // and type; otherwise width and decimals must match too.
                    for (int iloop = 1; iloop <= _ACount_o; iloop++)
                    {
                        int i;
                        for (i = 1; i <= _ACount; i++)
                        {
                            if (_Define2 == "" || _Define2 == "1")
                            {
                                if (_FoxApplication.Eval("std2(" + iloop.ToString() + ",1)") == _FoxApplication.Eval("std1(" + i.ToString() + ",1)") &&
                                    _FoxApplication.Eval("std2(" + iloop.ToString() + ",2)") == _FoxApplication.Eval("std1(" + i.ToString() + ",2)"))
                                {
                                    // Matched fields are recorded from the student side as
                                    // NAME(TYPE); or NAME(TYPE,WIDTH,DEC); for the description
                                    // shown on success.
                                    _matchedFields += _FoxApplication.Eval("std1(" + i.ToString() + ",1)") + "(" + _FoxApplication.Eval("std1(" + i.ToString() + ",2)") + ");";
                                    break;
                                }
                            }
                            else
                            {
                                if (_FoxApplication.Eval("std2(" + iloop.ToString() + ",1)") == _FoxApplication.Eval("std1(" + i.ToString() + ",1)") &&
                                    _FoxApplication.Eval("std2(" + iloop.ToString() + ",2)") == _FoxApplication.Eval("std1(" + i.ToString() + ",2)") &&
                                    _FoxApplication.Eval("std2(" + iloop.ToString() + ",3)") == _FoxApplication.Eval("std1(" + i.ToString() + ",3)") &&
                                    _FoxApplication.Eval("std2(" + iloop.ToString() + ",4)") == _FoxApplication.Eval("std1(" + i.ToString() + ",4)"))
                                {
                                    _matchedFields += _FoxApplication.Eval("std1(" + i.ToString() + ",1)") + "(" + _FoxApplication.Eval("std1(" + i.ToString() + ",2)") + ",";
                                    _matchedFields += _FoxApplication.Eval("std1(" + i.ToString() + ",3)") + "," + _FoxApplication.Eval("std1(" + i.ToString() + ",4)") + ");";
                                    break;
                                }
                            }
                        }
                        // When the inner loop finishes without break, i equals _ACount + 1,
                        // marking the reference field as missing; it is written as
                        // NAME(TYPE,WIDTH,DEC); and the outer loop stops, so only the first
                        // missing field is reported. Example: reference fields A and B against a
                        // student table holding only B: A fails at i = 1, i becomes 2 > 1, _rltStr
                        // holds A's entry, and B is never checked.
                        if (i > _ACount)
                        {
                            _rltStr += _FoxApplication.Eval("std2(" + iloop.ToString() + ",1)") + "(" + _FoxApplication.Eval("std2(" + iloop.ToString() + ",2)") + ",";
                            _rltStr += _FoxApplication.Eval("std2(" + iloop.ToString() + ",3)") + "," + _FoxApplication.Eval("std2(" + iloop.ToString() + ",4)") + ");";
                            break;
                        }
                    }
                    if (string.IsNullOrWhiteSpace(_rltStr))
                    {
                        _matchedFields = DbName + "表 " + _matchedFields;
                        // The record count is appended for Define3 "" or "1", the same values that
                        // enable the field-count test above.
                        if (_Define3 == "" || _Define3 == "1")
                        {
                            _matchedFields = _matchedFields + "共" + _RECCOUNT + "条记录; ";
                        }
                        result.KsAnswerDescription = _matchedFields;
                        result.KsAnswerTxt = "true";
                        return result;
                    }
                    else
                    {
                        result.KsAnswerDescription = "'" + DbName + "'表不存在字段结构：" + _rltStr;
                        result.KsAnswerTxt = "false";
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    #region 错误处理程序
                    result.ErrInfo = "读取" + _attr.ToString() + "时出错，错误信息:" + ex.Message;
                    log.Error(result.ErrInfo);
                    #endregion
                }
                finally
                {
                    VfpParseParamUtils.ClearVfpDb(_FoxApplication);
                }
                #endregion
            }
            else if (_attr == VpfPropKey.VfpDataTblViewEnum.ChkTableStru)
            {
                //方法：检测表的结构  
                string _DBFilePath = Path.Combine(obj.ToString(), this.DbName);
                if (!File.Exists(_DBFilePath))
                {
                    result.KsAnswerDescription = "所操作的表名" + this.DbName + "不存在";
                    result.KsAnswerTxt = "false";
                    return result;
                }
                #region  VFP操作
                FoxServer.FoxApplication _FoxApplication = new FoxServer.FoxApplication();
                string _Define2 = this.Define2;
                try
                {
                    _FoxApplication.DoCmd("ON ERROR CANCEL");
                    _FoxApplication.DoCmd("SELECT 0");
                    // As in ChkStruCopy, DbName is only tested for existence while TblViewName is
                    // the table whose fields are read, and AFIELDS(std1) must follow this USE so
                    // that it reads that table.
                    _FoxApplication.DoCmd("USE \"" + System.IO.Path.Combine(obj.ToString(), this.TblViewName) + "\"");
                    //这是考生设置的数据库视图
                    int _numFields = _FoxApplication.Eval("FCOUNT('" + this.TblViewName + "')");
                    int _RECCOUNT = _FoxApplication.Eval("RECCOUNT('" + this.TblViewName + "')");
                    int _ACount = _FoxApplication.Eval("AFIELDS(std1)");

                    string _rltStr = "";
                    // Define2 sets the format of each field entry: "" or "1" gives NAME(TYPE);,
                    // "2" gives NAME;, and any other value gives NAME(TYPE,WIDTH,DEC);. For fields
                    // ID char 10 and QTY numeric 5,0 with Define2 "3", the answer is
                    // "ID(C,10,0);QTY(N,5,0);".
                    for (int i = 1; i <= _ACount; i++)
                    {
                        if (_Define2 == "" || _Define2 == "1")
                        {
                            _rltStr = _rltStr + (string)_FoxApplication.Eval("std1(" + i.ToString() + ",1)") + "(" + (string)_FoxApplication.Eval("std1(" + i.ToString() + ",2)") + ");";
                            continue;
                        }
                        if (_Define2 == "2")
                        {
                            _rltStr = _rltStr + (string)_FoxApplication.Eval("std1(" + i.ToString() + ",1)") + ";";
                            continue;
                        }
                        _rltStr = _rltStr + (string)_FoxApplication.Eval("std1(" + i.ToString() + ",1)") + "(" + (string)_FoxApplication.Eval("std1(" + i.ToString() + ",2)") + ",";
                        _rltStr = _rltStr + _FoxApplication.Eval("std1(" + i.ToString() + ",3)") + "," + _FoxApplication.Eval("std1(" + i.ToString() + ",4)") + ");";
                    }
                    // No comparison is made here; the built string is the whole answer text.
                    result.KsAnswerTxt = _rltStr;
                }
                catch (Exception ex)
                {
                    #region 错误处理程序
                    result.ErrInfo = "读取" + _attr.ToString() + "时出错，错误信息:" + ex.Message;
                    log.Error(result.ErrInfo);
                    #endregion
                }
                finally
                {
                    VfpParseParamUtils.ClearVfpDb(_FoxApplication);
                }
                #endregion
            }
            else if (_attr == VpfPropKey.VfpDataTblViewEnum.ChkCreateRelation)
            {
                //方法：检测数据库中表之间的关系
                string _DBFilePath = Path.Combine(obj.ToString(), this.DbName);
                if (!File.Exists(_DBFilePath))
                {
                    result.KsAnswerDescription = "所操作的数据库名" + this.DbName + "不存在";
                    result.KsAnswerTxt = "false";
                    return result;
                }
                #region  VFP操作
                FoxServer.FoxApplication _FoxApplication = new FoxServer.FoxApplication();

                try
                {
                    // As in ChkExistView, the container is opened as a table with deleted records
                    // hidden, and SET ORDER TO 2 is applied before any LOCATE runs.
                    _FoxApplication.DoCmd("USE \"" + _DBFilePath + "\"");
                    _FoxApplication.DoCmd("SET DELETE ON");
                    _FoxApplication.DoCmd("SET ORDER TO 2");
                    string _tbNames = this.TblViewName;
                    // TblViewName holds a comma-separated list of table names, with empty entries
                    // dropped, so "a,,b" gives a and b. Each name must exist as a Table record
                    // whose Parentid is 1.
                    string[] _alltb = _tbNames.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    string _rltStr = "";
                    for (int i = 0; i < _alltb.Length; i++)
                    {
                        // LOCATE leaves the record pointer at EOF when nothing matches, which is
                        // how a missing table is detected. Names compare exactly here, unlike the
                        // view lookup below, which lowers case.
                        _FoxApplication.DoCmd("LOCATE FOR parentid=1.AND.ALLTRIM(Objecttype)='Table'.AND.ALLTRIM(Objectname)='" + _alltb[i] + "'");
                        if (_FoxApplication.Eval("EOF()"))
                        {
                            _rltStr = _rltStr + _alltb[i] + "、";
                        }
                    }
                    // Missing names are joined with 、 and the trailing separator is trimmed, so
                    // missing b and c give "b、c". In that case ErrInfo is set and KsAnswerTxt
                    // stays unset.
                    if (_rltStr != "")
                    {
                        result.ErrInfo = "在数据库‘" + DbName + "’中未找到表 " + _rltStr.Trim(new char[] { '、' }) + ";";
                        return result;
                    }

                    //统计表之间的关系数量
                    int _relCount = 0;
                    // Counts every Relation record in the container, not only those tied to the
                    // listed tables. CONTINUE repeats the last LOCATE condition until EOF, and the
                    // count as text, such as "2", is the answer.
                    _FoxApplication.DoCmd("LOCATE FOR ALLTRIM(Objecttype)='Relation'");
                    while (!_FoxApplication.Eval("EOF()"))
                    {
                        _relCount++;
                        _FoxApplication.DoCmd("CONTINUE");
                    }
                    result.KsAnswerTxt = _relCount.ToString();
                }
                catch (Exception ex)
                {
                    #region 错误处理程序
                    result.ErrInfo = "读取" + _attr.ToString() + "时出错，错误信息:" + ex.Message;
                    log.Error(result.ErrInfo);
                    #endregion
                }
                finally
                {
                    _FoxApplication.DoCmd("SET DELETE OFF");
                    VfpParseParamUtils.ClearVfpDb(_FoxApplication);
                }
                #endregion
            }
            else if ((_attr == VpfPropKey.VfpDataTblViewEnum.GetViewSQL) || (_attr == VpfPropKey.VfpDataTblViewEnum.GetViewFields))
            {
                //方法：检测视图的SQL语句
                string _DBFilePath = Path.Combine(obj.ToString(), this.DbName);
                if (!File.Exists(_DBFilePath))
                {
                    result.KsAnswerDescription = "所操作的数据库名" + this.DbName + "不存在";
                    result.KsAnswerTxt = "false";
                    return result;
                }
                #region  VFP操作
                FoxServer.FoxApplication _FoxApplication = new FoxServer.FoxApplication();

                try
                {
                    _FoxApplication.DoCmd("USE \"" + _DBFilePath + "\"");
                    _FoxApplication.DoCmd("SET DELETE ON");
                    // The view is found by trimmed, lower-cased Objecttype and Objectname, so name
                    // case does not matter, and Parentid 1 is required as in the table lookup
                    // above.
                    _FoxApplication.DoCmd("LOCATE FOR Parentid = 1 and trim(lower(Objecttype))='view' and trim(lower(Objectname))='" + TblViewName.ToLower() + "'");

                    if (_FoxApplication.Eval("EOF()"))
                    {
                        result.ErrInfo = "在数据库‘" + DbName + "’中未找到视图名‘" + TblViewName + "’";
                        return result;
                    }

                    // The view record's Objectid is kept so that its field records, whose Parentid
                    // holds this id, can be found below.
                    string _Aid = (string)System.Convert.ToString(_FoxApplication.Eval("Objectid"));


                    if (_attr == VpfPropKey.VfpDataTblViewEnum.GetViewSQL)
                    {
                        // The code treats the Property memo as text with the SQL after other
                        // characters: \0, \b and \v are removed, and everything before the first
                        // "select", in any case, is cut off, so "\0\bSELECT * FROM t " becomes
                        // "SELECT * FROM t". If no "select" appears, the cleaned text is returned
                        // whole.
                        String _rltStr = System.Convert.ToString(_FoxApplication.Eval("Property"));
                        if (!string.IsNullOrEmpty(_rltStr))
                        {
                            //得到Select之后的查询语句数据
                            _rltStr = _rltStr.Replace("\0", "").Replace("\b", "").Replace("\v", "");
                            int idx = _rltStr.ToLower().IndexOf("SELECT".ToLower());
                            if (idx!=-1)
                            {
                                _rltStr = _rltStr.Substring(idx).Trim();
                            }
                        }
                        result.KsAnswerTxt = _rltStr;
                        return result;
                    }
                    else if (_attr == VpfPropKey.VfpDataTblViewEnum.GetViewFields)
                    {
                        // Each field of the view is a record whose Parentid equals the view's
                        // Objectid. LOCATE and then CONTINUE walk these records in file order,
                        // collecting trimmed names.
                        _FoxApplication.DoCmd("LOCATE FOR Parentid=" + _Aid + " and trim(lower(Objecttype))='field'");
                        List<string> _allfields = new List<string>();
                        string _afieldstr = "";
                        //记录数据库记录集合
                        while (!_FoxApplication.Eval("EOF()"))
                        {
                            _afieldstr = System.Convert.ToString(_FoxApplication.Eval("objectname"));
                            _allfields.Add(_afieldstr.Trim());
                            _FoxApplication.DoCmd("CONTINUE");
                        }

                        // This branch returns a separate KsAnswerOfStringList, so nothing set on
                        // result reaches the caller, and the finally block still runs after this
                        // return.
                        KsAnswerOfStringList _rlt = new KsAnswerOfStringList();
                        _rlt.LstResult = _allfields;
                        return _rlt;
                    }
                }
                catch (Exception ex)
                {
                    #region 错误处理程序
                    result.ErrInfo = "读取" + _attr.ToString() + "时出错，错误信息:" + ex.Message;
                    log.Error(result.ErrInfo);
                    #endregion
                }
                finally
                {
                    // As in ChkExistView, deleted records are shown again before VFP is cleared.
                    _FoxApplication.DoCmd("SET DELETE OFF");
                    VfpParseParamUtils.ClearVfpDb(_FoxApplication);
                }
                #endregion
            }
            // Reached by ChkDeleteTable when the file is absent, by ChkDataTable and ChkTableStru
            // on success, after ChkExistView's "false", and by any branch whose VFP work ended in
            // a caught exception.
            return result;
        }


    }
}
