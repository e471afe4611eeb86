/*
 * Reads and writes profile text in one piece. Files use the encoding in
 * ProfileFileHelper.Encoding_Default, and readers and writers are used as given. The profile
 * subclasses build their file and stream methods on top of these helpers.
 */
using System.IO;

namespace TelleRio.Biz.Profile
{
    /// <summary>
    /// 档案基类：档案文本在文件（ProfileFileHelper.Encoding_Default 编码）、TextReader/TextWriter 之间的读写
    /// </summary>
    public abstract class ProfileBase
    {
        protected ProfileBase()
        {
        }

        protected string ReadFromFile(string filePath)
        {
            // Reads the whole file at once. The same encoding is used in WriteToFile, so saved
            // text reads back unchanged.
            return File.ReadAllText(filePath, ProfileFileHelper.Encoding_Default);
        }

        protected void WriteToFile(string text, string filePath)
        {
            File.WriteAllText(filePath, text, ProfileFileHelper.Encoding_Default);
        }

        protected string ReadFromTextReader(TextReader textReader)
        {
            // Reads to the end of the reader and does not close it. The caller owns the reader.
            return textReader.ReadToEnd();
        }

        protected void WriteToTextWriter(string text, TextWriter textWriter)
        {
            textWriter.Write(text);
        }
    }
}
