/*
 * Reads one schema fact from a candidate's Access database file and returns it as text for
 * scoring. GetKsAnswer checks that the input is an existing file path and turns PropKey into an
 * AccessTableSchemaEnum value. It then resolves the Access property name from PropNames or
 * PropKeyParam and hands the read to one AccessParserUtils call chosen by the key. Exceptions from
 * the reads inside the switch are caught and reported in ErrInfo. Primary key lists are the one
 * case answered with KsAnswerOfStringList instead of KsAnswerOfString.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    /// <summary>
    /// 表结构：读取考生数据库中某表(及某列)的设计属性、数据表视图属性或数据库选项，PropKey选定属性。
    /// PropKeyParam不为空时作为要读取的Access属性名，否则取该属性键的默认属性名。
    /// </summary>
    public class AccessParseParamOfTableSchema : AccessParseParamOfBase
    {
        private ILogger log = LoggerClient.GetLogger("AccessParseParamOfTableSchema");

        /// <summary>
        /// 表名
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 列名(字段名或索引名)
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// 各属性键对应的Access属性名
        /// </summary>
        private static readonly Dictionary<AccessTableSchemaEnum, string> PropNames = new Dictionary<AccessTableSchemaEnum, string>
        {
            { AccessTableSchemaEnum.InputMask, "InputMask" },
            { AccessTableSchemaEnum.FieldDefaultValue, "DefaultValue" },
            { AccessTableSchemaEnum.ColumnHidden, "ColumnHidden" },
            { AccessTableSchemaEnum.FieldCaption, "Caption" },
            { AccessTableSchemaEnum.Required, "Required" },
            { AccessTableSchemaEnum.ResultType, "ResultType" },
            { AccessTableSchemaEnum.TableDescription, "Description" },
            { AccessTableSchemaEnum.LinkTable, "Connect" },
            { AccessTableSchemaEnum.DatasheetBackColor, "DatasheetBackColor" },
            { AccessTableSchemaEnum.DatasheetForeColor, "DatasheetForeColor" },
            { AccessTableSchemaEnum.DatasheetFontHeight, "DatasheetFontHeight" },
            { AccessTableSchemaEnum.DatasheetGridlinesColor, "DatasheetGridlinesColor" },
            { AccessTableSchemaEnum.DatasheetFontName, "DatasheetFontName" },
            { AccessTableSchemaEnum.DatasheetCellsEffect, "DatasheetCellsEffect" },
            { AccessTableSchemaEnum.TableValidationRule, "ValidationRule" },
            { AccessTableSchemaEnum.TableValidationText, "ValidationText" },
            { AccessTableSchemaEnum.DBOptions_EnableLayoutView, "DesignWithData" },
            { AccessTableSchemaEnum.DBOptions_DocumentWindow, "UseMDIMode" },
        };

        /// <summary>
        /// Returns null only when obj is not a string. Every other early exit gives a
        /// KsAnswerOfString whose ErrInfo explains the failure and whose KsAnswerTxt stays unset.
        /// </summary>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            if (obj == null || (obj as string) == null)
            {
                log.Fatal("目标文件为空，程序返回。");
                return null;
            }

            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            string dbFilePath = obj.ToString();
            // obj is taken as the database file path. Existence is checked before the key is
            // parsed, so a bad path is reported even when PropKey is also invalid.
            if (!File.Exists(dbFilePath))
            {
                ksAnswer.ErrInfo = "文件不存在!";
                return ksAnswer;
            }

            AccessTableSchemaEnum eKey = AccessTableSchemaEnum.NotSupport;
            try
            {
                // PropKey is matched to an enum name without regard to letter case. A null or
                // unknown PropKey throws, and the catch turns that into NotSupport, so both end in
                // the same error.
                eKey = (AccessTableSchemaEnum)Enum.Parse(typeof(AccessTableSchemaEnum), PropKey, true);
            }
            catch (Exception)
            {
                eKey = AccessTableSchemaEnum.NotSupport;
            }

            if (eKey == AccessTableSchemaEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }

            string propName;
            // A non-empty PropKeyParam overrides the mapped name, and keys missing from PropNames
            // take PropKeyParam as is, possibly empty. Example: FieldCaption with an empty
            // PropKeyParam gives "Caption"; with PropKeyParam "Format" it gives "Format".
            if (!PropNames.TryGetValue(eKey, out propName) || !string.IsNullOrEmpty(PropKeyParam))
            {
                propName = PropKeyParam;
            }

            // This is built per call from the file path, outside the try block below, so only the
            // reads in the switch have their exceptions caught.
            AccessParserUtils apu = new AccessParserUtils(dbFilePath);
            try
            {
                switch (eKey)
                {
                    case AccessTableSchemaEnum.PrimaryKey:
                        // Returns a list answer directly. If reading the key columns throws, the
                        // catch below still returns the string answer with ErrInfo set.
                        return new KsAnswerOfStringList { LstResult = apu.GetPrimaryKeyOfColumns(TableName) };
                    case AccessTableSchemaEnum.PrimaryKeyOne:
                        // Tests whether ColumnName is among the key columns, ignoring case.
                        // bool.ToString gives "True" or "False" with a capital first letter.
                        ksAnswer.KsAnswerTxt = apu.GetPrimaryKeyOfColumns(TableName).Exists(c => c.Equals(ColumnName, StringComparison.OrdinalIgnoreCase)).ToString();
                        break;
                    case AccessTableSchemaEnum.IsExistColumnName:
                    case AccessTableSchemaEnum.ConnectXls:
                        // Both keys share one check: whether ColumnName exists in TableName.
                        ksAnswer.KsAnswerTxt = apu.IsExistsColumnsOfTable(TableName, ColumnName).ToString();
                        break;
                    case AccessTableSchemaEnum.FieldType:
                        ksAnswer.KsAnswerTxt = apu.GetColumnsDataTypeOfTable(TableName, ColumnName);
                        break;
                    case AccessTableSchemaEnum.FieldSize:
                        ksAnswer.KsAnswerTxt = apu.GetColumnsSizeOfTable(TableName, ColumnName, PropKey);
                        break;
                    case AccessTableSchemaEnum.IsUniqueKey:
                        ksAnswer.KsAnswerTxt = apu.GetUniqueKeyOfColumns(TableName, ColumnName, PropKey);
                        break;
                    case AccessTableSchemaEnum.QryCount:
                        // Counts the rows of the whole table. The name is wrapped in square
                        // brackets so that names containing spaces still form valid Access SQL.
                        ksAnswer.KsAnswerTxt = apu.ExecuteScalarCount("SELECT COUNT(*) FROM [" + TableName + "]");
                        break;
                    case AccessTableSchemaEnum.ImageSize:
                        ksAnswer.KsAnswerTxt = apu.GetImageSize("SELECT [" + ColumnName + "] FROM [" + TableName + "]");
                        break;
                    case AccessTableSchemaEnum.ValidationRule:
                    case AccessTableSchemaEnum.ValidationText:
                    case AccessTableSchemaEnum.FieldPosition:
                    case AccessTableSchemaEnum.RowSource:
                    case AccessTableSchemaEnum.RowSourceType:
                    case AccessTableSchemaEnum.BeforeField:
                    case AccessTableSchemaEnum.FieldFormat:
                    case AccessTableSchemaEnum.FieldDecimalPlaces:
                    case AccessTableSchemaEnum.FieldExpression:
                    case AccessTableSchemaEnum.FieldColumnWidth:
                    case AccessTableSchemaEnum.ColumnOrder:
                    case AccessTableSchemaEnum.FieldDescription:
                        // These field-level keys pass the enum itself to GetFieldPropInfo, so
                        // propName and PropKeyParam play no part here.
                        ksAnswer.KsAnswerTxt = apu.GetFieldPropInfo(TableName, ColumnName, eKey);
                        break;
                    case AccessTableSchemaEnum.InputMask:
                    case AccessTableSchemaEnum.FieldDefaultValue:
                    case AccessTableSchemaEnum.ColumnHidden:
                    case AccessTableSchemaEnum.FieldCaption:
                    case AccessTableSchemaEnum.Required:
                    case AccessTableSchemaEnum.ResultType:
                        // Reads a named Access property of one field. For example, Required reads
                        // the field's "Required" property unless PropKeyParam overrides it.
                        ksAnswer.KsAnswerTxt = apu.GetTableFieldPropVal(TableName, ColumnName, propName);
                        break;
                    case AccessTableSchemaEnum.DBOptions_EnableLayoutView:
                    case AccessTableSchemaEnum.DBOptions_DocumentWindow:
                        // These are database-wide options, so TableName and ColumnName are
                        // ignored; for example, DBOptions_DocumentWindow reads "UseMDIMode".
                        ksAnswer.KsAnswerTxt = apu.GetDatabasePropVal(propName);
                        break;
                    default:
                        // 表属性：字段数、冻结列、行高、说明、链接、数据表视图格式、表有效性规则
                        ksAnswer.KsAnswerTxt = apu.GetTablePropInfo(TableName, propName, eKey);
                        break;
                }
            }
            catch (Exception ex)
            {
                // The same text is logged at Debug level and copied into ErrInfo, so the scoring
                // result carries the exception message.
                log.Debug("读取表'" + TableName + "'的属性'" + PropKey + "'时出错：" + ex.Message);
                ksAnswer.ErrInfo = "读取表'" + TableName + "'的属性'" + PropKey + "'时出错：" + ex.Message;
            }
            return ksAnswer;
        }

        public override string GetFindParseParamToString()
        {
            return "属性键:'" + PropKey + "';表:'" + TableName + "';列:'" + ColumnName + "'";
        }
    }
}
