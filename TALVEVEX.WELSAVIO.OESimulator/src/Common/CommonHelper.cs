/*
 * Static helpers for a tree search, for finding an attachment on disk, and for reading and writing
 * the mail data file. The data file is stored either as plain text or as Base64 of its UTF-8 text.
 * ReadFileBase64Decode detects which form it holds and records it in InitInfo.IsEncode.
 * SaveFileBase64Encode reads that flag to write the text back in the same form, so a read has to
 * come before a write for the format to be kept.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace TALVEVEX.WELSAVIO.OE.Common
{
    /// <summary>
    /// 公共功能类
    /// </summary>
    public class CommonHelper
    {

        /// <summary>
        /// 递归查找TreeView的指定文本节点
        /// </summary>
        public static TreeNode FindNode(TreeNode tnParent, string strValue)
        {
            // Depth-first, pre-order search: the node itself is checked before its children, and
            // the first exact Text match in this subtree wins. A null start node yields null.
            if (tnParent == null) return null;
            if (tnParent.Text == strValue) return tnParent;
            TreeNode tnRet = null;
            foreach (TreeNode tn in tnParent.Nodes)
            {
                // Stops at the first child subtree that yields a match, so later siblings are not
                // searched.
                tnRet = FindNode(tn, strValue);
                if (tnRet != null) break;
            }
            return tnRet;
        }

        #region 附件

        /// <summary>
        /// 获取附件的路径
        /// </summary>
        /// <param name="fileName">附件名</param>
        public static string GetAttachPath(string fileName)
        {
            // For fileName "a" this gives StudentPath\OEAttach\a.attach, built through
            // InitInfo.OEAttachFullPath and OEAttachExt.
            string path = Path.Combine(InitInfo.OEAttachFullPath, fileName + InitInfo.OEAttachExt); //附件路径+附件名称
            // A missing file raises an exception with the full path in its message instead of
            // returning null.
            if (!File.Exists(path))
            {
                throw new Exception("附件不存在：" + path);
            }
            return path;
        }

        #endregion

        #region 读写Base64字符

        /// <summary>
        /// 读Base64字符
        /// </summary>
        public static string ReadFileBase64Decode(string file)
        {
            // Any failure below, including a missing file or invalid Base64, is rethrown as a
            // plain Exception whose message is prefixed with "Base64Decode:". File attributes are
            // reset to Normal first, so a read-only or hidden data file can be read and later
            // rewritten.
            try
            {
                //设置文件为普通
                File.SetAttributes(file, FileAttributes.Normal);
                using (StreamReader reader = new StreamReader(file, System.Text.Encoding.UTF8))
                {
                    string value = reader.ReadToEnd(); reader.Close();

                    //是否编码
                    if (value.IndexOf("?") == -1 && value.IndexOf(">") == -1)
                    {
                        // Base64 text never contains '?' or '>', while XML text has '>' after
                        // every tag. Content lacking both characters is therefore treated as
                        // encoded.
                        InitInfo.IsEncode = true;
                        UTF8Encoding encoder = new UTF8Encoding();
                        Decoder utf8Decode = encoder.GetDecoder();
                        // Convert.FromBase64String throws FormatException on malformed input, and
                        // the catch below rewraps it. The bytes are then decoded as UTF-8.
                        byte[] todecode_byte = Convert.FromBase64String(value);
                        int charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
                        char[] decoded_char = new char[charCount];
                        utf8Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
                        value = new String(decoded_char);
                    }
                    else
                    {
                        // Plain text is returned unchanged, and the flag makes the next save write
                        // plain text too.
                        InitInfo.IsEncode = false;
                    }
                    return value;
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Base64Decode:" + ex.Message);
            }
        }

        /// <summary>
        /// 写入Base64字符
        /// </summary>
        public static bool SaveFileBase64Encode(string str, string file)
        {
            try
            {
                // Null or empty text is refused with an exception, so this method returns true or
                // throws and never returns false.
                if (!string.IsNullOrEmpty(str))
                {
                    string value = str;
                    // IsEncode comes from the last ReadFileBase64Decode call, so the file is
                    // written back in the form it was read in.
                    if (InitInfo.IsEncode)
                    {
                        byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(str);
                        value = Convert.ToBase64String(byteArray);
                    }
                    //设置文件为普通
                    File.SetAttributes(file, FileAttributes.Normal);
                    // FileMode.Create truncates any existing content. The SetAttributes call just
                    // before this needs the file to exist already, so this method cannot create a
                    // new data file.
                    using (FileStream destinationFile = new FileStream(file, FileMode.Create, FileAccess.ReadWrite))
                    {
                        using (BinaryWriter sw = new BinaryWriter(destinationFile))
                        {
                            // BinaryWriter.Write(byte[]) writes the raw bytes with no length
                            // prefix and no byte-order mark, which the UTF-8 reader in
                            // ReadFileBase64Decode reads back.
                            sw.Write(Encoding.UTF8.GetBytes(value));
                            sw.Close();
                            destinationFile.Close();
                        }
                    }
                    return true;
                }
                else
                {
                    throw new Exception("Base64Encode：传入参数为空");
                }
            }
            catch (Exception ex)
            {
                // The message gets a "Base64Encode:" prefix, so the empty-input case above ends up
                // carrying the prefix twice.
                throw new Exception("Base64Encode:" + ex.Message);
            }
        }

        #endregion

    }
}
