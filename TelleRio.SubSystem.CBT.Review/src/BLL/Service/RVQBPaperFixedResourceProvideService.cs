/*
 * Copies a fixed set of 20 image files (buttons, question-number states, checkbox and radio box)
 * from an image directory into a package resource directory. The image directory is the one given
 * to the constructor, or a hard-coded fallback path when that was null. All files are read into
 * memory before any is written. A missing source file therefore throws before the target directory
 * is touched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TelleRio.SubSystem.CBT.Review.BLL.Service
{
    public class RVQBPaperFixedResourceProvideService
    {
        private string paperImagesFileDir_default = null;

        public RVQBPaperFixedResourceProvideService( string paperImagesFileDir_default = null )
        {
            this.paperImagesFileDir_default = paperImagesFileDir_default;
        }

        public void GeneratePaperFixedResources( string packageResourceDirPath )
        {
            var paperFixedResFiles = new Dictionary<string, byte[]>();

            // Only null selects the fallback; an empty string is used as given.
            var paperImagesFileDir = this.paperImagesFileDir_default != null
                ? this.paperImagesFileDir_default
                : "D:\\Work\\WELSAVIO\\trunk\\04-Code\\TALVEVEX.WELSAVIO\\TestResources\\PaperDisplayView\\Image";

            // Each piece except the last must end with a comma; otherwise two names merge, e.g.
            // "help.png" + "sn_answer.png" would become one entry "help.pngsn_answer.png".
            var fileList_str =
                //按钮
                "selectbtn.png,help.png,"+
                //小题按钮
                "sn_answer.png,sn_answer_mark.png,sn_answer_mark_over.png,sn_answer_over.png,sn_big_answer.png,sn_big_answer_mark.png,sn_big_answer_mark_over.png,sn_big_answer_over.png,sn_big_mark.png,sn_big_mark_over.png,sn_big_normal.png,sn_big_over.png,sn_mark.png,sn_mark_over.png,sn_normal.png,sn_over.png,"+
                //小题多选单选框
                "checkbox.png,radiobox.png"
                ;
            var fileList = fileList_str.Split(',').ToList();

            fileList.ForEach(fn =>
            {
                var file_bytes = System.IO.File.ReadAllBytes(Path.Combine(paperImagesFileDir, fn));
                // Dictionary.Add throws ArgumentException if a name is listed twice.
                paperFixedResFiles.Add(fn, file_bytes);
            });

            if (paperFixedResFiles != null && paperFixedResFiles.Count() > 0)
            {
                foreach (var kv in paperFixedResFiles)
                {
                    // The target directory must already exist; WriteAllBytes overwrites any file
                    // with the same name.
                    System.IO.File.WriteAllBytes(Path.Combine(packageResourceDirPath, kv.Key), kv.Value);
                }
            }
        }
    }
}
