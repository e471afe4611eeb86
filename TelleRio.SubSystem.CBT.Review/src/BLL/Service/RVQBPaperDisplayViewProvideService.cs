/*
 * Copies a fixed set of script and stylesheet files used to display papers into a target
 * directory, creating the directory if needed. It returns an HTML display setting that links to
 * exactly those file names. Source directories come from the constructor, with a built-in local
 * path used when none is given. The same name lists drive both the file copy and the link list, so
 * the two always match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.DisplayView.Html;

namespace TelleRio.SubSystem.CBT.Review.BLL.Service
{
    // 生成ETServiceClient使用的资源
    public class RVQBPaperDisplayViewProvideService
    {
        private string paperScriptFileDir_default;
        private string paperCssFileDir_default;

        /// <summary>
        /// Either directory may be left null, and scripts and stylesheets may come from different
        /// directories.
        /// </summary>
        public RVQBPaperDisplayViewProvideService(string paperScriptFileDir_default = null, string paperCssFileDir_default = null)
        {
            this.paperScriptFileDir_default = paperScriptFileDir_default;
            this.paperCssFileDir_default = paperCssFileDir_default;
        }

        public DisplayViewSettingBase GeneratePaperDisplayViewFiles(string displayViewDirPath)
        {
            if (!Directory.Exists(displayViewDirPath))
            {
                Directory.CreateDirectory(displayViewDirPath);
            }

            var paperDisplayViewFiles = new Dictionary<string, byte[]>();

            string paperScriptFileDir = paperScriptFileDir_default ?? @"D:\Work\WELSAVIO\trunk\04-Code\TALVEVEX.WELSAVIO\TestResources\PaperDisplayView";
            string paperCssFileDir = paperCssFileDir_default ?? @"D:\Work\WELSAVIO\trunk\04-Code\TALVEVEX.WELSAVIO\TestResources\PaperDisplayView";


            var scriptList = "jquery-1.8.2.js,jquery-1.8.2.min.js,jquery.autosize.js,TestQuestion.js,QuestImage.js".Split(',').ToList();
            var cssList = "ItemStyleSheetForTest.css".Split(',').ToList();
            // Dictionary.Add throws if a name appears twice, and ReadAllBytes throws if a listed
            // file is missing, so one absent file stops the whole generation before anything is
            // written.
            scriptList.ForEach(fn => paperDisplayViewFiles.Add(fn, System.IO.File.ReadAllBytes(Path.Combine(paperScriptFileDir, fn))));
            cssList.ForEach(fn => paperDisplayViewFiles.Add(fn, System.IO.File.ReadAllBytes(Path.Combine(paperCssFileDir, fn))));

            if (paperDisplayViewFiles != null && paperDisplayViewFiles.Count() > 0)
            {
                foreach (var kp in paperDisplayViewFiles)
                {
                    // Existing files with the same name in the target directory are overwritten.
                    System.IO.File.WriteAllBytes(Path.Combine(displayViewDirPath, kp.Key), kp.Value);
                }
            }

            var displayViewSetting = new HtmlDisplayViewSetting();

            // Clears whatever links the new setting starts with, so only the files just copied are
            // referenced.
            displayViewSetting.ScriptLinkResources.Clear();
            displayViewSetting.CSSLinkResources.Clear();

            scriptList.ForEach(script => displayViewSetting.ScriptLinkResources.Add(new HtmlDisplayViewLinkResource(script)));
            cssList.ForEach(css => displayViewSetting.CSSLinkResources.Add(new HtmlDisplayViewLinkResource(css)));

            return displayViewSetting;
        }
    }
}
