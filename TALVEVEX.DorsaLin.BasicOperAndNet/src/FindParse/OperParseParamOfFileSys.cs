/*
 * Answers one file-system question about the candidate's work. The question can be whether a file
 * or folder exists, whether a file is read-only, hidden or archive, whether a folder is hidden, or
 * what a shortcut points to. The parser fills PropKey and RelativePath from XML. GetKsAnswer then
 * resolves the target under the candidate folder and returns a KsAnswerOfString. That object holds
 * "true"/"false" or a target path in KsAnswerTxt, or a reason in ErrInfo when the check cannot be
 * made.
 */
using System;
using System.IO;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;

namespace TALVEVEX.DorsaLin.BasicOperAndNet.FindParse
{
    public class OperParseParamOfFileSys : OperAndNetParseParamOfBase
    {
        /// <summary>
        /// Tag 的Attribute => Tag  节点属性
        /// </summary>
        public string RelativePath { get; set; }

        private readonly ILogger log = LoggerClient.GetLogger("OperParseParamOfFileSys");

        /// <summary>
        /// obj must be the candidate folder path as a string. A path to a single file is not
        /// enough, because the folder itself must exist.
        /// </summary>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // A null or non-string argument gives null, not an answer object. Callers must handle
            // both outcomes.
            if (obj == null || obj as string == null)
            {
                log.Fatal("目标文件为空，程序返回。");
                return null;
            }

            var returnObj = new KsAnswerOfString();
            var folderPath = obj.ToString();
            if (!Directory.Exists(folderPath))
            {
                returnObj.ErrInfo = "考生文件夹不存在!";
                return returnObj;
            }

            // Enum.Parse ignores letter case, so "fileishidden" matches FileIsHidden. Unknown
            // names throw and are mapped to NotSupport, which ends the check with ErrInfo set.
            var propKeyEnum = OperAndNetEnum.NotSupport;
            try
            {
                propKeyEnum = (OperAndNetEnum)Enum.Parse(typeof(OperAndNetEnum), PropKey, true);
            }
            catch (Exception)
            {
                propKeyEnum = OperAndNetEnum.NotSupport;
            }
            if (propKeyEnum == OperAndNetEnum.NotSupport)
            {
                returnObj.ErrInfo = "不支持的属性类型！";
                return returnObj;
            }

            // With no RelativePath the folder itself is the target, so FolderIsExist or
            // FolderIsHidden then checks the candidate folder. For example, folder D:\ks with
            // RelativePath "a\b.txt" gives D:\ks\a\b.txt.
            var finalFilePath = folderPath;
            if (!string.IsNullOrEmpty(RelativePath))
            {
                finalFilePath = Path.Combine(folderPath, RelativePath);
            }

            // The existence checks never set ErrInfo: a missing target is a normal "false" answer.
            if (propKeyEnum == OperAndNetEnum.FolderIsExist)
            {
               returnObj.KsAnswerTxt= Directory.Exists(finalFilePath)?"true":"false";
            }
            else if (propKeyEnum == OperAndNetEnum.FileIsExist)
            {
                returnObj.KsAnswerTxt = File.Exists(finalFilePath) ? "true" : "false";
            }
            else if (propKeyEnum == OperAndNetEnum.FileIsReadOnly || propKeyEnum == OperAndNetEnum.FileIsHidden ||
                     propKeyEnum == OperAndNetEnum.FileIsArchive)
            {
                // The attribute checks need the file to exist. A missing file leaves KsAnswerTxt
                // unset and reports the reason in ErrInfo.
                if (File.Exists(finalFilePath))
                {
                    FileInfo fileInfo = new FileInfo(finalFilePath);

                    if (propKeyEnum == OperAndNetEnum.FileIsReadOnly)
                    {
                        returnObj.KsAnswerTxt = fileInfo.IsReadOnly ? "true" : "false";
                    }
                    else if (propKeyEnum == OperAndNetEnum.FileIsHidden)
                    {
                        // The masks test one flag each, so a file that is both hidden and
                        // read-only still answers "true" here.
                        if ((fileInfo.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                        {
                            returnObj.KsAnswerTxt = "true";
                        }
                        else
                        {
                            returnObj.KsAnswerTxt = "false";
                        }
                    }
                    else if (propKeyEnum == OperAndNetEnum.FileIsArchive)
                    {
                        if ((fileInfo.Attributes & FileAttributes.Archive) == FileAttributes.Archive)
                        {
                            returnObj.KsAnswerTxt = "true";
                        }
                        else
                        {
                            returnObj.KsAnswerTxt = "false";
                        }
                    }
                }
                else
                {
                    returnObj.ErrInfo = "目标文件不存在";
                }
            }
            else if (propKeyEnum == OperAndNetEnum.FileShortCut)
            {
                if (File.Exists(finalFilePath))
                {
                    // Creates the WshShell object (its coclass). CreateShortcut then opens the
                    // existing shortcut file so its TargetPath can be read.
                    IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
                    var sh = shell.CreateShortcut(finalFilePath) as IWshRuntimeLibrary.IWshShortcut;
                    // If the result is not an IWshShortcut, neither KsAnswerTxt nor ErrInfo is
                    // set.
                    if (sh != null)
                    {
                        returnObj.KsAnswerTxt = sh.TargetPath;
                    }
                }
                else
                {
                    returnObj.ErrInfo = "快捷方式不存在";
                }
            }
            else if (propKeyEnum == OperAndNetEnum.FolderIsHidden)
            {
                if (Directory.Exists(finalFilePath))
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(finalFilePath);

                    if ((directoryInfo.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                    {
                        returnObj.KsAnswerTxt = "true";
                    }
                    else
                    {
                        returnObj.KsAnswerTxt = "false";
                    }
                }
                else
                {
                    returnObj.ErrInfo = "目标文件夹不存在";
                }
            }
            return returnObj;
        }

        /// <summary>
        /// File-system rules have no string form; calling this always throws.
        /// </summary>
        public override string GetFindParseParamToString()
        {
            throw new NotSupportedException();
        }
    }
}
