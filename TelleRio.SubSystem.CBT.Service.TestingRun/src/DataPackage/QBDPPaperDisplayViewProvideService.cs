/*
 * Copies a fixed set of script and stylesheet files into a paper display-view directory and
 * returns an HTML view setting that links to them by file name. Every source file is read into
 * memory first and only then written out, so a missing source file throws before anything is
 * written. The source directories come from the constructor or, when null, a fixed fallback path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.DisplayView.Html;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.DataPackage
{
    /// <summary>
    /// 数据包中的试卷显示视图提供服务
    /// </summary>
    public class QBDPPaperDisplayViewProvideService
    {
        /// <summary>
        /// Either directory may be null; GeneratePaperDisplayViewFiles then substitutes its
        /// built-in fallback directory.
        /// </summary>
        private string paperScriptFileDir_default;
        private string paperCssFileDir_default;

        public QBDPPaperDisplayViewProvideService(string paperScriptFileDir_default=null, string paperCssFileDir_default=null)
        {
            this.paperScriptFileDir_default = paperScriptFileDir_default;
            this.paperCssFileDir_default = paperCssFileDir_default;
        }

        public DisplayViewSettingBase GeneratePaperDisplayViewFiles(string displayViewDirPath)
        {
            //数据包试卷显示视图目录不存在则创建
            if (!Directory.Exists(displayViewDirPath))
            {
                // CreateDirectory also creates any missing parent directories of the path.
                Directory.CreateDirectory(displayViewDirPath);
            }


            //试卷显示文件组
            Dictionary<string, byte[]> paperDisplayViewFiles = new Dictionary<string, byte[]>();


            //用于试题展现在 问题库.mht 中的脚本和样式文件。
            string paperScriptFileDir = paperScriptFileDir_default ?? @"D:\Work\WELSAVIO\trunk\04-Code\TALVEVEX.WELSAVIO\TestResources\PaperDisplayView";
            string paperCssFileDir = paperCssFileDir_default ?? @"D:\Work\WELSAVIO\trunk\04-Code\TALVEVEX.WELSAVIO\TestResources\PaperDisplayView";


            // Each list is split from a comma-separated name string; the stylesheet string has no
            // comma, so it yields a one-element list.
            List<string> paperScripts = "jquery-1.8.2.js,jquery-1.8.2.min.js,jquery.autosize.js,TestQuestion.js,QuestImage.js".Split(',').ToList();
            List<string> paperCsss = "ItemStyleSheetForTest.css".Split(',').ToList();

            // Scripts and stylesheets share one dictionary keyed by file name, so a name appearing
            // twice, or in both lists, makes Add throw ArgumentException.
            paperScripts.ForEach(fn =>
                paperDisplayViewFiles.Add(fn, System.IO.File.ReadAllBytes(Path.Combine(paperScriptFileDir, fn)))
            );
            paperCsss.ForEach(fn =>
                paperDisplayViewFiles.Add(fn, System.IO.File.ReadAllBytes(Path.Combine(paperCssFileDir, fn)))
            );

            if (paperDisplayViewFiles != null && paperDisplayViewFiles.Count() > 0)
            {
                foreach (var kvFile in paperDisplayViewFiles)
                {
                    // Files of the same name already in the target directory are overwritten.
                    System.IO.File.WriteAllBytes(Path.Combine(displayViewDirPath, kvFile.Key), kvFile.Value);
                }
            }

            // 设置试卷HTML显示视图中的链接脚本，样式表信息
            HtmlDisplayViewSetting displayViewSetting = new HtmlDisplayViewSetting();

            // Clearing first makes the link lists hold exactly the copied files, whatever the new
            // setting started with.
            displayViewSetting.ScriptLinkResources.Clear();
            displayViewSetting.CSSLinkResources.Clear();

            // Links carry the same bare file names the files were written under, in list order.
            paperScripts.ForEach(script =>
                displayViewSetting.ScriptLinkResources.Add(new HtmlDisplayViewLinkResource(script))
            );

            paperCsss.ForEach(css =>
                displayViewSetting.CSSLinkResources.Add(new HtmlDisplayViewLinkResource(css))
            );

            return displayViewSetting;
        }
    }
}
