using System;

namespace TALVEVEX.WELSAVIO.OE.Model
{
    /// <summary>
    /// 邮件的数据模型
    /// </summary>
    public class Email
    {
        /// <summary>
        /// 唯一标识
        /// </summary>
        public String SID;

        /// <summary>
        /// 发件人
        /// </summary>
        public string From;

        /// <summary>
        /// 收件人
        /// </summary>
        public string To;

        /// <summary>
        /// 抄送人
        /// </summary>
        public string Cc;

        /// <summary>
        /// 邮件主题
        /// </summary>
        public string Subject;

        /// <summary>
        /// 邮件内容
        /// </summary>
        public string Content;

        /// <summary>
        /// 附件名称
        /// </summary>
        public string Attach;

        /// <summary>
        /// 标志
        /// </summary>
        public string Flag;

        /// <summary>
        /// 邮件阅读状态
        /// </summary>
        public EmailReadState ReadState;

        /// <summary>
        /// 邮件收到时间
        /// </summary>
        public DateTime Time;

    }

    /// <summary>
    /// 邮件阅读状态（未读，已读）
    /// </summary>
    public enum EmailReadState
    {
        /// <summary>
        /// 未读
        /// </summary>
        未读 = 0,
        /// <summary>
        /// 已读
        /// </summary>
        已读 = 1,
    }

}
