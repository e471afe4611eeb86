/*
 * Holds, for each supported external application, a resource package file name, a launch file name
 * and a list of material entries, plus two shared lists for transferred files and files with
 * perceived changes. The two static lookups turn an ExternalInteractionFamily code into that
 * application's launch file name or material list by testing the code against fixed six-digit
 * strings in a set order and returning the first hit, or null. GetEMAInfos flattens every non-null
 * per-application list into one new list, and CleanAllEMAInfos resets those lists to null. Keeping
 * an application usable by these methods means adding its fields and a branch in each of the four.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;

using TelleRio.Biz.Model.External.Interaction;

namespace TelleRio.Biz.Model.External.Application
{
    /// <summary>
    /// 外部交互应用操作的总体参数包。
    /// </summary>
    public class ExternalInteractionAPPParameters
    {
        #region 组成部分

        #region TALVEVEXSurfInternet

        /// <summary>
        /// TALVEVEX.SurfInternet 的资源包的文件名
        /// </summary>
        public string TALVEVEXSurfInternetResourceFileName;

        /// <summary>
        /// TALVEVEX.SurfInternet 的启动文件名
        /// </summary>
        public string TALVEVEXSurfInternetFileName;

        /// <summary>
        /// TALVEVEX.SurfInternet 参数信息组合列表
        /// </summary>
        public ExternalMaterialAPPInfoList TALVEVEXSurfInternetEMAInfos;

        #endregion

        #region TALVEVEXBasicOperation

        /// <summary>
        /// TALVEVEX.BasicOperation 的资源包的文件名
        /// </summary>
        public string TALVEVEXBasicOperationResourceFileName;

        /// <summary>
        /// TALVEVEX.BasicOperation 的启动文件名
        /// </summary>
        public string TALVEVEXBasicOperationFileName;

        /// <summary>
        /// TALVEVEX.BasicOperation 参数信息组合列表
        /// </summary>
        public ExternalMaterialAPPInfoList TALVEVEXBasicOperationEMAInfos;

        #endregion

        #region TALVEVEX.MSOfficeOutlook

        /// <summary>
        /// TALVEVEX.MSOfficeOutlook 的资源包的文件名
        /// </summary>
        public string NEEAMSOfficeOutlookResourceFileName;

        /// <summary>
        /// TALVEVEX.MSOfficeOutlook 的启动文件名
        /// </summary>
        public string NEEAMSOfficeOutlookFileName;

        /// <summary>
        /// TALVEVEX.MSOfficeOutlook 参数信息组合列表
        /// </summary>
        public ExternalMaterialAPPInfoList NEEAMSOfficeOutlookEMAInfos;

        #endregion

        #region TALVEVEX.MSInternetExplorer

        /// <summary>
        /// TALVEVEX.MSInternetExplorer 的资源包的文件名
        /// </summary>
        public string NEEAMSInternetExplorerResourceFileName;

        /// <summary>
        /// TALVEVEX.MSInternetExplorer 的启动文件名
        /// </summary>
        public string NEEAMSInternetExplorerFileName;

        /// <summary>
        /// TALVEVEX.MSInternetExplorer 参数信息组合列表
        /// </summary>
        public ExternalMaterialAPPInfoList NEEAMSInternetExplorerEMAInfos;

        #endregion

        #region MSOffice.Word

        /// <summary>
        /// MSOffice.Word 的资源包的文件名
        /// </summary>
        public string MSOfficeWordResourceFileName;

        /// <summary>
        /// MSOffice.Word 的启动文件名
        /// </summary>
        public string MSOfficeWordFileName;

        /// <summary>
        /// MSOffice.Word 参数信息组合列表
        /// </summary>
        public ExternalMaterialAPPInfoList MSOfficeWordEMAInfos;

        #endregion

        #region MSOffice.Excel
        /// <summary>
        /// MSOffice.Excel 的资源包的文件名
        /// </summary>
        public string MSOfficeExcelResourceFileName;

        /// <summary>
        /// MSOffice.Excel 的启动文件名
        /// </summary>
        public string MSOfficeExcelFileName;

        /// <summary>
        /// MSOffice.Excel 参数信息组合列表
        /// </summary>
        public ExternalMaterialAPPInfoList MSOfficeExcelEMAInfos;
        #endregion

        #region MSOffice.PPT
        /// <summary>
        /// MSOffice.PPT 的资源包的文件名
        /// </summary>
        public string MSOfficePPTResourceFileName;

        /// <summary>
        /// MSOffice.PPT 的启动文件名
        /// </summary>
        public string MSOfficePPTFileName;

        /// <summary>
        /// MSOffice.PPT 参数信息组合列表
        /// </summary> 
        public ExternalMaterialAPPInfoList MSOfficePPTEMAInfos;
        #endregion

        #region MSOffice.Access
        /// <summary>
        /// MSOffice.Access 的资源包的文件名
        /// </summary>
        public string MSOfficeAccessResourceFileName;

        /// <summary>
        /// MSOffice.Access 的启动文件名
        /// </summary>
        public string MSOfficeAccessFileName;

        /// <summary>
        /// MSOffice.Access 参数信息组合列表
        /// </summary> 
        public ExternalMaterialAPPInfoList MSOfficeAccessEMAInfos;
        #endregion

        #region MSOffice.Outlook
        /// <summary>
        /// MSOffice.Outlook 的资源包的文件名
        /// </summary>
        public string MSOfficeOutlookResourceFileName;

        /// <summary>
        /// MSOffice.Outlook 的启动文件名
        /// </summary>
        public string MSOfficeOutlookFileName;

        /// <summary>
        /// MSOffice.Outlook 参数信息组合列表
        /// </summary> 
        public ExternalMaterialAPPInfoList MSOfficeOutlookEMAInfos;
        #endregion

        #region MSVS.VB
        /// <summary>
        /// MSVS.VB 的资源包的文件名
        /// </summary>
        public string MSVSVBResourceFileName;

        /// <summary>
        /// MSVS.VB 的启动文件名
        /// </summary>
        public string MSVSVBProjectFileName;

        /// <summary>
        /// MSVS.VB 参数信息组合列表
        /// </summary> 
        public ExternalMaterialAPPInfoList MSVSVBEMAInfos;
        #endregion

        #region MSVS.VC
        /// <summary>
        /// MSVS.VC 的资源包的文件名
        /// </summary>
        public string MSVSVCResourceFileName;

        /// <summary>
        /// MSVS.VC 的启动文件名
        /// </summary>
        public string MSVSVCProjectFileName;

        /// <summary>
        /// MSVS.VC 参数信息组合列表
        /// </summary> 
        public ExternalMaterialAPPInfoList MSVSVCEMAInfos;
        #endregion

        #region MSVS.VF
        /// <summary>
        /// MSVS.VF 的资源包的文件名
        /// </summary>
        public string MSVSVFResourceFileName;

        /// <summary>
        /// MSVS.VF 的启动文件名
        /// </summary>
        public string MSVSVFProjectFileName;

        /// <summary>
        /// MSVS.VF 参数信息组合列表
        /// </summary> 
        public ExternalMaterialAPPInfoList MSVSVFEMAInfos;
        #endregion

        #region SUNNBP.Java
        /// <summary>
        /// SUNNBP.Java 的资源包的文件名
        /// </summary>
        public string SUNNBPJavaResourceFileName;

        /// <summary>
        /// SUNNBP.Java 的启动文件名
        /// </summary>
        public string SUNNBPJavaProjectFileName;

        /// <summary>
        /// SUNNBP.Java 参数信息组合列表
        /// </summary> 
        public ExternalMaterialAPPInfoList SUNNBPJavaEMAInfos;
        #endregion

        #region COMWEB.Html
        /// <summary>
        /// COMWEB.Html 的资源包的文件名
        /// </summary>
        public string COMWEBHtmlResourceFileName;

        /// <summary>
        /// COMWEB.Html 的启动文件名
        /// </summary>
        public string COMWEBHtmlFileName;

        /// <summary>
        /// COMWEB.Html 参数信息组合列表
        /// </summary> 
        public ExternalMaterialAPPInfoList COMWEBHtmlEMAInfos;
        #endregion

        #region COMWEB.Css
        /// <summary>
        /// COMWEB.Css 的资源包的文件名
        /// </summary>
        public string COMWEBCssResourceFileName;

        /// <summary>
        /// COMWEB.Css 的启动文件名
        /// </summary>
        public string COMWEBCssFileName;

        /// <summary>
        /// COMWEB.Css 参数信息组合列表
        /// </summary> 
        public ExternalMaterialAPPInfoList COMWEBCssEMAInfos;
        #endregion

        #region COMWEB.Js
        /// <summary>
        /// COMWEB.Js 的资源包的文件名
        /// </summary>
        public string COMWEBJsResourceFileName;

        /// <summary>
        /// COMWEB.Js 的启动文件名
        /// </summary>
        public string COMWEBJsFileName;

        /// <summary>
        /// COMWEB.Js 参数信息组合列表
        /// </summary> 
        public ExternalMaterialAPPInfoList COMWEBJsEMAInfos;
        #endregion

        #region ORA.MySQL
        /// <summary>
        /// ORA.MySQL 的资源包的文件名
        /// </summary>
        public string ORAMySQLResourceFileName;

        /// <summary>
        /// ORA.MySQL 的启动文件名
        /// </summary>
        public string ORAMySQLProjectFileName;

        /// <summary>
        /// ORA.MySQL 参数信息组合列表
        /// </summary> 
        public ExternalMaterialAPPInfoList ORAMySQLEMAInfos;
        #endregion

        #region WPSOffice.Word
        /// <summary>
        /// WPSOffice.Word 的资源包的文件名
        /// </summary>
        public string WPSOfficeWordResourceFileName;

        /// <summary>
        /// WPSOffice.Word 的启动文件名
        /// </summary>
        public string WPSOfficeWordFileName;

        /// <summary>
        /// WPSOffice.Word 参数信息组合列表
        /// </summary> 
        public ExternalMaterialAPPInfoList WPSOfficeWordEMAInfos;
        #endregion

        #region WPSOffice.Excel
        /// <summary>
        /// WPSOffice.Excel 的资源包的文件名
        /// </summary>
        public string WPSOfficeExcelResourceFileName;

        /// <summary>
        /// WPSOffice.Excel 的启动文件名
        /// </summary>
        public string WPSOfficeExcelFileName;

        /// <summary>
        /// WPSOffice.Excel 参数信息组合列表
        /// </summary> 
        public ExternalMaterialAPPInfoList WPSOfficeExcelEMAInfos;
        #endregion

        #region WPSOffice.PPT
        /// <summary>
        /// WPSOffice.PPT 的资源包的文件名
        /// </summary>
        public string WPSOfficePPTResourceFileName;

        /// <summary>
        /// WPSOffice.PPT 的启动文件名
        /// </summary>
        public string WPSOfficePPTFileName;

        /// <summary>
        /// WPSOffice.PPT 参数信息组合列表
        /// </summary> 
        public ExternalMaterialAPPInfoList WPSOfficePPTEMAInfos;
        #endregion

        #region ADB.Photoshop
        /// <summary>
        /// ADB.Photoshop 的资源包的文件名
        /// </summary>
        public string ADBPhotoshopResourceFileName;

        /// <summary>
        /// ADB.Photoshop 的启动文件名
        /// </summary>
        public string ADBPhotoshopFileName;

        /// <summary>
        /// ADB.Photoshop 参数信息组合列表
        /// </summary> 
        public ExternalMaterialAPPInfoList ADBPhotoshopEMAInfos;
        #endregion
        /// <summary>
        /// 传输物文件。<br />
        /// 文件ID关联的 EIAMarkResources 与元素 FileItem 相同，即 ExternalMaterialAPPInfo.EAMId
        /// </summary>
        public ExternalMaterialAPPInfoList TransferFileInfos;
        /// <summary>
        /// 有感知变化的文件。<br />
        /// 文件ID关联的 EIAMarkResources 与元素 FileItem 相同，即 ExternalMaterialAPPInfo.EAMId
        /// </summary>
        public ExternalMaterialAPPInfoList PerceiveChangeFiles;
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据给定的 ExternalInteractionFamily 对象，得到 ExternalInteractionAPPParameters 对象的启动文件名。
        /// </summary>
        /// <param name="eiFamily">External_Interaction_Family 对象</param>
        /// <param name="eiParameters">External_Interaction_APP_Parameters 对象</param>
        /// <returns>外部交互启动文件名</returns>
        public static string GetStartFileName(
            ExternalInteractionFamily eiFamily, ExternalInteractionAPPParameters eiParameters)
        {
            // Debug.Assert only fires in debug builds; in a release build a null eiFamily throws
            // NullReferenceException at the first eiFamily.Code read below.
            Debug.Assert(eiFamily != null);
            // A null eiParameters is only dereferenced inside a matching branch, so in a release
            // build an unmatched code still returns null without error.
            Debug.Assert(eiParameters != null);
            #region TALVEVEX
            #region Up
            // Each test uses static String.Equals, which is ordinal and case-sensitive and treats
            // a null Code as unequal, so a null, padded or differently cased Code matches nothing
            // and reaches the final return null. For example, Code "010001" returns
            // TALVEVEXSurfInternetFileName exactly as stored, which may itself be null.
            if (String.Equals(eiFamily.Code, "010001"))
            {
                return eiParameters.TALVEVEXSurfInternetFileName;
            }
            // Branches run top to bottom and return on the first match, so a code is resolved by
            // its earliest test.
            if (String.Equals(eiFamily.Code, "010002"))
            {
                return eiParameters.TALVEVEXBasicOperationFileName;
            }
            #endregion
            #region SYS-Note
            // This code selects the NEEAMS Outlook launch name; the same string selects the NEEAMS
            // Outlook material list in GetMaterialInfos.
            if (String.Equals(eiFamily.Code, "111215"))
            {
                return eiParameters.NEEAMSOfficeOutlookFileName;
            }
            #endregion
            #region SYS-Browser
            // Code "111412" returns the NEEAMS Internet Explorer launch name, paired with
            // NEEAMSInternetExplorerEMAInfos in GetMaterialInfos.
            if (String.Equals(eiFamily.Code, "111412"))
            {
                return eiParameters.NEEAMSInternetExplorerFileName;
            }
            #endregion
            #endregion
            #region MSOffice
            #region Word
            // The MSOffice codes run from "111211" upward, one per application; this first one
            // returns the Word launch name.
            if (String.Equals(eiFamily.Code, "111211"))
            {
                return eiParameters.MSOfficeWordFileName;
            }
            #endregion
            #region Excel
            // "111212" selects the Excel launch name; the value is returned as assigned, so an
            // empty string comes back empty, not null.
            if (String.Equals(eiFamily.Code, "111212"))
            {
                return eiParameters.MSOfficeExcelFileName;
            }
            #endregion
            #region PPT
            // "111213" selects the PPT launch name.
            if (String.Equals(eiFamily.Code, "111213"))
            {
                return eiParameters.MSOfficePPTFileName;
            }
            #endregion
            #region Access
            // "111214" selects the Access launch name.
            if (String.Equals(eiFamily.Code, "111214"))
            {
                return eiParameters.MSOfficeAccessFileName;
            }
            #endregion
            #region Outlook
            if (String.Equals(eiFamily.Code, "111215"))
            {
                return eiParameters.MSOfficeOutlookFileName;
            }
            #endregion
            #endregion
            #region MSVS
            #region VB
            // For the three MSVS codes the result is read from a ProjectFileName field, not a
            // plain FileName field.
            if (String.Equals(eiFamily.Code, "111311"))
            {
                return eiParameters.MSVSVBProjectFileName;
            }
            #endregion
            #region VC
            // "111312" returns MSVSVCProjectFileName, the next code in the MSVS sequence after VB.
            if (String.Equals(eiFamily.Code, "111312"))
            {
                return eiParameters.MSVSVCProjectFileName;
            }
            #endregion
            #region VF
            // "111313" returns MSVSVFProjectFileName, the last of the three MSVS codes.
            if (String.Equals(eiFamily.Code, "111313"))
            {
                return eiParameters.MSVSVFProjectFileName;
            }
            #endregion
            #endregion
            #region SUNNBP
            #region Java
            // Java also answers with its ProjectFileName field.
            if (String.Equals(eiFamily.Code, "141111"))
            {
                return eiParameters.SUNNBPJavaProjectFileName;
            }
            #endregion
            #endregion
            #region COMWEB
            // The three COMWEB codes are consecutive and map in order to the Html, Css and Js
            // launch names; for example "100112" returns COMWEBCssFileName.
            if (String.Equals(eiFamily.Code, "100111"))
            {
                return eiParameters.COMWEBHtmlFileName;
            }
            // Css sits between the Html and Js branches in the same code order.
            if (String.Equals(eiFamily.Code, "100112"))
            {
                return eiParameters.COMWEBCssFileName;
            }
            // "100113" is the last COMWEB code and returns COMWEBJsFileName.
            if (String.Equals(eiFamily.Code, "100113"))
            {
                return eiParameters.COMWEBJsFileName;
            }
            #endregion
            #region WPSOffice
            #region Word
            // WPS Office codes "511111" to "511113" map to Word, Excel and PPT in that order.
            if (String.Equals(eiFamily.Code, "511111"))
            {
                return eiParameters.WPSOfficeWordFileName;
            }
            #endregion
            #region Excel
            // "511112" returns WPSOfficeExcelFileName.
            if (String.Equals(eiFamily.Code, "511112"))
            {
                return eiParameters.WPSOfficeExcelFileName;
            }
            #endregion
            #region PPT
            // "511113" returns WPSOfficePPTFileName.
            if (String.Equals(eiFamily.Code, "511113"))
            {
                return eiParameters.WPSOfficePPTFileName;
            }
            #endregion
            #endregion
            #region ADB.Photoshop
            // This is the last mapped code; anything that falls past this block matched no branch
            // and yields null, which a caller cannot tell apart from a mapped field that was never
            // set.
            if (String.Equals(eiFamily.Code, "121111"))
            {
                return eiParameters.ADBPhotoshopFileName;
            }
            #endregion
            //其它匹配即返回null
            return null;
        }

        /// <summary>
        /// 根据给定的 ExternalInteractionFamily 对象，得到 ExternalInteractionAPPParameters 对象的材料参数集合。
        /// </summary>
        /// <param name="eiFamily">External_Interaction_Family 对象</param>
        /// <param name="eiParameters">External_Interaction_APP_Parameters 对象</param>
        /// <returns>材料参数集合</returns>
        public static ExternalMaterialAPPInfoList GetMaterialInfos(
            ExternalInteractionFamily eiFamily, ExternalInteractionAPPParameters eiParameters)
        {
            // Same release-build behaviour as GetStartFileName: only the assertions guard against
            // nulls, and a null eiFamily fails at the first Code read.
            Debug.Assert(eiFamily != null);
            // The returned list is the field instance itself, not a copy, so adding to or clearing
            // the result changes this parameters object as well.
            Debug.Assert(eiParameters != null);
            #region TALVEVEX
            #region Up
            // These tests pair with those in GetStartFileName, so a code mapped in both selects a
            // launch name there and the material list of the same application here.
            if (String.Equals(eiFamily.Code, "010001"))
            {
                return eiParameters.TALVEVEXSurfInternetEMAInfos;
            }
            // Returns null, not an empty list, when the selected field was never assigned, so
            // callers must null-check before iterating.
            if (String.Equals(eiFamily.Code, "010002"))
            {
                return eiParameters.TALVEVEXBasicOperationEMAInfos;
            }
            #endregion
            #region SYS-Note
            // Code "111215" is answered with NEEAMSOfficeOutlookEMAInfos here, the same pairing as
            // in GetStartFileName.
            if (String.Equals(eiFamily.Code, "111215"))
            {
                return eiParameters.NEEAMSOfficeOutlookEMAInfos;
            }
            #endregion
            #region SYS-Browser
            // "111412" returns NEEAMSInternetExplorerEMAInfos.
            if (String.Equals(eiFamily.Code, "111412"))
            {
                return eiParameters.NEEAMSInternetExplorerEMAInfos;
            }
            #endregion
            #endregion
            #region MSOffice
            #region Word
            // From here the MSOffice codes return their EMAInfos lists in the same code order as
            // the launch-name lookup.
            if (String.Equals(eiFamily.Code, "111211"))
            {
                return eiParameters.MSOfficeWordEMAInfos;
            }
            #endregion
            #region Excel
            // "111212" returns MSOfficeExcelEMAInfos.
            if (String.Equals(eiFamily.Code, "111212"))
            {
                return eiParameters.MSOfficeExcelEMAInfos;
            }
            #endregion
            #region PPT
            // "111213" returns MSOfficePPTEMAInfos.
            if (String.Equals(eiFamily.Code, "111213"))
            {
                return eiParameters.MSOfficePPTEMAInfos;
            }
            #endregion
            #region Access
            // "111214" returns MSOfficeAccessEMAInfos.
            if (String.Equals(eiFamily.Code, "111214"))
            {
                return eiParameters.MSOfficeAccessEMAInfos;
            }
            #endregion
            #region Outlook
            if (String.Equals(eiFamily.Code, "111215"))
            {
                return eiParameters.MSOfficeOutlookEMAInfos;
            }
            #endregion
            #endregion
            #region MSVS
            #region VB
            // MSVS entries return their EMAInfos lists directly, in the same shape as the office
            // entries.
            if (String.Equals(eiFamily.Code, "111311"))
            {
                return eiParameters.MSVSVBEMAInfos;
            }
            #endregion
            #region VC
            // "111312" returns MSVSVCEMAInfos.
            if (String.Equals(eiFamily.Code, "111312"))
            {
                return eiParameters.MSVSVCEMAInfos;
            }
            #endregion
            #region VF
            // "111313" returns MSVSVFEMAInfos.
            if (String.Equals(eiFamily.Code, "111313"))
            {
                return eiParameters.MSVSVFEMAInfos;
            }
            #endregion
            #endregion
            #region SUNNBP
            #region Java
            // "141111" returns SUNNBPJavaEMAInfos.
            if (String.Equals(eiFamily.Code, "141111"))
            {
                return eiParameters.SUNNBPJavaEMAInfos;
            }
            #endregion
            #endregion
            #region COMWEB
            // COMWEB codes again map in order to Html, Css and Js lists.
            if (String.Equals(eiFamily.Code, "100111"))
            {
                return eiParameters.COMWEBHtmlEMAInfos;
            }
            // "100112" returns COMWEBCssEMAInfos.
            if (String.Equals(eiFamily.Code, "100112"))
            {
                return eiParameters.COMWEBCssEMAInfos;
            }
            // "100113" returns COMWEBJsEMAInfos.
            if (String.Equals(eiFamily.Code, "100113"))
            {
                return eiParameters.COMWEBJsEMAInfos;
            }
            #endregion
            #region ORA.MySQL
            // Code "131211" selects the ORA.MySQL material list, under the same exact ordinal
            // match rule.
            if (String.Equals(eiFamily.Code, "131211"))
            {
                return eiParameters.ORAMySQLEMAInfos;
            }
            #endregion

            #region WPSOffice
            #region Word
            // WPS Office codes return their lists in Word, Excel, PPT order.
            if (String.Equals(eiFamily.Code, "511111"))
            {
                return eiParameters.WPSOfficeWordEMAInfos;
            }
            #endregion
            #region Excel
            // "511112" returns WPSOfficeExcelEMAInfos.
            if (String.Equals(eiFamily.Code, "511112"))
            {
                return eiParameters.WPSOfficeExcelEMAInfos;
            }
            #endregion
            #region PPT
            // "511113" returns WPSOfficePPTEMAInfos.
            if (String.Equals(eiFamily.Code, "511113"))
            {
                return eiParameters.WPSOfficePPTEMAInfos;
            }
            #endregion
            #endregion
            #region ADB.Photoshop
            // As in GetStartFileName, a code that gets past this test matched nothing and the
            // method returns null.
            if (String.Equals(eiFamily.Code, "121111"))
            {
                return eiParameters.ADBPhotoshopEMAInfos;
            }
            #endregion
            //其它匹配即返回null
            return null;
        }
        #endregion
        #region 构造函数

        /// <summary>
        /// Every field starts null; on a fresh instance GetEMAInfos returns an empty list, and both
        /// static lookups return null for any code.
        /// </summary>
        public ExternalInteractionAPPParameters()
        {
        }
        #endregion

        #region 操作方法

        /// <summary>
        /// 得到材料参数对象列表。
        /// </summary>
        /// <returns>材料参数对象列表</returns>
        public ExternalMaterialAPPInfoList GetEMAInfos()
        {
            // A new list is built on each call, so the result is never null and is a different
            // list instance from every field; with all fields null it is empty.
            ExternalMaterialAPPInfoList result = new ExternalMaterialAPPInfoList();
            // Null lists are skipped rather than failing, and non-null lists are appended whole,
            // keeping their own order, in the sequence of the checks below. Example: 2 Word
            // entries and 3 Excel entries, with everything else null, give 5 entries with the Word
            // ones first.
            if (TALVEVEXSurfInternetEMAInfos != null)
            {
                result.AddRange(TALVEVEXSurfInternetEMAInfos);
            }
            if (TALVEVEXBasicOperationEMAInfos != null)
            {
                result.AddRange(TALVEVEXBasicOperationEMAInfos);
            }
            // Internet Explorer entries are appended before Outlook entries here, the reverse of
            // the order in which the fields are declared.
            if (NEEAMSInternetExplorerEMAInfos != null)
            {
                result.AddRange(NEEAMSInternetExplorerEMAInfos);
            }
            if (NEEAMSOfficeOutlookEMAInfos != null)
            {
                result.AddRange(NEEAMSOfficeOutlookEMAInfos);
            }
            // The MSOffice lists follow in Word, Excel, PPT, Access, Outlook order.
            if (MSOfficeWordEMAInfos != null)
            {
                result.AddRange(MSOfficeWordEMAInfos);
            }
            if (MSOfficeExcelEMAInfos != null)
            {
                result.AddRange(MSOfficeExcelEMAInfos);
            }
            if (MSOfficePPTEMAInfos != null)
            {
                result.AddRange(MSOfficePPTEMAInfos);
            }
            if (MSOfficeAccessEMAInfos != null)
            {
                result.AddRange(MSOfficeAccessEMAInfos);
            }
            if (MSOfficeOutlookEMAInfos != null)
            {
                result.AddRange(MSOfficeOutlookEMAInfos);
            }
            // Then come the MSVS lists, Java, the three COMWEB lists and ORA.MySQL.
            if (MSVSVBEMAInfos != null)
            {
                result.AddRange(MSVSVBEMAInfos);
            }
            if (MSVSVCEMAInfos != null)
            {
                result.AddRange(MSVSVCEMAInfos);
            }
            if (MSVSVFEMAInfos != null)
            {
                result.AddRange(MSVSVFEMAInfos);
            }
            if (SUNNBPJavaEMAInfos != null)
            {
                result.AddRange(SUNNBPJavaEMAInfos);
            }
            if (COMWEBHtmlEMAInfos != null)
            {
                result.AddRange(COMWEBHtmlEMAInfos);
            }
            if (COMWEBCssEMAInfos != null)
            {
                result.AddRange(COMWEBCssEMAInfos);
            }
            if (COMWEBJsEMAInfos != null)
            {
                result.AddRange(COMWEBJsEMAInfos);
            }
            if (ORAMySQLEMAInfos != null)
            {
                result.AddRange(ORAMySQLEMAInfos);
            }
            // The WPS Office lists are appended in Word, Excel, PPT order.
            if (WPSOfficeWordEMAInfos != null)
            {
                result.AddRange(WPSOfficeWordEMAInfos);
            }
            if (WPSOfficeExcelEMAInfos != null)
            {
                result.AddRange(WPSOfficeExcelEMAInfos);
            }
            if (WPSOfficePPTEMAInfos != null)
            {
                result.AddRange(WPSOfficePPTEMAInfos);
            }
            // Photoshop entries are appended last; TransferFileInfos and PerceiveChangeFiles are
            // not part of this result, since only the 21 per-application lists are gathered.
            if (ADBPhotoshopEMAInfos != null)
            {
                result.AddRange(ADBPhotoshopEMAInfos);
            }
            // Later changes to the field lists do not alter this list instance, though a list
            // gathered again will reflect them.
            return result;
        }
        /// <summary>
        /// 清除所有组合列表信息。
        /// </summary>
        public void CleanAllEMAInfos()
        {
            // Sets the same 21 per-application lists that GetEMAInfos gathers to null; the file
            // name fields, TransferFileInfos and PerceiveChangeFiles keep their values. Afterwards
            // GetEMAInfos returns an empty list and GetMaterialInfos returns null for every code.
            // The lists are dropped, not emptied, so a list handed out earlier by GetMaterialInfos
            // keeps its entries but is no longer reachable from this object.
            this.TALVEVEXSurfInternetEMAInfos =null;
            this.TALVEVEXBasicOperationEMAInfos =null;
            this.NEEAMSInternetExplorerEMAInfos =null;
            this.NEEAMSOfficeOutlookEMAInfos =null;
            this.MSOfficeWordEMAInfos =null;
            this.MSOfficeExcelEMAInfos =null;
            this.MSOfficePPTEMAInfos =null;
            this.MSOfficeAccessEMAInfos =null;
            this.MSOfficeOutlookEMAInfos =null;
            this.MSVSVBEMAInfos =null;
            this.MSVSVCEMAInfos =null;
            this.MSVSVFEMAInfos =null;
            this.SUNNBPJavaEMAInfos =null;
            this.COMWEBHtmlEMAInfos =null;
            this.COMWEBCssEMAInfos =null;
            this.COMWEBJsEMAInfos =null;
            this.ORAMySQLEMAInfos =null;
            this.WPSOfficeWordEMAInfos =null;
            this.WPSOfficeExcelEMAInfos =null;
            this.WPSOfficePPTEMAInfos =null;
            this.ADBPhotoshopEMAInfos =null;
        }
        #endregion
    }
}
