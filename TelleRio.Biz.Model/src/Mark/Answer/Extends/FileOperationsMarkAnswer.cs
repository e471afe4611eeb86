/*
 * Holds two directory paths for file-operations marking and stores them as one text value, with
 * the two paths joined by the separator @::@.
 */
using System;
using System.IO;

namespace TelleRio.Biz.Model.Mark.Answer.Extends
{
    public class FileOperationsMarkAnswer : MarkAnswerBase
    {
        #region 构造函数

        public FileOperationsMarkAnswer(string capturePointSID):base(capturePointSID)
        {
        }

        public FileOperationsMarkAnswer(string capturePointSID, string markEvalResourceDirPath, string markEvalLibDirPath):base(capturePointSID)
        {
            MarkEvalResourceDirPath = markEvalResourceDirPath;
            MarkEvalLibDirPath = markEvalLibDirPath;
        }
        #endregion

        #region 属性
        public string MarkEvalResourceDirPath { get; set; }
        public string MarkEvalLibDirPath { get; set; }
        #endregion

        #region 实现函数

        public override string GetDescription()
        {
            return null;
        }

        public override void SerializeContentToText(TextWriter textWriter)
        {
            // Example: resource path R and lib path L are written as R@::@L.
            textWriter.Write(string.Format("{0}@::@{1}", MarkEvalResourceDirPath, MarkEvalLibDirPath));
        }

        public override void DeserializeContentFromText(TextReader textReader)
        {
            string text = textReader.ReadToEnd();
            // Splitting R@::@L gives the two parts R and L. Text without the separator leaves both
            // properties unchanged. If a path itself contains the separator, the split shifts, and
            // only the first two parts are used.
            string[] values = text.Split(new string[]{"@::@"}, StringSplitOptions.None);
            if (values.Length >= 2)
            {
                MarkEvalResourceDirPath = values[0];
                MarkEvalLibDirPath = values[1];
            }
        }

        public override bool IsEmpty()
        {
            // Always reports content, even when both paths are null.
            return false;
        }

        public override object GetCalcValue()
        {
            // The calculation value is the pair of paths, resource first, then lib.
            return new object[]{MarkEvalResourceDirPath, MarkEvalLibDirPath};
        }
        #endregion
    }
}
