/*
 * Reads one property of the conditional formats on a range in an Excel workbook opened through COM
 * interop and returns it as text inside a KsAnswerOfString. GetKsAnswer takes the property key
 * from OpvbKey.PropKey and parses it to a FormatConditionEnu. It then finds the worksheet by name
 * or by position and takes the range between Row and Range. It passes each chosen format condition
 * to GetFcPropValue, which reads that condition through late binding. GetBorderStyle turns the
 * configured BorderType into the Excel border index used for the border colour lookup. Each
 * failure along the way sets ErrInfo and returns early, with KsAnswerTxt left unset.
 */
using System;
using System.Linq;
using System.Text;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using MsExcel = Microsoft.Office.Interop.Excel;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.Com
{
    public class ExcelParseParamOfFormatConditionCom :AbstractExcelParseParamOfFormatCondition
   {
       /// <summary>
       /// The answer is built in stages: parse the key, find the sheet, take the range, count its
       /// conditions, then collect one or all property values. Any stage that fails returns the
       /// answer carrying only an error message.
       /// </summary>
       public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            MsExcel._Workbook MsExcelBook = obj as MsExcel._Workbook;
            if (MsExcelBook == null)
            {
                // Any object that is not a COM workbook is rejected with an exception rather than
                // an error answer, so callers must handle it.
                throw new CommonUtils.IllegalMarkParamException("ExcelParseParamOfFormatConditionCom","不是要求的MSExcel._Workbook类型！");
            }
            QuestPropKey.FormatConditionEnu FeEnu = FormatConditionEnu.NotSupport;
            try
            {
                // The parse ignores case, so "formatconditionsbold" gives FormatConditionsBold. An
                // unknown name makes Enum.Parse throw, and the catch turns that into NotSupport.
                FeEnu = (FormatConditionEnu)Enum.Parse(typeof(FormatConditionEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                FeEnu = FormatConditionEnu.NotSupport;
            }

            KsAnswerOfString ksAnser = new KsAnswerOfString();
            if (FeEnu == FormatConditionEnu.NotSupport)
            {
                ksAnser.ErrInfo = "不支持的属性类型！";
                return ksAnser;
            }
            bool bfind = false;
            String findSheetName = String.Empty;
            foreach (MsExcel.Worksheet mssheet in MsExcelBook.Worksheets)
            {
                // Only the workbook's sheet name is trimmed before the case-insensitive compare,
                // so a sheet named " Sheet1 " matches a SheetName of "sheet1".
                if (mssheet.Name.Trim().Equals(this.SheetName, StringComparison.OrdinalIgnoreCase))
                {
                    // The untrimmed name is kept because the Worksheets lookup later needs the
                    // exact name.
                    findSheetName = mssheet.Name;
                    bfind = true;
                    break;
                }
            }

            MsExcel.Worksheet Worksheet;
            if (!bfind)
            {
                // When no name matches, SheetNameAlias is used as a 1-based sheet position. For
                // example, an alias of 2 in a workbook with 3 sheets picks the second sheet. An
                // alias of 0 or below, or one beyond the count, gives the missing-sheet error.
                if (this.SheetNameAlias > 0 && MsExcelBook.Worksheets.Count >= this.SheetNameAlias)
                {
                    Worksheet = MsExcelBook.Worksheets[this.SheetNameAlias];
                    // SheetName is overwritten with the real name of the sheet found by position,
                    // so the object's state changes as a side effect of this call.
                    SheetName = Worksheet.Name;
                    findSheetName = Worksheet.Name;
                }
                else
                {
                    ksAnser.ErrInfo = "参数指定的sheet:'" + this.SheetName + "'不存在！";
                    return ksAnser;
                }

            }
            else
            {
                Worksheet = MsExcelBook.Worksheets[findSheetName];
            }
            MsExcel.Range range = Worksheet.Range[Row, Range];
            if (range == null)
            {
                ksAnser.ErrInfo = "根据参数未找到指定的Range";
                return ksAnser;
            }
            // The count is taken from the range's own FormatConditions collection, and the loop
            // below depends on it.
            int count = range.FormatConditions.Count;
            if (count == 0)
            {
                ksAnser.ErrInfo = "没有设置条件格式";
                return ksAnser;
            }

            // This key only asks whether any condition exists, so it answers "True" before the
            // index check and reads no condition.
            if (FeEnu == FormatConditionEnu.IsFormatConditionsFormula)
            {
                ksAnser.KsAnswerTxt = "True";
                return ksAnser;
            }

            // Find_FormatConditionsIndex is 1-based, and 0 or below means all conditions. For
            // example, with 2 conditions and an index of 3, the method returns this error.
            if (count < this.Find_FormatConditionsIndex && this.Find_FormatConditionsIndex > 0)
            {
                ksAnser.ErrInfo = "在指定的sheet'" + findSheetName + "'中未找到第【" + this.Find_FormatConditionsIndex + "】个条件格式...";
                return ksAnser;
            }

            StringBuilder fcTxt = new StringBuilder();
            // FormatConditions is indexed from 1 to count, matching Excel's 1-based collections.
            for (int i = 1; i <= count; i++)
            {


                object FormatCondition = range.FormatConditions[i];
                if (Find_FormatConditionsIndex <= 0)
                {//取全部，否则是取指定序号                
                    // In the all-conditions mode, each value ends with a comma and a newline. Two
                    // conditions with values A and B give "A," newline "B," newline.
                    fcTxt.AppendLine(GetFcPropValue(FormatCondition, FeEnu) + ",");
                }
                else
                {
                    if (i == Find_FormatConditionsIndex)
                    {
                        // In the single-condition mode, only the matching condition is read and
                        // appended without a separator. The break stops the loop after it.
                        fcTxt.Append(GetFcPropValue(FormatCondition, FeEnu));
                        break;
                    }
                }
            }
            ksAnser.KsAnswerTxt = fcTxt.ToString();
            return ksAnser;
        }

        /// <param name="excelEnum">ExcelObj.FormatConditions的属性</param>
        private string GetFcPropValue(dynamic fc, FormatConditionEnu excelEnum)
        {
            string result = String.Empty;
            int type;
            int Operator;
            String firstFormula;
            String secondFormula;
            switch (excelEnum)
            {

                case FormatConditionEnu.FormatConditionsFormula://条件格式的值
                    try
                    {
                        // Formula1 is not read for unique-values conditions. The try/catch turns
                        // any failure in this read into a fixed error text instead of an
                        // exception.
                        if (fc.Type != (int)MsExcel.XlFormatConditionType.xlUniqueValues)
                        {
                            result = fc.Formula1.ToString();
                        }

                    }
                    catch (Exception)
                    {
                        return "获取FormatConditionsFormula出错";
                    }

                    // The leading "=" is stripped, so "=$A$1>5" becomes "$A$1>5".
                    if (!string.IsNullOrEmpty(result))
                    {
                        //1. 如果为公式，Excel自动会加上=，我们把=去掉
                        if (result.Substring(0, 1) == "=")
                        {
                            result = result.Substring(1);
                        }
                    }

                    // Type is read again here to choose how the formula text is worded.
                    type = fc.Type;
                    if (type == (int)MsExcel.XlFormatConditionType.xlUniqueValues)
                    {
                        try
                        {
                            // For a unique-values condition, the label depends on DupeUnique. If
                            // reading it fails, a combined label naming both choices is returned.
                            if (fc.DupeUnique == (int)MsExcel.XlDupeUnique.xlUnique)
                            {
                                result = "唯一值";
                            }
                            else
                            {
                                result = "重复值";
                            }
                        }
                        catch
                        {
                            result = "唯一值|重复值";
                        }
                    }
                    //表达式类型直接返回公式
                    else if (type == (int)MsExcel.XlFormatConditionType.xlExpression)
                    {
                        return result;
                    }
                    else if (type != (int)MsExcel.XlFormatConditionType.xlTextString)
                    {
                        Operator = fc.Operator; //条件类型
                        switch (Operator)
                        {
                            case (int)MsExcel.XlFormatConditionOperator.xlBetween://介于
                                // For a between condition, Formula2 is stripped of "=" and joined
                                // with the first formula. Formula1 "=10" and Formula2 "=20" give
                                // "介于10与20之间". If either formula is empty, only the first formula
                                // is returned.
                                secondFormula = fc.Formula2;
                                if (!string.IsNullOrEmpty(result) && secondFormula.Length >= 1)
                                {
                                    if (secondFormula.Substring(0, 1) == "=")
                                    {
                                        secondFormula = secondFormula.Substring(1);
                                    }
                                    result = "介于" + result + "与" + secondFormula + "之间";
                                }
                                break;
                            case (int)MsExcel.XlFormatConditionOperator.xlNotBetween://未介于
                                // The not-between case follows the same steps, with Formula2 held
                                // in firstFormula. Operators not listed here leave result as the
                                // bare formula.
                                firstFormula = fc.Formula2;
                                if (!string.IsNullOrEmpty(result) && firstFormula.Length >= 1)
                                {
                                    if (firstFormula.Substring(0, 1) == "=")
                                    {
                                        firstFormula = firstFormula.Substring(1);
                                    }
                                    result = "未介于" + result + "与" + firstFormula + "之间";
                                }
                                break;
                            case (int)MsExcel.XlFormatConditionOperator.xlEqual:
                                result = "等于" + result;
                                break;
                            case (int)MsExcel.XlFormatConditionOperator.xlNotEqual:
                                result = "不等于" + result;
                                break;
                            case (int)MsExcel.XlFormatConditionOperator.xlGreater:
                                result = "大于" + result;
                                break;
                            case (int)MsExcel.XlFormatConditionOperator.xlLess:
                                result = "小于" + result;
                                break;
                            case (int)MsExcel.XlFormatConditionOperator.xlGreaterEqual:
                                result = "大于或等于" + result;
                                break;
                            case (int)MsExcel.XlFormatConditionOperator.xlLessEqual:
                                result = "小于或等于" + result;
                                break;
                        }
                    }
                    break;
               
                case FormatConditionEnu.FormatConditionsInteriorColor:
                    // Colour values come from COM as numbers and are returned in decimal text
                    // form.
                    result = fc.Interior.Color.ToString();
                    break;
                
                case FormatConditionEnu.FormatConditionsInteriorTintAndShade:
                    result = fc.Interior.TintAndShade.ToString();
                    break;
               
                case FormatConditionEnu.FormatConditionsBorderColor:
                    // With XlInBorder, the colour of the whole Borders collection is read. Every
                    // other BorderType reads the one border that GetBorderStyle selects.
                    if (this.BorderType == BorderEnu.XlInBorder)
                    {
                        Object temp;
                        // A DBNull colour is reported with the mixed-colour placeholder text
                        // instead of a number.
                        if (!System.DBNull.Value.Equals(fc.Borders.Color))
                        {
                            temp = fc.Borders.Color.ToString();
                        }
                        else
                            temp = "混合型";
                        result += temp;
                    }
                    else
                    {
                        Object temp;
                        if (!System.DBNull.Value.Equals(fc.Borders[GetBorderStyle(this.BorderType)].Color))
                        {
                            temp = fc.Borders[GetBorderStyle(this.BorderType)].Color.ToString();
                        }
                        else
                            temp = "混合型";
                        result += temp;
                    }
                    break;
                
                case FormatConditionEnu.FormatConditionsColor:
                    result = fc.Font.Color.ToString();
                    break;

                case FormatConditionEnu.FormatConditionsBarColor://数据条带
                    result = fc.BarColor.Color.ToString();
                    break;

                case FormatConditionEnu.FormatConditionsBold:
                    result = fc.Font.Bold.ToString();
                    break;
                    
                case FormatConditionEnu.FormatConditionsRank:
                    result = fc.Rank.ToString();
                    break;
                case FormatConditionEnu.FormatConditionsRange:
                    // AddressLocal(false, false) returns the range the condition applies to, as a
                    // relative address without "$" signs, such as "A1:B5", in the local reference
                    // style.
                    result = fc.AppliesTo.AddressLocal(false, false);
                    break;

                case FormatConditionEnu.FormatConditionsBarFillType:
                    result = fc.BarFillType.ToString();
                    break;

                #region 图标集显示

                case FormatConditionEnu.FormatConditionsColorScaleType:
                    // A condition that is not a colour scale gets a fixed message. For a colour
                    // scale, the count of its criteria is returned, which is 2 or 3 in Excel.
                    if (fc.Type != (int)MsExcel.XlFormatConditionType.xlColorScale)
                    {
                        result = "未设置过色阶的条件格式";
                    }
                    else
                    {
                        result = fc.ColorScaleCriteria.Count.ToString();
                    }
                    break;

                case FormatConditionEnu.FormatConditionsIconSetType:
                    // The icon set's ID is its style (three arrows, four flags, ...), not the
                    // condition's type number, which is the same for every icon set.
                    if (fc.Type != (int)MsExcel.XlFormatConditionType.xlIconSets)
                    {
                        // A condition that is not an icon set gets a fixed message instead of an
                        // ID.
                        result = "未设置过图标集的条件格式";
                    }
                    else
                    {
                        result = fc.IconSet.ID.ToString();
                    }
                    break;

                case FormatConditionEnu.FormatConditionsIconSetIcon:
                    //取全部图标
                    if (fc.Type != (int)MsExcel.XlFormatConditionType.xlIconSets)
                    {
                        result = "未设置过图标集的条件格式";
                    }
                    else
                    {
                        // The icon of each criterion is appended with a trailing space, and the
                        // final Trim removes the last one. Three criteria give "a b c".
                        int iconSetCount = fc.IconCriteria.Count;
                        for (int i = 1; i <= iconSetCount; i++)
                        {
                            result += fc.IconCriteria(i).Icon + " ";
                        }
                        result = result.Trim();
                    }
                    break;
               
                    #endregion
                
            }
            return result;
        }

        /// <summary>
        /// 获取边框枚举
        /// </summary>
        /// <param name="BEnu"></param>
        /// <returns></returns>
        public static MsExcel.XlBordersIndex GetBorderStyle(BorderEnu BEnu)
        {
            // Values that no case lists fall through and return 0. XlInBorder and
            // xlInsideHorizontal both map to the inside horizontal border.
            MsExcel.XlBordersIndex result = 0;
            switch (BEnu)
            {
                case BorderEnu.XlInBorder:
                    result = MsExcel.XlBordersIndex.xlInsideHorizontal;
                    break;
                case BorderEnu.xlInsideHorizontal:
                    result = MsExcel.XlBordersIndex.xlInsideHorizontal;
                    break;
                case BorderEnu.xlinsidevertical:
                    result = MsExcel.XlBordersIndex.xlInsideVertical;
                    break;
                case BorderEnu.xldiagonaldown:
                    result = MsExcel.XlBordersIndex.xlDiagonalDown;
                    break;
                case BorderEnu.xldiagonalup:
                    result = MsExcel.XlBordersIndex.xlDiagonalUp;
                    break;
                case BorderEnu.xledgebottom:
                    result = MsExcel.XlBordersIndex.xlEdgeBottom;
                    break;
                case BorderEnu.xledgeleft:
                    result = MsExcel.XlBordersIndex.xlEdgeLeft;
                    break;
                case BorderEnu.xledgeright:
                    result = MsExcel.XlBordersIndex.xlEdgeRight;
                    break;
                case BorderEnu.xledgetop:
                    result = MsExcel.XlBordersIndex.xlEdgeTop;
                    break;

            }
            return result;
        }
    }
   }
