/*
 * Answers mail client questions as "true" or "false" from the candidate's OE simulator data file,
 * parsed into an XmlDocument. GetKsAnswer then either reads the root's Receive flag or searches
 * mails or contact groups. GetMails and GetGroups turn XML elements into candidates, and
 * IsMatchMail, IsMatch and IsSame decide whether a candidate fits the rule. An empty rule field
 * accepts anything in every check except ContactGroupIsExist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;

namespace TALVEVEX.DorsaLin.BasicOperAndNet.FindParse
{
    /// <summary>
    /// 邮件客户端题：读OE模拟器的数据文件(FileName，相对考生文件夹)，
    /// 根节点Outlook(Receive) / 各邮箱(Inboxs、Sendboxs…)下的Mail / Contacts下的Group(Name)及其Contact
    /// </summary>
    public class OperParseParamOfOutlook : OperAndNetParseParamOfBase
    {
        public string FileName { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public string Cc { get; set; }
        public string Subject { get; set; }
        public string Attach { get; set; }
        public string MailContent { get; set; }
        public string GroupName { get; set; }
        public string ContactName { get; set; }
        public string ContactEmail { get; set; }

        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            var returnObj = new KsAnswerOfString();
            OperAndNetEnum propKeyEnum;
            // Accepts MailIsReceived and each later member, which leaves ContactIsExist for the
            // default branch below.
            if (!Enum.TryParse(PropKey, true, out propKeyEnum) || propKeyEnum < OperAndNetEnum.MailIsReceived)
            {
                returnObj.ErrInfo = "不支持的属性类型！";
                return returnObj;
            }
            string oeFile = Path.Combine(Convert.ToString(obj), FileName);
            if (!File.Exists(oeFile))
            {
                returnObj.ErrInfo = "考生OE文件不存在";
                return returnObj;
            }
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                // Any failure reading or parsing the decoded text is returned in ErrInfo instead
                // of propagating.
                xmlDoc.LoadXml(OeUtils.ReadFileBase64Decode(oeFile));
            }
            catch (Exception ex)
            {
                returnObj.ErrInfo = ex.Message;
                return returnObj;
            }
            XmlElement root = xmlDoc.DocumentElement;
            bool result;
            switch (propKeyEnum)
            {
                case OperAndNetEnum.MailIsReceived:
                    // Only the exact attribute text "1" counts. A missing attribute reads as an
                    // empty string and gives false.
                    result = root.GetAttribute("Receive") == "1";
                    break;
                case OperAndNetEnum.MailIsExist:
                    result = GetMails(root).Any(IsMatchMail);
                    break;
                case OperAndNetEnum.ContactGroupIsExist:
                    // Uses IsSame rather than IsMatch, so an empty GroupName finds only a group
                    // whose Name is empty or missing.
                    result = GetGroups(root).Any(g => IsSame(g.GetAttribute("Name"), GroupName));
                    break;
                default:
                    // An empty GroupName searches every group, and each element child of a group
                    // counts as a contact. With ContactName and ContactEmail both empty, any group
                    // holding at least one contact gives true.
                    result = GetGroups(root).Where(g => string.IsNullOrEmpty(GroupName) || IsSame(g.GetAttribute("Name"), GroupName))
                        .SelectMany(g => g.ChildNodes.OfType<XmlElement>())
                        .Select(c => new OEContact { Name = c.GetAttribute("Name"), Email = c.GetAttribute("Email") })
                        .Any(c => IsMatch(c.Name, ContactName) && IsMatch(c.Email, ContactEmail));
                    break;
            }
            returnObj.KsAnswerTxt = result ? "true" : "false";
            return returnObj;
        }

        /// <summary>
        /// Every element under the root except Contacts is treated as a mailbox; a set PropKeyParam
        /// keeps only the box with that name, ignoring case. Each element in a kept box is one
        /// mail, and Content takes InnerText, which joins the text of all its descendants.
        /// </summary>
        private IEnumerable<OutlookMail> GetMails(XmlElement root)
        {
            return root.ChildNodes.OfType<XmlElement>()
                .Where(box => box.Name != "Contacts" && (string.IsNullOrEmpty(PropKeyParam) || IsSame(box.Name, PropKeyParam)))
                .SelectMany(box => box.ChildNodes.OfType<XmlElement>())
                .Select(m => new OutlookMail
                {
                    From = m.GetAttribute("From"),
                    To = m.GetAttribute("To"),
                    Cc = m.GetAttribute("Cc"),
                    Subject = m.GetAttribute("Subject"),
                    Attach = m.GetAttribute("Attach"),
                    Content = m.InnerText
                });
        }

        /// <summary>
        /// Without a Contacts element this yields an empty sequence, so both contact checks answer
        /// false.
        /// </summary>
        private static IEnumerable<XmlElement> GetGroups(XmlElement root)
        {
            XmlNode contacts = root.SelectSingleNode("Contacts");
            return contacts == null ? Enumerable.Empty<XmlElement>() : contacts.ChildNodes.OfType<XmlElement>();
        }

        /// <summary>
        /// 规则里给出的各项都要相符：地址与主题不区分大小写相等，附件与正文包含即可
        /// </summary>
        private bool IsMatchMail(OutlookMail mail)
        {
            // Attach is a case-insensitive substring test, so "report" matches "Report.docx",
            // while MailContent uses Contains, which is case-sensitive. GetAttribute gives an
            // empty string for a missing attribute, so mail.Attach is never null.
            return IsMatch(mail.From, From) && IsMatch(mail.To, To) && IsMatch(mail.Cc, Cc) && IsMatch(mail.Subject, Subject)
                && (string.IsNullOrEmpty(Attach) || mail.Attach.IndexOf(Attach, StringComparison.OrdinalIgnoreCase) >= 0)
                && (string.IsNullOrEmpty(MailContent) || mail.Content.Contains(MailContent));
        }

        private static bool IsMatch(string actual, string expected)
        {
            return string.IsNullOrEmpty(expected) || IsSame(actual, expected);
        }

        private static bool IsSame(string actual, string expected)
        {
            return string.Equals((actual ?? "").Trim(), (expected ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
        }

        public override string GetFindParseParamToString()
        {
            return "属性键:'" + PropKey + "';文件名:'" + FileName + "';参数:'" + PropKeyParam + "'";
        }
    }
}
