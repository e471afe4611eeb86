/*
 * Checks an examinee's answer inside a Visual FoxPro form file by opening that file as a table
 * through a FoxServer application object and reading the Class, ObjName, Baseclass and Properties
 * columns of its rows. GetKsAnswer turns PropKey into a VfpFormEnum value, checks that the form
 * file exists under the folder passed in obj, and then switches on the value. Property lookups go
 * through GetProperty and then VfpParseParamUtils.FindFormPropValueBy. The open-form and
 * cursor-row checks issue FoxPro commands directly. Each FoxApplication created here is passed to
 * ClearVfpDb in a finally block, and most failures are reported through ErrInfo on the returned
 * answer.
 */
using FoxServer;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.VisualFoxPro.FindParse.VpfPropKey;
using System;
using System.IO;

namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse.ParseParam
{
    /// <summary>
    /// Form属性获取参数
    /// </summary>
    public class VfpParseParamOfForm : VfpParseParamOfBase
    {
        /// <summary>
        /// 指定的VFP项目文件中的FORM文件名
        /// </summary>
        public string FormFile { get; set; }

        /// <summary>
        /// Form CLASS名
        /// </summary>
        public string FormClsName { get; set; }

        /// <summary>
        /// Form NAME名
        /// </summary>
        public string FormName { get; set; }


        /// <summary>
        /// obj must be a string holding the folder that contains the form file. The method always
        /// returns a KsAnswerOfString, with the result in KsAnswerTxt (and sometimes
        /// KsAnswerDescription) or the reason it failed in ErrInfo.
        /// </summary>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString rtnKsAnswer = new KsAnswerOfString();

            string txt;

            // The `as string` test also rejects a non-string obj, so the later obj.ToString()
            // calls always work on the folder path itself.
            if (obj == null || obj as string == null)
            {
                txt = "目标文件路径为空，程序返回。";
                log.Fatal(txt);
                rtnKsAnswer.ErrInfo = txt;
                return rtnKsAnswer;
            }

            // 提取属性
            VfpFormEnum vfpPropKeyType = VfpFormEnum.NotSupport;

            try
            {
                // The ignoreCase argument is true, so a PropKey of "width" maps to Width. An
                // unknown name makes Enum.Parse throw, and the catch turns it into NotSupport, so
                // unknown keys and an explicit NotSupport both end at the check below.
                vfpPropKeyType = (VfpFormEnum)Enum.Parse(typeof(VfpFormEnum), base.PropKey, true);
            }
            catch (Exception)
            {
                vfpPropKeyType = VfpFormEnum.NotSupport;
            }

            if (vfpPropKeyType == VfpFormEnum.NotSupport)
            {
                rtnKsAnswer.ErrInfo = "不支持的属性类型！";
                return rtnKsAnswer;
            }

            // FormFile is taken relative to the folder in obj; for example "answers" plus
            // "form1.scx" gives "answers\form1.scx". If FormFile is already rooted, Path.Combine
            // returns it unchanged.
            string vfpFile = Path.Combine(obj.ToString(), FormFile);
            if (!File.Exists(vfpFile))
            {
                rtnKsAnswer.ErrInfo = "未找到Form文件:" + FormFile;
                return rtnKsAnswer;
            }
            string errMsg = string.Empty;

            // The original-case PropKey is kept because it is also the property name searched for
            // in the Properties text.
            string srcPropKey = base.PropKey;

            switch (vfpPropKeyType)
            {
                // Each of these types reads the row of one named object and returns the value of
                // the property whose name is PropKey itself.
                case VfpFormEnum.Width:
                case VfpFormEnum.Height:
                case VfpFormEnum.Top:
                case VfpFormEnum.Left:
                case VfpFormEnum.Movable:
                case VfpFormEnum.Caption:
                case VfpFormEnum.Default:
                case VfpFormEnum.WindowType:
                case VfpFormEnum.CursorSource:
                case VfpFormEnum.Name:
                case VfpFormEnum.ParentAlias:
                case VfpFormEnum.ChildAlias:
                case VfpFormEnum.RelationalExpr:
                case VfpFormEnum.AutoCenter:
                case VfpFormEnum.TabIndex:
                case VfpFormEnum.RowSource:
                case VfpFormEnum.RowSourceType:
                    // The names are lowercased because GetProperty compares them with
                    // LOWER(ALLTRIM(...)) of the table columns.
                    string propFindResult = GetProperty(vfpFile, FormClsName.ToLower(), FormName.ToLower(), out errMsg);
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        rtnKsAnswer.ErrInfo = errMsg;
                        return rtnKsAnswer;
                    }
                    string formPropAnswerObj = VfpParseParamUtils.FindFormPropValueBy(propFindResult, srcPropKey);
                    // FindFormPropValueBy returns this sentinel when the property is absent from
                    // the Properties text. An absent property is reported as an error here, not
                    // read as a default value.
                    if (!"@@@NotFound###".Equals(formPropAnswerObj))
                    {
                        rtnKsAnswer.KsAnswerTxt = formPropAnswerObj;
                    }
                    else
                    {
                        rtnKsAnswer.ErrInfo = "未找到指定的考生作答：" + PropKey;
                    }
                    return rtnKsAnswer;
                // This uses the same row lookup as above, but searches for the property named by
                // PropKeyParam; PropKey only selects this branch.
                case VfpFormEnum.ChkModifyForm:
                    propFindResult = GetProperty(vfpFile, FormClsName.ToLower(), FormName.ToLower(), out errMsg);
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        rtnKsAnswer.ErrInfo = errMsg;
                        return rtnKsAnswer;
                    }
                    string valueOfPropKeyParam = VfpParseParamUtils.FindFormPropValueBy(propFindResult, PropKeyParam);

                    if (!"@@@NotFound###".Equals(valueOfPropKeyParam))
                    {
                        rtnKsAnswer.KsAnswerTxt = valueOfPropKeyParam;
                    }
                    else
                    {
                        rtnKsAnswer.ErrInfo = "未找到指定的考生作答：" + PropKeyParam;
                    }

                    return rtnKsAnswer;
                case VfpFormEnum.ChkTabTwoControl:
                    // FormName holds two object names separated by semicolons, for example
                    // "Text1;Text2". Empty entries are dropped, so "Text1;;Text2" still yields two
                    // names.
                    string[] ctl2Name = FormName.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                    string orginFormName = string.Empty, lastFormName = string.Empty, description = "";

                    // On failure, the error message has the name of the object that was not found
                    // appended to it.
                    propFindResult = GetProperty(vfpFile, FormClsName.ToLower(), ctl2Name[0].ToLower(), out errMsg);
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        rtnKsAnswer.ErrInfo = errMsg + ctl2Name[0];
                        return rtnKsAnswer;
                    }
                    else
                    {
                        string ctl2TabIndex1 = VfpParseParamUtils.FindFormPropValueBy(propFindResult, "TabIndex");
                        if ("@@@NotFound###".Equals(ctl2TabIndex1))
                        {
                            rtnKsAnswer.ErrInfo = "未找到指定的考生作答：" + ctl2Name[0] + "[TabIndex]属性";
                            return rtnKsAnswer;
                        }

                        propFindResult = GetProperty(vfpFile, FormClsName.ToLower(), ctl2Name[1].ToLower(), out errMsg);
                        if (!string.IsNullOrEmpty(errMsg))
                        {
                            rtnKsAnswer.ErrInfo = errMsg + ctl2Name[1];
                            return rtnKsAnswer;
                        }
                        else
                        {
                            string ctl2TabIndex2 = VfpParseParamUtils.FindFormPropValueBy(propFindResult, "TabIndex");
                            if ("@@@NotFound###".Equals(ctl2TabIndex2))
                            {
                                rtnKsAnswer.ErrInfo = "未找到指定的考生作答：" + ctl2Name[1] + "[TabIndex]属性";
                                return rtnKsAnswer;
                            }

                            // The answer codes are "0" when the first TabIndex is greater, "1"
                            // when it is smaller and "2" when they are equal. For example,
                            // TabIndex 3 and 5 give "1" with the description "Text1[TabIndex]=3 ;
                            // Text2[TabIndex]=5 ;（小于）".
                            if (Convert.ToInt32(ctl2TabIndex1) > Convert.ToInt32(ctl2TabIndex2))
                            {
                                rtnKsAnswer.KsAnswerTxt = "0";
                                description = ctl2Name[0] + "[TabIndex]=" + ctl2TabIndex1.ToString() + " ; " + ctl2Name[1] + "[TabIndex]=" + ctl2TabIndex2.ToString() + " ;（大于） ";
                            }
                            else if (Convert.ToInt32(ctl2TabIndex1) < Convert.ToInt32(ctl2TabIndex2))
                            {
                                rtnKsAnswer.KsAnswerTxt = "1";
                                description = ctl2Name[0] + "[TabIndex]=" + ctl2TabIndex1.ToString() + " ; " + ctl2Name[1] + "[TabIndex]=" + ctl2TabIndex2.ToString() + " ;（小于）  ";
                            }
                            else if (Convert.ToInt32(ctl2TabIndex1) == Convert.ToInt32(ctl2TabIndex2))
                            {
                                rtnKsAnswer.KsAnswerTxt = "2";
                                description = ctl2Name[0] + "[TabIndex]=" + ctl2TabIndex1.ToString() + " ; " + ctl2Name[1] + "[TabIndex]=" + ctl2TabIndex2.ToString() + " ; （等于） ";
                            }

                            rtnKsAnswer.KsAnswerDescription = description;

                            return rtnKsAnswer;
                        }
                    }
                // This checks whether a property was moved off its default. PropKeyParam is
                // expected as a name=value fragment such as "Width=100".
                case VfpFormEnum.CtlWidthDefault:
                    propFindResult = GetProperty(vfpFile, FormClsName.ToLower(), FormName.ToLower(), out errMsg);
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        rtnKsAnswer.ErrInfo = errMsg;
                        return rtnKsAnswer;
                    }
                    // Quotes and spaces are stripped first, so `Width = "100"` becomes
                    // `Width=100`. The search is then a case-insensitive substring match against
                    // PropKeyParam.
                    propFindResult = propFindResult.Replace("\"", "").Replace(" ", "");
                    if (propFindResult.ToLower().IndexOf(PropKeyParam.ToLower()) != -1)
                    {
                        //已修改缺省值
                        rtnKsAnswer.KsAnswerTxt = "true";
                    }
                    else
                    {
                        // The fragment was not found. If the property named by PropKey is absent
                        // altogether, the answer is still "true"; if it is present with another
                        // value, ErrInfo is set instead.
                        string valueOfDefine1 = VfpParseParamUtils.FindFormPropValueBy(propFindResult, srcPropKey);
                        if ("@@@NotFound###".Equals(valueOfDefine1))
                        {
                            rtnKsAnswer.KsAnswerTxt = "true";
                        }
                        else
                        {
                            rtnKsAnswer.ErrInfo = "未设置默认值！";
                        }
                    }

                    return rtnKsAnswer;

                case VfpFormEnum.ChkEqualTwoControl:
                    // FormName may list any number of semicolon-separated objects, and all of them
                    // must share the same value of the property named in Define1.
                    string[] ctlName = FormName.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                    string schemaFormName = string.Empty, answerFormName = string.Empty, redescription = "";
                    foreach (var item in ctlName)
                    {
                        propFindResult = GetProperty(vfpFile, FormClsName.ToLower(), item.ToLower(), out errMsg);
                        if (!string.IsNullOrEmpty(errMsg))
                        {
                            rtnKsAnswer.ErrInfo = errMsg;
                            return rtnKsAnswer;
                        }

                        string valueOfDefine1 = VfpParseParamUtils.FindFormPropValueBy(propFindResult, Define1);

                        if ("@@@NotFound###".Equals(valueOfDefine1))
                        {
                            // A missing Height counts as 200 and a missing Width as 320, so an
                            // object that was left unset can still be compared. Any other missing
                            // property is an error.
                            if ("height".Equals(Define1, StringComparison.OrdinalIgnoreCase))
                            {
                                valueOfDefine1 = "200";
                            }
                            else if ("width".Equals(Define1, StringComparison.OrdinalIgnoreCase))
                            {
                                valueOfDefine1 = "320";
                            }
                            else
                            {
                                rtnKsAnswer.ErrInfo = "未找到指定的考生作答：" + item +"=="+Define1;
                                return rtnKsAnswer;
                            }
                        }

                        // answerFormName holds the previous object's value and schemaFormName its
                        // name, and both are empty on the first pass. For example, Text1 Width 100
                        // followed by Text2 Width 120 gives an error naming [Text1,Text2] with
                        // values [100,120].
                        if (!(string.IsNullOrEmpty(answerFormName) || answerFormName.Equals(valueOfDefine1)))
                        {
                            rtnKsAnswer.ErrInfo = "[" + schemaFormName + "," + item + "]要求的" + Define1 + "不相等。值分别为：[" + answerFormName + "," + valueOfDefine1 + "]";
                            return rtnKsAnswer;
                        }

                        // The description collects one "name[property]=value ; " entry for each
                        // object checked.
                        redescription = redescription + item + "[" + Define1 + "]=" + valueOfDefine1 + " ; ";

                        schemaFormName = item;
                        answerFormName = valueOfDefine1;


                    }
                    // "true" is reached only after every listed object matched the first one. A
                    // FormName with no non-empty entries skips the loop and also yields "true"
                    // with an empty description.
                    rtnKsAnswer.KsAnswerTxt = "true";

                    rtnKsAnswer.KsAnswerDescription = redescription;

                    return rtnKsAnswer;
                case VfpFormEnum.ChkOpenForm:
                    // The form file is opened as a table and closed again. Any exception makes the
                    // answer "false", with the message placed in KsAnswerDescription rather than
                    // in ErrInfo.
                    FoxServer.FoxApplication oppApp = new FoxServer.FoxApplication();
                    try
                    {
                        oppApp.DoCmd("USE \"" + vfpFile + "\"");
                        // USE with no file name closes the table that was just opened in the
                        // current work area.
                        oppApp.DoCmd("USE");
                        rtnKsAnswer.KsAnswerTxt = "true";
                    }
                    catch (Exception ex)
                    {
                        txt = "测试打开表单文件出错：" + ex.Message;
                        log.Error(txt);
                        rtnKsAnswer.KsAnswerTxt = "false";
                        rtnKsAnswer.KsAnswerDescription = txt;
                    }
                    finally
                    {
                        // ClearVfpDb runs on both the success path and the exception path, so the
                        // automation object is always handed back for clearing.
                        VfpParseParamUtils.ClearVfpDb(oppApp);
                    }

                    return rtnKsAnswer;

                // These types walk the form rows from the first row until one has a trimmed Class
                // equal to "cursor", compared case-insensitively, and do their work there. If no
                // such row exists, the loop stops at EOF and the answer comes back with no fields
                // set.
                case VfpFormEnum.ChkBzForm_FieldList:
                case VfpFormEnum.ChkBzForm_Style:
                case VfpFormEnum.ChkBzForm_BtnType:
                case VfpFormEnum.ChkBzForm_Sort:
                case VfpFormEnum.ChkBzForm_Title:
                    oppApp = new FoxServer.FoxApplication();
                    try
                    {
                        oppApp.DoCmd("USE \"" + vfpFile + "\"");
                        while (!(bool)oppApp.Eval("EOF()"))
                        {
                            if ("cursor".Equals(Convert.ToString(oppApp.Eval("Class")).Trim(), StringComparison.OrdinalIgnoreCase))
                            {
                                if (vfpPropKeyType == VfpFormEnum.ChkBzForm_Style)
                                {
                                    // Style restarts from the top and looks for a row whose Class
                                    // equals Define1 with "form" appended, for example "abc"
                                    // becoming "abcform".
                                    oppApp.DoCmd("GO TOP");
                                    string predefine = Define1 + "form";

                                    while (!(bool)oppApp.Eval("EOF()"))
                                    {
                                        if (predefine.Equals(Convert.ToString(oppApp.Eval("Class")).Trim(), StringComparison.OrdinalIgnoreCase))
                                        {
                                            rtnKsAnswer.KsAnswerTxt = "true";
                                            return rtnKsAnswer;
                                        }

                                        oppApp.DoCmd("SKIP");
                                    }
                                    rtnKsAnswer.KsAnswerTxt = "false";
                                }
                                else if (vfpPropKeyType == VfpFormEnum.ChkBzForm_BtnType)
                                {
                                    // BtnType searches backwards from the last row with SKIP -1
                                    // until BOF, looking for a row whose Class equals Define1.
                                    oppApp.DoCmd("GO BOTTOM");
                                    while (!(bool)oppApp.Eval("BOF()"))
                                    {
                                        if (Define1.Equals(Convert.ToString(oppApp.Eval("Class")).Trim(), StringComparison.OrdinalIgnoreCase))
                                        {
                                            rtnKsAnswer.KsAnswerTxt = "true";
                                            return rtnKsAnswer;
                                        }

                                        oppApp.DoCmd("SKIP -1");
                                    }
                                    rtnKsAnswer.KsAnswerTxt = "false";
                                }
                                else if (vfpPropKeyType == VfpFormEnum.ChkBzForm_Sort)
                                {
                                    // Sort reads the Properties text of the cursor row. Its Order
                                    // entry names the index tag, and its CursorSource entry names
                                    // the table.
                                    propFindResult = Convert.ToString(oppApp.Eval("Properties"));
                                    string dataOrderKey = VfpParseParamUtils.FindFormPropValueBy(propFindResult, "Order");
                                    if ("@@@NotFound###".Equals(dataOrderKey))
                                    {
                                        rtnKsAnswer.ErrInfo = "未找到排序字段";
                                        return rtnKsAnswer;
                                    }

                                    dataOrderKey = dataOrderKey.Trim();
                                    // Only names made of letters, digits and underscores are
                                    // allowed into the SET ORDER TO command built below.
                                    if (!IsVfpName(dataOrderKey))
                                    {
                                        rtnKsAnswer.ErrInfo = "排序字段名无效:" + dataOrderKey;
                                        return rtnKsAnswer;
                                    }

                                    string dbPath = VfpParseParamUtils.FindFormPropValueBy(propFindResult, "CursorSource");
                                    if ("@@@NotFound###".Equals(dbPath))
                                    {
                                        rtnKsAnswer.ErrInfo = "未找到数据库表名";
                                        return rtnKsAnswer;
                                    }

                                    // A table name without ".dbf" gets the extension appended; for
                                    // example, "orders" becomes "orders.dbf".
                                    if (dbPath.IndexOf(".dbf") == -1)
                                    {
                                        dbPath = dbPath + ".dbf";
                                    }

                                    // The table is looked up in the same folder as the form file.
                                    string tableFile = Path.Combine(obj.ToString(), dbPath);

                                    if (!System.IO.File.Exists(tableFile))
                                    {
                                        rtnKsAnswer.ErrInfo = "所操作的表名:" + dbPath + "不存在";
                                        return rtnKsAnswer;
                                    }

                                    oppApp.DoCmd("ON ERROR CANCEL");
                                    oppApp.DoCmd("USE \"" + tableFile + "\"");
                                    oppApp.DoCmd("SET ORDER TO " + dataOrderKey);
                                    // After opening the table and setting its order, DESCENDING()
                                    // is evaluated, and the result is returned as text produced by
                                    // Convert.ToString.
                                    rtnKsAnswer.KsAnswerTxt = Convert.ToString(oppApp.Eval("DESCENDING()"));
                                    return rtnKsAnswer;
                                }
                                else if (vfpPropKeyType == VfpFormEnum.ChkBzForm_Title)
                                {
                                    // LOCATE with no scope searches the whole form table for the
                                    // first row whose Baseclass is 'form'. EOF afterwards means no
                                    // such row exists.
                                    oppApp.DoCmd("LOCATE FOR Baseclass='form'");
                                    if ((bool)oppApp.Eval("EOF()"))
                                    {
                                        rtnKsAnswer.ErrInfo = "表单的标题没有找到";
                                        return rtnKsAnswer;
                                    }

                                    propFindResult = Convert.ToString(oppApp.Eval("Properties"));
                                    // The form's title is the Caption entry in that row's
                                    // Properties text.
                                    string caption = VfpParseParamUtils.FindFormPropValueBy(propFindResult, "Caption");
                                    if ("@@@NotFound###".Equals(caption))
                                    {
                                        rtnKsAnswer.ErrInfo = "表单标题未设置";
                                        return rtnKsAnswer;
                                    }

                                    rtnKsAnswer.KsAnswerTxt = caption.ToString();
                                    return rtnKsAnswer;
                                }

                                return rtnKsAnswer;
                            }

                            // SKIP moves to the next row until a cursor row is found or EOF ends
                            // the loop.
                            oppApp.DoCmd("SKIP");
                        }
                    }
                    catch (Exception ex)
                    {
                        // As in ChkOpenForm, an exception in this group produces "false" plus the
                        // message in KsAnswerDescription.
                        txt = "读取" + vfpPropKeyType + "时出错：" + ex.Message;
                        log.Error(txt);
                        rtnKsAnswer.KsAnswerTxt = "false";
                        rtnKsAnswer.KsAnswerDescription = txt;
                    }
                    finally
                    {
                        VfpParseParamUtils.ClearVfpDb(oppApp);
                    }

                    return rtnKsAnswer;

                default:
                    break;
            }

            // Types without a case of their own fall through to here, and the answer comes back
            // with no fields set.
            return rtnKsAnswer;
        }

        /// <summary>
        /// 日志接口
        /// </summary>
        ILogger log = LoggerClient.GetLogger("VfpParseParamOfForm");

        /// <summary>
        /// 判断是否为VFP名称（字母、数字、下划线）
        /// </summary>
        private static bool IsVfpName(string name)
        {
            // A null or empty name is rejected before any characters are checked.
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            foreach (char c in name)
            {
                // char.IsLetterOrDigit accepts any Unicode letter or digit, so non-Latin letters
                // pass this check as well as ASCII ones.
                if (!(char.IsLetterOrDigit(c) || c == '_'))
                {
                    return false;
                }
            }
            return true;
        }
        

        /// <summary>
        /// 取指定类名及NAME名的属性值
        /// </summary>
        /// <param name="vfpFile">vfp项目文件路径</param>
        /// <param name="formClsName">类名</param>
        /// <param name="formName">NAME名</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>属性值</returns>
        private string GetProperty(string vfpFile, string formClsName, string formName, out string errMsg)
        {
            // errMsg starts empty, and callers treat a non-empty errMsg as failure. On failure the
            // return value is an empty string.
            errMsg = string.Empty;
            

            FoxServer.FoxApplication oAppObj = new FoxServer.FoxApplication();
            try
            {
                oAppObj.DoCmd("USE \"" + vfpFile + "\"");
                // Class and ObjName are trimmed and lowercased before the exact == comparison, so
                // with the lowercased arguments the callers pass, the match ignores case and
                // padding. For example, a Class of " TextBox " matches "textbox".
                oAppObj.DoCmd("LOCATE FOR LOWER(ALLTRIM(Class))=='" + formClsName + "' AND LOWER(ALLTRIM(ObjName))=='" + formName + "'");
                if ((bool)oAppObj.Eval("EOF()"))
                {
                    errMsg = "未找到指定控件";
                    return string.Empty;
                }
                // The whole Properties text of the first matching row is returned, and reading
                // single values from it is left to FindFormPropValueBy.
                return Convert.ToString(oAppObj.Eval("Properties"));
            }
            finally
            {
                // The finally block runs on the found, not-found and exception paths alike.
                // Exceptions are not caught in this method.
                VfpParseParamUtils.ClearVfpDb(oAppObj);
            }
        }

        /// <summary>
        /// Joins PropKey, FormFile, FormClsName and FormName into one labelled string.
        /// </summary>
        public override string GetFindParseParamToString()
        {
            return "属性键:'" + PropKey + "';表单文件:'" + FormFile + "';类:'" + FormClsName + "';对象:'" + FormName + "'";
        }
    }
}
