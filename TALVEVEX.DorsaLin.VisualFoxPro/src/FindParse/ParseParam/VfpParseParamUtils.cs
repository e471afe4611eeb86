/*
 * Static helpers for marking Visual FoxPro work: shutting down a FoxPro COM automation server,
 * reading one value from a "name=value" property block, and checking a candidate's program text
 * against a standard answer. Both vfpCheckModifyProgram overloads drop comment lines, cut trailing
 * "&&" comments and index the remaining lines. The five-argument overload also normalises each
 * line through vfpProcessKeyWord and picks a check from the marker passed in lineNum.
 * vfpProcessKeyWord is the shared normaliser: it cuts listed keywords longer than four letters to
 * four and rewrites operators. Candidate text and standard answers both go through it, so they
 * compare on the same footing. Alternatives inside a standard answer are separated by "@@@@@@@@".
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse.ParseParam {
    /// <summary>
    /// 与Vfp相关的通用的方法，大家可以通过类的静态引用来调用。
    /// </summary>
    public class VfpParseParamUtils {

        /// <summary>
        /// 出错时返回的错误信息
        /// </summary>
        public const string Error_Text = "@@@NotFound###";

        /// <summary>
        /// VFP 是典型的 COM 组件，大家都知道的组件资源没有清理干净的话，就会造成内存泄露，也可能会引发其他的问题。
        /// 在这里我的做法是在方法最后都会执行该句。进一步测试的结果表明没有该句的话很有可能会引起系统在执行一
        /// 段时间过后某些次数下执行VFP下打开文件时异常的情况，这种情况出现后，重启应用程序就解决了该问题。
        /// </summary>
        /// <param name="foxApp"></param>
        public static void ClearVfpDb(FoxServer.FoxApplication foxApp) {
            // The three commands run in order inside one try and every exception is swallowed, so
            // if an earlier command throws, the later ones (Quit included) do not run and the
            // caller gets no signal.
            try {
                // 以下三句
                foxApp.DoCmd("CLEAR ALL");
                foxApp.DoCmd("CLOSE ALL");
                // Quit comes last because it ends the server that the two preceding DoCmd calls
                // are sent to.
                foxApp.Quit();
            } catch (Exception) {
            }
        }


        /// <summary>
        /// 从字符串提示取要求的内容，这个只是能对类的属性进行简单的取值。属性成员的格式应该为：
        /// Members = TEXT
	    ///    top=316
	    ///    height=166
	    ///    width=187
	    ///    hint=看是否能显示出数据供编辑
	    ///ENDTEXT
        /// </summary>
        /// <param name="propertyText">类中对某成员定义的格式化字符串</param>
        /// <param name="key">成员名称</param>
        /// <returns></returns>
        public static string FindFormPropValueBy(string propertyText, string key) {
            // Null, empty or whitespace-only text yields the Error_Text sentinel rather than null,
            // so callers compare against Error_Text to detect a miss.
            if (string.IsNullOrEmpty(propertyText) || propertyText.Trim().Length == 0) {
                return VfpParseParamUtils.Error_Text;
            }

            // All double quotes and all spaces are removed before splitting, including those
            // inside values, so "hint = a b" yields "ab"; the key argument is not stripped.
            propertyText = propertyText.Replace(@"""", "").Replace(" ", "");
            // Only "\r\n" separates lines; text with bare "\n" endings stays a single entry and
            // only its first "=" is considered.
            string[] strs = propertyText.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            string splitString = "=";
            foreach (string s in strs) {
                // The name is everything before the first "=" and the value everything after it,
                // so "a=b=c" gives value "b=c"; lines without "=" are skipped.
                int index = s.IndexOf(splitString);
                if (index != -1) {
                    string proName = s.Substring(0, index);
                    string proValue = s.Substring(index + 1);

                    // The name match ignores case and the first matching line wins.
                    if (proName.Equals(key, StringComparison.OrdinalIgnoreCase)) {
                        return proValue;
                    }

                }
            }
            return VfpParseParamUtils.Error_Text;
        }


        /// <summary>
        /// 处理程序文本数据
        /// </summary>
        /// <param name="vfpProgramInfo"></param>
        /// <param name="lineNum"></param>
        /// <param name="lineStr"></param>
        /// <returns></returns>
        public static string vfpCheckModifyProgram(string vfpProgramInfo, string lineNum, string lineStr) {
            // "@@####@@" is rewritten to the "@@@@@@@@" separator before normalising, because
            // vfpProcessKeyWord turns each "#" into "<>" but passes "@" through unchanged.
            lineStr = lineStr.Replace("@@####@@", "@@@@@@@@");//替换特定语句
            string vfp_StdAnswer = vfpProcessKeyWord(lineStr).Replace(" ", "");
            String[] KsProgramLineArray = vfpProgramInfo.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            List<string> lstLine = new List<string>();
            int k;
            for (int i = 0; i < KsProgramLineArray.Length; i++) {
                string line = KsProgramLineArray[i].Trim();
                // A line is dropped when it starts with "*", with "&&" (only if longer than two
                // characters), or with lowercase "note "; the last test is case-sensitive.
                if ((line.Length > 0 && line.Substring(0, 1) == "*")
                    || (line.Length > 2 && line.Substring(0, 2) == "&&")
                    || line.Length > 5 && line.Substring(0, 5) == "note ") {
                    continue;
                }
                // Trailing comment removal cuts at "&&" and trims trailing spaces; e.g. "x=1 &&c"
                // becomes "x=1".
                if ((k = line.IndexOf("&&")) > 0) {
                    line = line.Substring(0, k).TrimEnd();
                }

                // At most 100 lines are kept: the check runs before adding, so the 101st
                // non-comment line throws IllegalMarkParamException.
                if (lstLine.Count() > 99) {
                    throw new IllegalMarkParamException("", "读取的作答大于允许的行数");
                }
                lstLine.Add(line);
            }
            // lineNum is 1-based and parsed with Convert.ToInt32, so a non-numeric value throws
            // FormatException; a number past the kept-line count throws IllegalMarkParamException.
            // Example: with three kept lines, "2" returns the second kept line.
            if (Convert.ToInt32(lineNum) <= lstLine.Count()) {
                return lstLine[Convert.ToInt32(lineNum) - 1];
            }
            else {
                throw new IllegalMarkParamException("", "考生未编写第行" + lineNum + "语句!");
            }
        }

        /// <summary>
        /// 处理程序文本数据
        /// </summary>
        /// <param name="vfpProgramInfo"></param>
        /// <param name="lineNum"></param>
        /// <param name="lineStr"></param>
        /// <returns></returns>
        public static string vfpCheckModifyProgram(string vfpProgramInfo, string lineNum, string lineStr, List<string> AnswerLst, ref string KsAnswerDescription) {
            // The normalised, space-free result is later split on "@@@@@@@@" into alternative
            // answers.
            lineStr = lineStr.Replace("@@####@@", "@@@@@@@@");//替换特定语句
            string vfp_StdAnswer = vfpProcessKeyWord(lineStr).Replace(" ", "");
            String[] KsProgramLineArray = vfpProgramInfo.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            // lstKsLine holds the filtered lines as written and lstKsVfpKeyword the same lines
            // normalised with spaces removed, index for index; the integer mode reads the former,
            // the "**" and "$$" modes the latter.
            List<string> lstKsLine = new List<string>();
            List<string> lstKsVfpKeyword = new List<string>();
            string KsLine = "";
            string VFP_KsLine_LowCase = "";
            int k;
            string lineText = "";
            int Found;
            string KsLinesJoined = "";//分散语句
            for (int i = 0; i < KsProgramLineArray.Length; i++) {
                KsLine = KsProgramLineArray[i].Trim();
                if ((KsLine.Length > 0 && KsLine.Substring(0, 1) == "*")
                    || (KsLine.Length > 2 && KsLine.Substring(0, 2) == "&&")
                    || KsLine.Length > 5 && KsLine.Substring(0, 5) == "note ") {
                    continue;
                }
                if ((k = KsLine.IndexOf("&&")) > 0) {
                    KsLine = KsLine.Substring(0, k).TrimEnd();
                }
                // Unlike the three-argument overload, going past 100 kept lines returns "false"
                // rather than throwing.
                if (lstKsLine.Count() > 99) {
                    //正常的话，程序不会执行到这里，因为判断的时候只去对比前几行
                    return "false";
                }
                lstKsLine.Add(KsLine);
                VFP_KsLine_LowCase = vfpProcessKeyWord(KsLine).Replace(" ", "");
                lstKsVfpKeyword.Add(VFP_KsLine_LowCase);

                // KsLinesJoined joins every normalised, space-free line with no separator, so the
                // "^^", "%%" and "##" checks can match across line boundaries.
                lineText += KsLine;
                KsLinesJoined += VFP_KsLine_LowCase;
            }
            Found = 0;
            // "**" passes when some normalised candidate line equals one alternative exactly,
            // ignoring case.
            if (lineNum == "**") {
                for (int i = 0; i < lstKsVfpKeyword.Count; i++) {
                    string[] strArray = vfp_StdAnswer.Split(new string[] { "@@@@@@@@" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int j1 = 0; j1 < strArray.Count(); j1++) {
                        if (lstKsVfpKeyword[i].Equals(strArray[j1], StringComparison.OrdinalIgnoreCase)) {
                            Found = 1;
                            break;
                        }
                    }
                    if (Found == 1) {
                        break;
                    }
                }

            }
            else if (lineNum == "$$") {
                // "$$" passes when some normalised line begins with an alternative (IndexOf
                // returns 0), e.g. alternative "use" matches line "usexyz"; the outer loop keeps
                // scanning after a hit, which does not change the result.
                for (int i = 0; i < lstKsVfpKeyword.Count; i++) {
                    string[] strArray = vfp_StdAnswer.Split(new string[] { "@@@@@@@@" }, StringSplitOptions.RemoveEmptyEntries);
                    int found1 = 0;
                    for (int j1 = 0; j1 < strArray.Count(); j1++) {

                        found1 = lstKsVfpKeyword[i].IndexOf(strArray[j1], StringComparison.OrdinalIgnoreCase);
                        if (found1 == 0) {
                            Found = 1;
                            break;
                        }
                    }
                }
            }
            else if (lineNum == "^^" || lineNum == "%%") {
                // "^^" needs any one alternative somewhere in the joined text; "%%" counts the
                // alternatives found and passes only when all of them appear, e.g. with
                // alternatives "a" and "b" found1 must reach 2. With no alternatives neither mode
                // passes.
                string[] strArray = vfp_StdAnswer.Split(new string[] { "@@@@@@@@" }, StringSplitOptions.RemoveEmptyEntries);
                int found1 = 0;
                for (int i = 0; i < strArray.Count(); i++) {
                    if (KsLinesJoined.ToLower().Contains(strArray[i].ToLower())) {
                        if (lineNum == "^^") {
                            Found = 1;
                            break;
                        }
                        else if (lineNum == "%%") {
                            found1 = found1 + 1;
                            if (found1 == strArray.Count()) {
                                Found = 1;
                                break;
                            }
                        }
                    }

                }
            }
            else if (lineNum == "??") {
                // "??" only checks that something other than comments was written.
                if (!string.IsNullOrEmpty(KsLinesJoined)) {
                    Found = 1;
                }
            }
            else if (lineNum == "##") {
                // "##" lists forbidden content: it starts as passing and fails as soon as any
                // alternative appears in the joined text.
                Found = 1;
                string[] strArray = vfp_StdAnswer.Split(new string[] { "@@@@@@@@" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArray.Count(); i++) {
                    if (KsLinesJoined.ToLower().Contains(strArray[i].ToLower())) {
                        Found = 0;
                        break;
                    }
                }
            }
            else {
                string KsAnswer = "";
                // Any other lineNum must be a 1-based line number; out-of-range and non-integer
                // values return a message string rather than "true" or "false".
                if (StringUtils.IsInteger(lineNum)) {
                    if (Convert.ToInt32(lineNum) <= lstKsVfpKeyword.Count()) {
                        // With no answer list the normalised candidate line itself is returned,
                        // spaces kept, instead of a verdict.
                        if (AnswerLst.Count == 0) {
                            KsAnswer = vfpProcessKeyWord(lstKsLine[Convert.ToInt32(lineNum) - 1]);
                            return KsAnswer;
                        }
                        else {
                            // The description reads e.g. "(2行)标准作答语句：a||b；考生作答语句：x"; Trim('|')
                            // drops the trailing "||" the loop leaves.
                            KsAnswerDescription = "(" + lineNum + "行)标准作答语句：";
                            for (int i = 0; i < AnswerLst.Count; i++) {
                                KsAnswerDescription += AnswerLst[i] + "||";
                            }
                            KsAnswerDescription = KsAnswerDescription.Trim('|') + "；";
                            KsAnswerDescription += "考生作答语句：" + lstKsLine[Convert.ToInt32(lineNum) - 1].Trim();

                            // The candidate line and each standard answer go through the same
                            // steps: vfpProcessKeyWord, then FormatString to strip the characters
                            // listed in lineStr, then space removal.
                            KsAnswer = vfpProcessKeyWord(lstKsLine[Convert.ToInt32(lineNum) - 1]);
                            KsAnswer = FormatString(lineStr, KsAnswer).Replace(" ", "");
                            for (int i = 0; i < AnswerLst.Count; i++) {
                                // Each AnswerLst entry is overwritten with its normalised form, so
                                // the caller's list is changed.
                                AnswerLst[i] = vfpProcessKeyWord(AnswerLst[i]);
                                AnswerLst[i] = FormatString(lineStr, AnswerLst[i]).Replace(" ", "");

                                // Without "Contains" in lineStr a standard answer must equal the
                                // candidate line ignoring case; with it, the standard answer only
                                // has to contain the candidate line.
                                if (lineStr.IndexOf("Contains") == -1 && AnswerLst[i].ToLower().Equals(KsAnswer.ToLower())) {
                                    Found = 1;
                                    break;
                                }
                                else if (lineStr.IndexOf("Contains") > -1 && AnswerLst[i].ToLower().Contains(KsAnswer.ToLower())) {
                                    Found = 1;
                                    break;
                                }
                            }
                        }
                    }
                    else {
                        return "考生未编写第行" + lineNum + "语句!";
                    }
                }
                else {
                    return "判断菜单过程出错: lineNum 不是整数";
                }
            }

            // The failure message depends on the mode, with "@@@@@@@@" in lineStr shown as " 或 "
            // between alternatives; the integer mode returns "false".
            if (Found == 0) {
                if (lineNum == "**" || lineNum == "$$") {
                    return "错误：要求编写的[" + lineStr.Replace("@@@@@@@@", " 或 ") + "]语句不存在!";
                }
                else if (lineNum == "^^") {
                    return "错误：要求编写的[" + lineStr.Replace("@@@@@@@@", " 或 ") + "]内容不存在!";
                }
                else if (lineNum == "%%") {
                    return "错误：要求编写的内容不完全正确";
                }
                else if (lineNum == "??") {
                    return "错误：没有编写任何内容";
                }
                else if (lineNum == "##") {
                    return "错误：在事件中不能出现[" + lineStr.Replace("@@@@@@@@", " 或 ") + "]的内容!";
                }
                else {
                    return "false";
                }

            }
            else {
                return "true";
            }
        }


        /// <summary>
        /// 从字符串中去掉操作参数所列的各个字符（操作参数中的 Contains 与空格不计）
        /// </summary>
        /// <param name="operParam"></param>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static string FormatString(string operParam, string strSrc) {
            // Each character left in operParam after removing "Contains" and spaces is deleted
            // from strSrc wherever it occurs; e.g. "Contains ()" and "f(x)" give "fx". An
            // operParam of only "Contains" leaves strSrc unchanged.
            string ig = operParam.Replace("Contains", "").Replace(" ", "");
            if (!string.IsNullOrEmpty(ig)) {
                for (int j = 0; j < ig.Length; j++) {
                    strSrc = strSrc.Replace(ig.Substring(j, 1), "");
                }
            }
            return strSrc;
        }


        /// <summary>
        /// 过滤掉大小写敏感的关键字
        /// </summary>
        /// <param name="str">原始字符串</param>
        /// <returns>处理后的字符串</returns>
        public static string vfpProcessKeyWord(string str) {
            if (str == "") {
                return str;
            }

            string returnKeyWord = "";
            string tempKeyWord = "";
            string tempStr = str;
            string separators = " ,.;:?+=<>([!{']})@#";
            string vfpKeyword = VfpParseParamUtils.vfpKeyWordString();

            int i = 0;
            int j;
            int strLength = str.Length;
            int k3 = 0;
            // Pairs FoxPro's dotted logical operators with spaced word forms.
            string[,] acceptedkeyword = new string[3, 2];

            acceptedkeyword[0, 0] = ".not.";
            acceptedkeyword[0, 1] = " not ";
            acceptedkeyword[1, 0] = ".or.";
            acceptedkeyword[1, 1] = " or ";
            acceptedkeyword[2, 0] = ".and.";
            acceptedkeyword[2, 1] = " and ";
            // Each pass reads one token of characters passing IsAlpha or IsInteger, or
            // underscores. A token of at most four characters (including the empty token before
            // punctuation) is copied as is, followed by every non-letter up to the next letter,
            // with "!" becoming " not ", "#" becoming "<>" and "'" a double quote. A longer token
            // is cut to four letters only if it is in the keyword list.
            while (i < strLength) {
                tempKeyWord = "";
                while (i < strLength) {
                    string tempChar = tempStr.Substring(i, 1);
                    if ((StringUtils.IsAlpha(tempChar) || tempChar == "_" || StringUtils.IsInteger(tempChar))
                        && separators.IndexOf(tempChar) < 0) {
                        tempKeyWord += tempChar;
                        i++;
                    }
                    else {
                        break;
                    }

                }
                if (tempKeyWord.Length <= 4) {
                    returnKeyWord += tempKeyWord;
                    while (i < strLength) {
                        string tempChar = tempStr.Substring(i, 1);
                        if (StringUtils.IsAlpha(tempChar)) {
                            break;
                        }
                        else {
                            switch (tempChar) {
                                case "!":
                                    returnKeyWord += " not ";
                                    break;
                                case "#":
                                    returnKeyWord += "<>";
                                    break;
                                case "'":
                                    returnKeyWord += "\"";
                                    break;
                                default:
                                    returnKeyWord += tempChar;
                                    break;
                            }
                        }
                        i++;
                    }
                    // Once a dotted operator appears in the output, it is replaced by its spaced
                    // form and everything built so far is lowercased; e.g. "a.not.b" becomes "a
                    // not b".
                    for (k3 = 0; k3 < 3; k3++) {
                        if (returnKeyWord.ToLower().IndexOf(acceptedkeyword[k3, 0]) > -1) {
                            returnKeyWord = returnKeyWord.ToLower().Replace(acceptedkeyword[k3, 0], acceptedkeyword[k3, 1]);
                        }
                    }

                }
                else {

                    // The surrounding commas let only whole list entries match, ignoring case;
                    // e.g. "replace name with 'x'" becomes "repl name with \"x\"".
                    j = vfpKeyword.IndexOf("," + tempKeyWord + ",", StringComparison.OrdinalIgnoreCase);
                    if (j >= 0) {
                        tempKeyWord = tempKeyWord.Substring(0, tempKeyWord.Length > 4 ? 4 : tempKeyWord.Length);//大于4时截取4
                    }
                    returnKeyWord += tempKeyWord;
                }
            }
            return returnKeyWord;
        }

        /// <summary>
        /// The list starts and ends with a comma so that every entry has a comma on both sides,
        /// which the lookup in vfpProcessKeyWord depends on.
        /// </summary>
        private static string vfpKeyWordString() {
            string KeyWordString = "";
            KeyWordString = ",accept,additive,after,alias,alter,append,array,average";
            KeyWordString += ",before,blank,bottom,browse";
            KeyWordString += ",candidate,century,clear,close,cmonth,continue,console,count,create,cursor";
            KeyWordString += ",databases,default,deleted,delimited,device,diskspace,display,distinct";
            KeyWordString += ",endcase,enddo,endfunc,endif,endproc,error,except,extended";
            KeyWordString += ",fcount,fields,filter,force,found,function";
            KeyWordString += ",gather,group";
            KeyWordString += ",having";
            KeyWordString += ",index,inkey,inner,input,insert,isalpha,islower";
            KeyWordString += ",lcase,locate,lower,ltrim,lupdate";
            KeyWordString += ",memory,menus,message,modify,month";
            KeyWordString += ",noappend,nodelete,nomodify,nosave";
            KeyWordString += ",order,otherwise,outer";
            KeyWordString += ",parameters,percent,picture,plain,print,preference,preview,primary,private,procedure,prompt,public";
            KeyWordString += ",random,range,readkey,recall,reccount,recno,records,recsize,relation,release,replace,replicate,remove,report,return,right,round,rtrim";
            KeyWordString += ",screen,scatter,select,space,store,structure,substr,sysmenu";
            KeyWordString += ",table,thisform,total";
            KeyWordString += ",ucase,upper,update,unique,union";
            KeyWordString += ",valid,values";
            KeyWordString += ",where,while,width,windows,";
            return KeyWordString;
        }


    }
}
