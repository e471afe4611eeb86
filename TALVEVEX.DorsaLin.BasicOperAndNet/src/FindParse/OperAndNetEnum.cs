/*
 * The keys a basic operation or network check can ask for, matched by name in the scoring rules.
 */
namespace TALVEVEX.DorsaLin.BasicOperAndNet.FindParse
{
    /// <summary>
    /// 基本操作与网络题的属性键(评分文件中PropKey的取值，不区分大小写)
    /// </summary>
    public enum OperAndNetEnum
    {
        /// <summary>
        /// Member order matters: the mail client check accepts MailIsReceived and every later
        /// member, so new mail or contact keys belong after it.
        /// </summary>
        NotSupport,
        FileIsExist,
        FolderIsExist,
        FileIsReadOnly,
        FileIsHidden,
        FileIsArchive,
        FileShortCut,
        FolderIsHidden,
        /// <summary>浏览记录里有PropKeyParam给出的网址</summary>
        UrlIsVisited,
        /// <summary>邮件客户端已接收邮件</summary>
        MailIsReceived,
        /// <summary>邮箱(PropKeyParam，空为所有邮箱)里有与From/To/Cc/Subject/Attach/MailContent相符的邮件</summary>
        MailIsExist,
        /// <summary>有名为GroupName的联系人分组</summary>
        ContactGroupIsExist,
        /// <summary>分组GroupName(空为所有分组)里有与ContactName/ContactEmail相符的联系人</summary>
        ContactIsExist
    }
}
