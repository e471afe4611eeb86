/*
 * Answers grading queries about a Visual FoxPro menu file by opening it as a table through a
 * FoxApplication and scanning its records. GetKsAnswer checks the target directory, maps PropKey
 * case-insensitively onto VfpMenuEnum and confirms that MnxName exists under that directory, then
 * runs one branch per check kind. Each branch opens the file with USE on its own FoxApplication,
 * moves through records with LOCATE/CONTINUE or GO TOP/SKIP, and passes the application to
 * VfpParseParamUtils.ClearVfpDb in a finally block. Results go to KsAnswerTxt and failures to
 * ErrInfo. The private readers move the record pointer of the application passed to them, so each
 * one starts with GO TOP.
 */
using System;
using System.Collections.Generic;
using FoxServer;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using System.IO;
using TALVEVEX.DorsaLin.VisualFoxPro.FindParse.VpfPropKey;

namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse.ParseParam
{
    /// <summary>
    /// 菜单的查找参数
    /// </summary>
    public class VfpParseParamOfMenu : VfpParseParamOfBase
    {
        /// <summary>
        /// Shared by all checks: Fatal is written only for a missing or non-string target, and
        /// Debug for exceptions caught inside a branch.
        /// </summary>
        private TALVEVEX.DorsaLin.Log.ILogger log = TALVEVEX.DorsaLin.Log.LoggerClient.GetLogger("VfpParseParamOfMenu");

        /// <summary>
        /// 菜单文件名
        /// </summary>
        public string MnxName { get; set; }

        /// <summary>
        /// 菜单名称
        /// </summary>
        public string MenuName { get; set; }

        /// <summary>
        /// 子菜单名称
        /// </summary>
        public string SubMenuName { get; set; }

        /// <summary>
        /// 子子菜单名称
        /// </summary>
        public string SubSubMenuName { get; set; }

        /// <summary>
        /// 菜单行号
        /// </summary>
        public string LineNum { get; set; }

        /// <summary>
        /// 菜单行内容
        /// </summary>
        public string LineStr { get; set; }

        /// <summary>
        /// 菜单answer内容
        /// </summary>
        public List<string> AnswerLst { get; set; }


        /// <summary>
        /// 取得答案的解释文本与答案文本对象（外部call方法）
        /// </summary>
        /// <param name="obj">文件路径</param>
        /// <returns>存放（解释文本，答案文本）对象</returns>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            //参数判断
            if (obj == null || !(obj is string))
            {
                // A null or non-string target returns null rather than an answer object, unlike
                // every later failure, which returns an answer carrying ErrInfo.
                log.Fatal("目标文件为空，程序返回。");
                return null;
            }
            KsAnswerOfString ksAnswerOfString = new KsAnswerOfString();
            string dir = obj.ToString();
            // The target is treated as the answer directory, and the menu file name is resolved
            // against it further down.
            if (!Directory.Exists(dir))
            {
                ksAnswerOfString.ErrInfo = "路径不存在!";
                return ksAnswerOfString;
            }
            //属性类型确定
            VfpMenuEnum kvType = VfpMenuEnum.NotSupport;
            // Enum.Parse is called with ignoreCase true, so "chksimplemenu" and "ChkSimpleMenu"
            // both select ChkSimpleMenu; a null, empty or unknown key throws and is folded into
            // NotSupport.
            try { kvType = (VfpMenuEnum)Enum.Parse(typeof(VfpMenuEnum), this.PropKey, true); }
            catch (Exception) { kvType = VfpMenuEnum.NotSupport; }
            if (kvType == VfpMenuEnum.NotSupport)
            {
                ksAnswerOfString.ErrInfo = "不支持的属性类型！";
                return ksAnswerOfString;
            }

            // Path.Combine returns MnxName unchanged when it is an absolute path, so the directory
            // applies only to relative names.
            string filePath = System.IO.Path.Combine(obj.ToString(), this.MnxName);
            if (!System.IO.File.Exists(filePath))
            {
                ksAnswerOfString.ErrInfo = "菜单文件:" + this.MnxName + " 不存在";
                return ksAnswerOfString;
            }

            if (kvType == VfpMenuEnum.ChkCreateMenu)
            {
                FoxApplication foxDb = new FoxApplication();
                try
                {
                    // The path is wrapped in double quotes so that directories containing spaces
                    // still open as one table.
                    foxDb.DoCmd("USE \"" + filePath + "\"");
                    bool flag = false;
                    if (string.IsNullOrEmpty(this.MenuName) || string.IsNullOrEmpty(this.SubMenuName) || string.IsNullOrEmpty(this.SubSubMenuName))
                    {
                        // When both a menu name and a submenu name are given, the two-level search
                        // runs; any other combination falls back to matching MenuName among the
                        // top-level prompts.
                        if (!string.IsNullOrEmpty(this.MenuName) && !string.IsNullOrEmpty(this.SubMenuName))
                        {
                            flag = this.ReadSubMenu(foxDb, this.MenuName, this.SubMenuName);
                        }
                        else
                        {
                            flag = this.ReadMainMenu(foxDb, this.MenuName);
                        }
                    }
                    // bool.ToString yields "True" or "False", and that text becomes the answer.
                    ksAnswerOfString.KsAnswerTxt = flag.ToString();
                }
                catch (Exception ex)
                {
                    log.Debug("判断菜单项出错:" + ex.Message);
                    ksAnswerOfString.ErrInfo = ex.Message;
                }
                finally
                {
                    VfpParseParamUtils.ClearVfpDb(foxDb);
                }

            }
            else if (kvType == VfpMenuEnum.ChkModifyMenuProcedure)
            {
                FoxApplication foxDb = new FoxApplication();
                try
                {
                    foxDb.DoCmd("USE \"" + filePath + "\"");
                    // Without a MenuName nothing is read, and no answer text is set.
                    if (!string.IsNullOrEmpty(this.MenuName))
                    {
                        string errInfo = "";
                        // The procedure check writes its explanation through errInfo, which
                        // becomes the answer description. Its return value, including a not-found
                        // message, becomes the answer text.
                        ksAnswerOfString.KsAnswerTxt = this.ReadMenuProcedure(foxDb, this.MenuName, this.LineNum, this.LineStr, this.AnswerLst, ref errInfo);
                        ksAnswerOfString.KsAnswerDescription = errInfo;
                    }
                }
                catch (Exception ex)
                {
                    log.Debug("判断菜单过程出错:" + ex.Message);
                    ksAnswerOfString.ErrInfo = ex.Message;
                }
                finally
                {
                    VfpParseParamUtils.ClearVfpDb(foxDb);
                }

            }
            else if (kvType == VfpMenuEnum.ChkCreateMenu_Comm)
            {
                FoxApplication foxDb = new FoxApplication();
                try
                {
                    foxDb.DoCmd("USE \"" + filePath + "\"");
                    // Match is on the trimmed, upper-cased prompt against the upper-cased MenuName,
                    // so case is ignored. ObjType 3 with ObjCode 67 selects a menu item row
                    // whose Command column holds its command text.
                    foxDb.DoCmd("LOCATE FOR ObjType=3 AND Objcode=67 AND UPPER(ALLTRIM(Prompt))=UPPER(" + ToVfpLiteral(this.MenuName) + ")");

                    // When nothing matches, LOCATE leaves the record pointer at end of file, so
                    // EOF() tells a hit from a miss. On a hit the Command field is returned as it
                    // is.
                    if (!foxDb.Eval("EOF()"))
                    {
                        ksAnswerOfString.KsAnswerTxt = foxDb.Eval("Command");
                    }
                    else
                    {
                        ksAnswerOfString.ErrInfo = "从考生作答中未找到指定的菜单项‘" + this.MenuName + "’";
                    }
                }
                catch (Exception ex)
                {
                    log.Debug("判断菜单过程出错:" + ex.Message);
                    ksAnswerOfString.ErrInfo = ex.Message;
                }
                finally
                {
                    VfpParseParamUtils.ClearVfpDb(foxDb);
                }

            }
            else if (kvType == VfpMenuEnum.ChkReadMenuPosition)
            {
                FoxApplication foxDb = new FoxApplication();
                try
                {
                    foxDb.DoCmd("USE \"" + filePath + "\"");
                    // Only the first record with ObjType 1 and ObjCode 22 is examined, and its
                    // Location field is compared with LineNum.
                    foxDb.DoCmd("LOCATE FOR Objtype = 1 AND ObjCode = 22");

                    if (!foxDb.Eval("EOF()"))
                    {
                        int Location = Convert.ToInt32(foxDb.Eval("Location"));
                        // LineNum must parse as an integer; a non-numeric value throws
                        // FormatException, which the catch below turns into ErrInfo.
                        if (Location != Convert.ToInt32(this.LineNum))
                        {
                            ksAnswerOfString.ErrInfo = "考生设置菜单位置不正确！";
                            // Returning from inside try still runs the finally block, so the
                            // FoxApplication is passed to ClearVfpDb on these early exits too.
                            return ksAnswerOfString;
                        }
                        // Only location values 2 and 3 also require the record's Name to equal
                        // LineStr, ignoring case; any other matching location passes on the number
                        // alone.
                        if (Location == 2 || Location == 3)
                        {
                            string cName = Convert.ToString(foxDb.Eval("Name"));
                            if (!LineStr.Equals(cName, StringComparison.OrdinalIgnoreCase))
                            {
                                ksAnswerOfString.ErrInfo = "考生插入子菜单位置不正确！";
                                return ksAnswerOfString;
                            }
                        }

                        ksAnswerOfString.KsAnswerTxt = "true";
                    }
                    else
                    {
                        ksAnswerOfString.ErrInfo = "所操作的菜单文件‘" + this.MenuName + "’读取错误";
                    }
                }
                catch (Exception ex)
                {
                    log.Debug("判断菜单过程出错:" + ex.Message);
                    ksAnswerOfString.ErrInfo = ex.Message;
                }
                finally
                {
                    VfpParseParamUtils.ClearVfpDb(foxDb);
                }



            }
            else if (kvType == VfpMenuEnum.ChkSimpleMenu)
            {
                FoxApplication foxDb = new FoxApplication();
                try
                {
                    foxDb.DoCmd("USE \"" + filePath + "\"");
                    // LOCATE stops on the first ObjType 3 record whose trimmed levelname is
                    // _MSYSMENU. CONTINUE then moves to each next record that meets the same
                    // condition, until EOF.
                    foxDb.DoCmd("LOCATE FOR Objtype = 3 AND Trim(levelname) = '_MSYSMENU'");

                    string menus = "";
                    while (!(foxDb.Eval("EOF()")))
                    {
                        // Each prompt is prefixed with a comma, so prompts File and Edit give
                        // ",File,Edit", and no matching record gives an empty string.
                        menus = menus + "," + Convert.ToString(foxDb.Eval("Prompt")).Trim();
                        foxDb.DoCmd("CONTINUE");
                    }
                    ksAnswerOfString.KsAnswerTxt = menus;
                }
                catch (Exception ex)
                {
                    log.Debug("判断菜单出错:" + ex.Message);
                    ksAnswerOfString.ErrInfo = ex.Message;
                }
                finally
                {
                    VfpParseParamUtils.ClearVfpDb(foxDb);
                }

            }
            return ksAnswerOfString;

        }

        /// <summary>
        /// 将文本转为VFP字符串表达式
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToVfpLiteral(string value)
        {
            // Single quotes inside the text are spliced out as CHR(39) so the literal cannot end
            // early: it's becomes 'it' + CHR(39) + 's', and null becomes ''.
            return "'" + (value ?? "").Replace("'", "' + CHR(39) + '") + "'";
        }


        /// <summary>
        /// 读取主菜单
        /// </summary>
        /// <param name="foxApp"></param>
        /// <param name="menuName"></param>
        /// <returns></returns>
        private bool ReadMainMenu(FoxApplication foxApp, string menuName)
        {

            // Counts only non-empty prompts on ObjType 3 rows at the _MSYSMENU level. After ten
            // such prompts without a match, the search gives up and returns false.
            foxApp.DoCmd("GO TOP");
            int i = 0;
            while (!foxApp.Eval("EOF()"))
            {
                if (foxApp.Eval("objtype") == 3 && "_MSYSMENU".Equals(foxApp.Eval("levelname").Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    if (!string.IsNullOrEmpty(foxApp.Eval("prompt")))
                    {
                        i++;
                        string _menuName = "";
                        // For ObjCode 77, the name compared is the trimmed levelname of the
                        // following record, reached by SKIP. The loop's own SKIP then moves past
                        // that record, so it is never examined on its own.
                        if (foxApp.Eval("Objcode") == 77)
                        {
                            foxApp.DoCmd("SKIP");
                            _menuName = foxApp.Eval("levelname").Trim();
                        }
                        else
                        {
                            _menuName = foxApp.Eval("Prompt").Trim();
                        }
                        // The comparison ignores case, so a menuName of "file" matches a prompt of
                        // "File".
                        if (menuName.Equals(_menuName, StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                    }
                }
                if (i >= 10)
                {
                    return false;
                }
                foxApp.DoCmd("SKIP");
            }
            return false;

        }


        /// <summary>
        /// 读取子菜单
        /// </summary>
        /// <param name="foxApp"></param>
        /// <param name="menuName"></param>
        /// <param name="subMenuName"></param>
        /// <returns></returns>
        private bool ReadSubMenu(FoxApplication foxApp, string menuName, string subMenuName)
        {
            // First pass: find the ObjCode 77 item whose prompt equals menuName, ignoring case,
            // and take the levelname of the record after it as the submenu's level name.
            foxApp.DoCmd("GO TOP");
            string _menuName = "";
            while (!foxApp.Eval("EOF()"))
            {
                if (foxApp.Eval("objtype") == 3)
                {
                    string prompt = foxApp.Eval("prompt");
                    if (!string.IsNullOrEmpty(foxApp.Eval("prompt")))
                    {
                        if (foxApp.Eval("Objcode") == 77 && prompt.Equals(menuName, StringComparison.OrdinalIgnoreCase))
                        {
                            foxApp.DoCmd("SKIP");
                            _menuName = foxApp.Eval("levelname").Trim();
                            break;
                        }
                    }
                }
                foxApp.DoCmd("SKIP");
            }

            // Second pass: among ObjType 3 rows carrying that level name, look for a trimmed
            // prompt equal to subMenuName, using an exact, case-sensitive comparison. If the first
            // pass found nothing, the level name stays empty and only rows with a blank levelname
            // can match.
            foxApp.DoCmd("GO TOP");
            int i = 0;
            while (!foxApp.Eval("EOF()"))
            {
                if (foxApp.Eval("objtype") == 3 && _menuName.Equals(foxApp.Eval("levelname").Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    string promptStr = Convert.ToString(foxApp.Eval("prompt"));
                    if (!string.IsNullOrEmpty(promptStr) && promptStr.Trim().Equals(subMenuName))
                    {
                        i++;
                        return true;
                    }
                }
                if (i >= 10)
                {
                    return false;
                }
                foxApp.DoCmd("SKIP");
            }
            return false;
        }

        /// <summary>
        /// 读取菜单过程
        /// </summary>
        /// <param name="foxApp"></param>
        /// <param name="menuName"></param>
        /// <param name="lineStr"></param>
        /// <returns></returns>
        private string ReadMenuProcedure(FoxApplication foxApp, string menuName, string lineNum, string lineStr, List<string> AnswerLst, ref string KsAnswerDescription)
        {

            // Rewrites each @@####@@ marker in lineStr to @@@@@@@@ before lineStr is handed to the
            // program checker.
            lineStr = lineStr.Replace("@@####@@", "@@@@@@@@");

            string key_word = VfpParseParamUtils.vfpProcessKeyWord(lineStr);
            key_word = key_word.Replace(" ", "");
            string procedure = "";

            // Same scan as ReadMainMenu, but over every ObjType 3 row at any level and without the
            // ten-prompt limit. Procedure is read from the record the pointer is on when the name
            // matches, which for ObjCode 77 is the record after the item.
            foxApp.DoCmd("GO TOP");
            bool flag = false;
            string _menuName = "";
            while (!foxApp.Eval("EOF()"))
            {
                if (foxApp.Eval("objtype") == 3)
                {
                    if (!string.IsNullOrEmpty(foxApp.Eval("prompt")))
                    {
                        if (foxApp.Eval("Objcode") == 77)
                        {
                            foxApp.DoCmd("SKIP");
                            _menuName = foxApp.Eval("levelname").Trim();
                        }
                        else
                        {
                            _menuName = foxApp.Eval("Prompt").Trim();
                        }
                        if (menuName.Equals(_menuName, StringComparison.OrdinalIgnoreCase))
                        {
                            procedure = foxApp.Eval("Procedure").Trim();
                            flag = true;
                            break;
                        }
                    }
                }
                foxApp.DoCmd("SKIP");
            }
            if (!flag)
            {
                // A missing menu is reported as answer text rather than as ErrInfo; for example, a
                // menuName of "File" returns "File菜单不存在".
                return menuName + "菜单不存在";
            }

            // Grading of the procedure body against lineNum, lineStr and AnswerLst is delegated,
            // and the explanation is written back through KsAnswerDescription.
            return VfpParseParamUtils.vfpCheckModifyProgram(procedure, lineNum, lineStr, AnswerLst, ref KsAnswerDescription);
        }

        /// <summary>
        /// Builds a one-line description of the lookup; for example, PropKey ChkSimpleMenu with
        /// MnxName main.mnx starts with 属性键:'ChkSimpleMenu';菜单文件:'main.mnx'. SubSubMenuName,
        /// LineStr and AnswerLst are not included.
        /// </summary>
        public override string GetFindParseParamToString()
        {
            return "属性键:'" + PropKey + "';菜单文件:'" + MnxName + "';菜单:'" + MenuName + "';子菜单:'" + SubMenuName + "';行:'" + LineNum + "'";
        }
    }

}
