/*
 * Copies a fixed set of paper display images from an image directory into a package resource
 * directory: every file is read into memory first, then each is written out under its own name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using System.IO;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.DataPackage
{
    public class QBDPPaperFixedResourceProvideService
    {
        /// <summary>
        /// Image source directory given at construction; when null, the hard-coded directory below
        /// is used.
        /// </summary>
        string paperImagesFileDir_default;
        public QBDPPaperFixedResourceProvideService(string paperImagesFileDir_default = null)
        {
            this.paperImagesFileDir_default = paperImagesFileDir_default;
        }

        public void GeneratePaperFixedResources(string packageResourceDirPath)
        {
            //获得文件并写入
            Dictionary<string, byte[]> paperFixedResFiles = new Dictionary<string, byte[]>();
            string paperImagesFileDir = paperImagesFileDir_default ?? @"D:\Work\WELSAVIO\trunk\04-Code\TALVEVEX.WELSAVIO\TestResources\PaperDisplayView\Image";

            string fileNamesStr = "selectbtn.png,help.png,sn_answer.png,sn_answer_mark.png,sn_answer_mark_over.png,sn_answer_over.png,sn_big_answer.png,sn_big_answer_mark.png,sn_big_answer_mark_over.png,sn_big_answer_over.png,sn_big_mark.png,sn_big_mark_over.png,sn_big_normal.png,sn_big_over.png,sn_mark.png,sn_mark_over.png,sn_normal.png,sn_over.png,checkbox.png,radiobox.png";
            // Splitting on commas yields 20 file names, each also used as its output file name.
            var fileNames = fileNamesStr.Split(',').ToList();
            // All reads finish before any write, so one missing image throws here and nothing
            // reaches the package directory; a repeated name would make Dictionary.Add throw.
            fileNames.ForEach(fn => paperFixedResFiles.Add(fn, System.IO.File.ReadAllBytes(Path.Combine(paperImagesFileDir, fn))));

            if (paperFixedResFiles != null && paperFixedResFiles.Count() > 0)
            {
                foreach (var one in paperFixedResFiles)
                {
                    // WriteAllBytes replaces any file of the same name; the target directory must
                    // already exist.
                    System.IO.File.WriteAllBytes(Path.Combine(packageResourceDirPath, one.Key), one.Value);
                }                
            }
        }
    }
}
