/*
 * Maps an integer parse type to a new PowerPoint answer parser for one kind of check, with one
 * static method per kind. Each method compares parseType with MsOfficeConst.ParseType_COM.
 * Equality yields the COM-based parser, and any other value yields the Open XML one where it
 * exists. Tables, custom shows, text effects, charts and shapes have no Open XML parser here, so a
 * non-COM value throws NotImplementedException for them. A new instance comes back on every call,
 * so properties set on one parser do not reach another.
 */
using System;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.Com;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.OpenXml;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint
{
    /// <summary>
    /// PPT 解析算法工厂类
    /// </summary>
    public class PptParseTypeFactory
    {
        /// <summary>
        /// 获得考生作答中幻灯片解析算法
        /// </summary>
        /// <param name="parseType">解析类型</param>
        /// <returns>解析算法</returns>
        public static AbstractPptParseParamOfSlideFind GetParserOfPptSlideFindByType(int parseType)
        {
            // Only exact equality with ParseType_COM selects COM; any other integer, unknown
            // values included, falls to the else branch, a pattern each method below repeats.
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new PptParseParamOfSlideFindCom();
            }
            else
            {
                // Slide lookup has both a COM and an Open XML implementation, so this method does
                // not throw NotImplementedException for an unknown parse type.
                return new PptParseParamOfSlideFindXml();
            }
        }

        /// <summary>
        /// 获得考生作答中幻灯片正文解析算法
        /// </summary>
        /// <param name="parseType">解析类型</param>
        /// <returns>解析算法</returns>
        public static AbstractPptParseParamOfBody GetParserOfPptBodyByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new PptParseParamOfBodyCom();
            }
            else
            {
                // Body text parsing, like slide lookup, has an Open XML fallback for non-COM
                // values.
                return new PptParseParamOfBodyXml();
            }
        }

        /// <summary>
        /// 获得考生作答中幻灯片切换效果解析算法
        /// </summary>
        /// <param name="parseType">解析类型</param>
        /// <returns>解析算法</returns>
        public static AbstractPptParseParamOfTransition GetParserOfPptTransitionByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new PptParseParamOfTransitionCom();
            }
            else
            {
                // Transition parsing also falls back to Open XML for non-COM values.
                return new PptParseParamOfTransitionXml();
            }
        }

        /// <summary>
        /// 获得考生作答中幻灯片表格解析算法
        /// </summary>
        /// <param name="parseType">解析类型</param>
        /// <returns>解析算法</returns>
        public static AbstractPptParseParamOfTable GetParserOfPptTableByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new PptParseParamOfTableCom();
            }
            else
            {
                // Tables are COM-only, so a non-COM parse type fails when the parser is requested
                // rather than when it runs.
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// 获得考生作答中幻灯片智能图形解析算法
        /// </summary>
        /// <param name="parseType">解析类型</param>
        /// <returns>解析算法</returns>
        public static AbstractPptParseParamOfSmartArt GetParserOfPptSmartArtByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new PptParseParamOfSmartArtCom();
            }
            else
            {
                // SmartArt parsing has an Open XML counterpart.
                return new PptParseParamOfSmartArtXml();
            }
        }

        /// <summary>
        /// 获得考生作答中幻灯片自定义放映解析算法
        /// </summary>
        /// <param name="parseType">解析类型</param>
        /// <returns>解析算法</returns>
        public static AbstractPptParseParamOfCustShow GetParserOfPptCustShowByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new PptParseParamOfCustShowCom();
            }
            else
            {
                // Custom shows are COM-only as well.
                throw new NotImplementedException();
            }
        }


        /// <summary>
        /// 获得考生作答中幻灯片动画效果解析算法
        /// </summary>
        /// <param name="parseType">解析类型</param>
        /// <returns>解析算法</returns>
        public static AbstractPptParseParamOfAnimationSetting GetParserOfPptAnimationSettingByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new PptParseParamOfAnimationSettingCom();
            }
            else
            {
                // Animation settings fall back to Open XML.
                return new PptParseParamOfAnimationSettingXml();
            }
        }

        /// <summary>
        /// 获得考生作答中幻灯片母版应用的主题解析算法
        /// </summary>
        /// <param name="parseType">解析类型</param>
        /// <returns>解析算法</returns>
        public static AbstractPptParseParamOfSlideMasterEffect GetParserOfPptSlideMasterEffectByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new PptParseParamOfSlideMasterEffectCom();
            }
            else
            {
                // Slide master theme checks fall back to Open XML.
                return new PptParseParamOfSlideMasterEffectXml();
            }
        }

        /// <summary>
        /// 获得考生作答中幻灯片是否存在图片解析算法
        /// </summary>
        /// <param name="parseType">解析类型</param>
        /// <returns>解析算法</returns>
        public static AbstractPptParseParamOfShapePicExist GetParserOfPptShapePicExistByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new PptParseParamOfShapePicExistCom();
            }
            else
            {
                // The Open XML picture parser answers only the PicSize, MasterPicStyle and
                // MasterPicRecolor keys, and it reports any other key as unsupported in ErrInfo.
                return new PptParseParamOfShapePicExistXml();
            }
        }

        /// <summary>
        /// 获得考生作答中幻灯片文本特效解析算法
        /// </summary>
        /// <param name="parseType">解析类型</param>
        /// <returns></returns>
        public static AbstractPptParseParamOfTextEffect GetParserOfPptTextEffectByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new PptParseParamOfTextEffectCom();
            }
            else
            {
                // Text effects are COM-only, so callers must pass ParseType_COM.
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// 获得考生作答中幻灯片图表解析算法
        /// </summary>
        /// <param name="parseType">解析类型</param>
        /// <returns></returns>
        public static AbstractPptParseParamOfChart GetParserOfPptChartByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new PptParseParamOfChartCom();
            }
            else
            {
                // Chart parsing is COM-only.
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// 获得考生作答中幻灯片形状解析算法
        /// </summary>
        /// <param name="parseType">解析类型</param>
        /// <returns></returns>
        public static AbstractPptParseParamOfShape GetParserOfPptShapeByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
            {
                return new PptParseParamOfShapeCom();
            }
            else
            {
                // Shapes are COM-only, although picture checks on shapes go through
                // GetParserOfPptShapePicExistByType, which has an Open XML path.
                throw new NotImplementedException();
            }
        }
    }
}
