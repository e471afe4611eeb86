/*
 * Static factory that picks the Word parse-parameter class from an int parse type. Each method
 * compares parseType with MsOfficeConst.ParseType_COM and returns a new COM-based object on a
 * match. Otherwise it returns an XML-based object or throws NotImplementedException. A new
 * instance is created on every call and nothing is cached, so each caller fills and owns its own
 * object.
 */
using System;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.Com;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.OpenXml;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word
{
    /// <summary>
    /// 通过工厂模式，对解析 Word 的对象进行实例化
    /// </summary>
    public class ParseTypeFactory
    {
        #region ParseWordByParaText
        /// <summary>
        /// This is a two-way split, not a lookup. Any parseType other than ParseType_COM, including
        /// an unexpected value, gets the XML parser, and no error is raised.
        /// </summary>
        public static AbstractWordParseParamOfParaFind GetParserOfParaFindByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new WordParseParamOfParaFindCom();
            }
            else
            {
                return new WordParseParamOfParaFindXml();
            }
        }
        #endregion

        #region ParseWordByTextFrameText
        /// <summary>
        /// Uses the same COM-or-else split for text-frame parameters. Both backends exist, so this
        /// call never throws.
        /// </summary>
        public static AbstractWordParseParamOfTextFrameFind GetParserOfTextFrameFindByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new WordParseParamOfTextFrameFindCom();
            }
            else
            {
                return new WordParseParamOfTextFrameFindXml();
            }
        }
        #endregion

        #region WordParseParamOfPageSetup
        /// <summary>
        /// Page setup supports both backends. Any value that is not COM gets
        /// WordParseParamOfPageSetupXml.
        /// </summary>
        public static AbstractWordParseParamOfPageSetup GetParserOfPageSetupByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new WordParseParamOfPageSetupCom();
            }
            else
            {
                return new WordParseParamOfPageSetupXml();
            }
        }
        #endregion

        #region WordParseParamOfDocument
        /// <summary>
        /// Document-level parameters support both backends, using the same COM-or-else rule.
        /// </summary>
        public static AbstractWordParseParamOfDocument GetParserOfDocumentByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new WordParseParamOfDocumentCom();
            }
            else
            {
                return new WordParseParamOfDocumentXml();
            }
        }
        #endregion

        #region AbstractWordParseParamOfFormatParaGraph
        /// <summary>
        /// Only the COM form exists here. Any other parseType throws NotImplementedException when
        /// called, so callers must already be on the COM path.
        /// </summary>
        public static AbstractWordParseParamOfFormatParaGraph GetParserOfFormatParaGraphByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new WordParseParamOfFormatParaGraphCom();
            }
            else
            {
                throw new NotImplementedException();
            }           
        }
        #endregion

        #region AbstractWordParseParamOfPageFromatSetting
        /// <summary>
        /// COM-only. The COM branch returns WordParseParamOfPageFormatSetting, and every other
        /// value throws NotImplementedException.
        /// </summary>
        public static AbstractWordParseParamOfPageFromatSetting GetParserOfFormatSettingByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new WordParseParamOfPageFormatSetting();
            }
            else
            {
                throw new NotImplementedException();
            }
        }
        #endregion

        #region AbstractWordParseParamOfTableSelectRowCol
        /// <summary>
        /// Table row and column selection is COM-only. Under any other parse type it throws.
        /// </summary>
        public static AbstractWordParseParamOfTableSelectRowCol GetParserOfTableSelectRowColByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new WordParseParamOfTableSelectRowColCom();
            }
            else
            {
                throw new NotImplementedException();
            }
        }
        #endregion

        #region AbstractWordParseParamOfTableTestRowCol
        /// <summary>
        /// Table row and column testing has both a COM and an XML implementation.
        /// </summary>
        public static AbstractWordParseParamOfTableTestRowCol GetParserOfTableTestRowColByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new WordParseParamOfTableTestRowColCom();
            }
            else
            {
                return new WordParseParamOfTableTestRowColXml();
            }
        }
        #endregion

        #region AbstractWordParseParamOfSmartArt
        /// <summary>
        /// SmartArt parameters are COM-only. Any non-COM value throws NotImplementedException.
        /// </summary>
        public static AbstractWordParseParamOfSmartArt GetParserOfSmartArtByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new WordParseParamOfSmartArtCom();
            }
            else
            {
                throw new NotImplementedException();
            }
        }
        #endregion

        /// <summary>
        /// Both backends are supported. The non-COM branch returns WordParseParamOfPictureXml,
        /// typed as AbstractWordParseParamOfFormatPicture.
        /// </summary>
        public static AbstractWordParseParamOfFormatPicture GetParserOfFormatPictureByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new WordParseParamOfFormatPictureCom();
            }
            else
            {
                return new WordParseParamOfPictureXml();
            }
        }

        #region AbstractWordParseParamOfChart
        /// <summary>
        /// Chart parameters are COM-only. Any non-COM value throws NotImplementedException.
        /// </summary>
        public static AbstractWordParseParamOfChart GetParserOChartByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new WordParseParamOfChartCom();
            }
            else
            {
                throw new NotImplementedException();
            }
        }
        #endregion

        #region AbstractWordParseParamOfShape
        /// <summary>
        /// Shape parameters are COM-only and throw for any other parse type.
        /// </summary>
        public static AbstractWordParseParamOfShape GetParserOfShapeByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new WordParseParamOfShapeCom();
            }
            else
            {
                throw new NotImplementedException();
            }
        }
        #endregion

        /// <summary>
        /// Behaves the same as GetParserOChartByType. It returns WordParseParamOfChartCom for COM
        /// and throws otherwise.
        /// </summary>
        public static AbstractWordParseParamOfChart GetParserOfChartByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new WordParseParamOfChartCom();
            }
            else
            {
                throw new NotImplementedException();
            }
        }


        /// <summary>
        /// This is the reverse of the COM-only methods. Passing ParseType_COM throws
        /// NotImplementedException, and every other value gets WordParseParamOfTableTestXml.
        /// ParseScoringOfTableTest calls this with its ParseType, so that rule only works off the
        /// COM path.
        /// </summary>
        public static AbstractWordParseParamOfTableTest GetParserOfTableTestByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                throw new NotImplementedException();
            }
            else
            {
                return new WordParseParamOfTableTestXml();
            }
        }

    }

}
