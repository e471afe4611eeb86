/*
 * Scores a Visual FoxPro record task by loading the candidate's data and the reference data into
 * DataTables and checking whether they differ. GetKsAnswer checks the candidate folder and maps
 * PropKey onto VfpRecordEnum. RecordEqual queries KsDbfFile with KsSQLString, while
 * RecordDbcViewEqual reads a view from a database file in the folder. Both branches then query
 * StdDbfFile under scoringResourcePath with StdAnswerSQLString and pass the two tables to
 * VfpUtils.GetDifferentRecords. The four string properties must be set before the call, and the
 * failures it checks are returned through ErrInfo rather than thrown.
 */
using System;

using TALVEVEX.DorsaLin.VisualFoxPro.FindParse.VpfPropKey;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using System.IO;
using System.Data;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse.ParseParam {
    public class VfpParseParamOfRecord : VfpParseParamOfBase {

        /// <summary>
        /// The logger is used only when obj is not a string.
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("VfpParseParamOfRecord");

        public VfpParseParamOfRecord() {
        }

        #region 属性成员
        private string ksSQLString;
        private string stdAnswerSQLString;
        private string ksDbfFile;
        private string stdDbfFile;

        /// <summary>
        /// 考生数据文件SQL查询语句
        /// </summary>
        public string KsSQLString {
            get { return ksSQLString; }
            set { ksSQLString = value; }
        }

        /// <summary>
        /// 标准答案数据文件SQL查询语句
        /// </summary>
        public string StdAnswerSQLString {
            get { return stdAnswerSQLString; }
            set { stdAnswerSQLString = value; }
        }

        /// <summary>
        /// 考生作答Dbf文件
        /// </summary>
        public string KsDbfFile {
            get { return ksDbfFile; }
            set { ksDbfFile = value; }
        }

        /// <summary>
        /// 包含标准答案信息的Dbf文件
        /// </summary>
        public string StdDbfFile {
            get { return stdDbfFile; }
            set { stdDbfFile = value; }
        }
        #endregion


        /// <summary>
        /// obj must be a string naming the candidate folder; anything else returns null rather than
        /// a result object.
        /// </summary>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath) {
            if (obj == null || obj as string == null) {
                this.log.Fatal("目标文件为空，程序返回。");
                return null;
            }

            // Early returns set only ErrInfo and leave KsAnswerTxt unset; only a completed
            // comparison writes "true" or "false".
            KsAnswerOfString result = new KsAnswerOfString();
            string ksPath = obj.ToString();
            if (!Directory.Exists(ksPath)) {
                result.ErrInfo = "路径不存在!";
                return result;
            }

            // NotSupport is the starting value so that a failed parse and an explicit NotSupport
            // both reach the same rejection below.
            VfpRecordEnum vpEnum = VfpRecordEnum.NotSupport;
            try {
                // Parsing is case-insensitive; an unknown or null PropKey falls back to
                // NotSupport.
                vpEnum = (VfpRecordEnum)System.Enum.Parse(typeof(VfpRecordEnum), this.PropKey, true);
            }
            catch (Exception) {
                vpEnum = VfpRecordEnum.NotSupport;
            }

            if (vpEnum == VfpRecordEnum.NotSupport) {
                result.ErrInfo = "不支持的属性类型！";
                return result;
            }


            if (vpEnum == VfpRecordEnum.RecordEqual) {
                // The candidate file is resolved against the candidate folder, and the reference
                // file further down against scoringResourcePath; e.g. folder "D:\ks" and KsDbfFile
                // "a.dbf" give "D:\ks\a.dbf", while a rooted KsDbfFile replaces the folder
                // entirely.
                string ksDbfFileString2 = Path.Combine(ksPath, this.KsDbfFile);

                if (!File.Exists(ksDbfFileString2)) {
                    result.ErrInfo = "未找到考生作答文件!";
                    return result;
                }

                // A null table means the candidate query produced nothing usable; an empty table
                // is still compared.
                DataTable ksdt2 = VfpUtils.GetDataTableOfDbf(ksDbfFileString2, this.KsSQLString);
                if (ksdt2 == null) {
                    result.ErrInfo = "考生作答为空!";
                    return result;
                }

                string stdDbfFileString2 = Path.Combine(scoringResourcePath, this.StdDbfFile);
                if (!File.Exists(stdDbfFileString2)) {
                    result.ErrInfo = "未找到标准答案文件!";
                    return result;
                }

                // The reference table is passed first and the candidate table second, in the same
                // order as the view branch.
                DataTable stddt2 = VfpUtils.GetDataTableOfDbf(stdDbfFileString2, this.StdAnswerSQLString);
                // The answer is correct only when no differing records are returned.
                DataTable deltadt = VfpUtils.GetDifferentRecords(stddt2, ksdt2);

                // The verdict is stored as the text "true" or "false", not as a boolean.
                if (deltadt.Rows.Count == 0) {
                    result.KsAnswerTxt = "true";
                }
                else {
                    result.KsAnswerTxt = "false";
                }
            }
            else if (vpEnum == VfpRecordEnum.RecordDbcViewEqual) {
                // The database and view names are fixed, so this branch only works for that exam's
                // files.
                string ksDbfFileString2 = Path.Combine(ksPath, "sport.dbc");

                if (!File.Exists(ksDbfFileString2)) {
                    result.ErrInfo = "未找到考生作答文件!";
                    return result;
                }
                DataTable ksdt2 = null;
                try {
                    // Only IllegalMarkParamException is caught here, and its Msg becomes the error
                    // text; any other exception from reading the view propagates to the caller.
                    ksdt2 = VfpUtils.GetViewData(ksDbfFileString2, "sport_view", this.KsSQLString);
                }
                catch (IllegalMarkParamException ex) {
                    result.ErrInfo = ex.Msg;
                    return result;
                }

                // Unlike the RecordEqual branch, an empty view is reported as an error instead of
                // being compared.
                if (ksdt2 == null || ksdt2.Rows.Count == 0) {
                    result.ErrInfo = "考生作答记录为空!";
                    return result;
                }

                string stdDbfFileString2 = Path.Combine(scoringResourcePath, this.StdDbfFile);
                if (!File.Exists(stdDbfFileString2)) {
                    result.ErrInfo = "未找到标准答案文件!";
                    return result;
                }

                DataTable stddt2 = VfpUtils.GetDataTableOfDbf(stdDbfFileString2, this.StdAnswerSQLString);
                DataTable deltadt = VfpUtils.GetDifferentRecords(stddt2, ksdt2);

                if (deltadt.Rows.Count == 0) {
                    result.KsAnswerTxt = "true";
                }
                else {
                    result.KsAnswerTxt = "false";
                }
            }
            // A parsed value other than the two handled ones returns the result with neither
            // ErrInfo nor KsAnswerTxt set.
            return result;
        }

        public override string GetFindParseParamToString()
        {
            // Joins PropKey and the four properties into one quoted description; a property that
            // is null shows as empty quotes, because string concatenation treats null as empty.
            return "属性键:'" + PropKey + "';考生SQL:'" + KsSQLString + "';标准SQL:'" + StdAnswerSQLString + "';考生表:'" + KsDbfFile + "';标准表:'" + StdDbfFile + "'";
        }
    }
}
