/*
 * Reads and writes the mail and contact data, which is kept in one XML document. The Outlook root
 * has one child per mail box, a Contacts node of Group elements holding Contact elements, and a
 * Receive state attribute. Each public method loads a fresh document through ReadXml, changes it,
 * and writes the whole document back to InitInfo.OEDataPath with
 * CommonHelper.SaveFileBase64Encode. Nothing is cached between calls, so each method sees the file
 * as the last write left it. Mails and contacts are matched by their SID attribute, contacts also
 * by Email. New items go before the first existing sibling, so lists read newest first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using TALVEVEX.WELSAVIO.OE.Common;
using TALVEVEX.WELSAVIO.OE.Model;
using System.IO;

namespace TALVEVEX.WELSAVIO.OE.DAL
{
    /// <summary>
    /// 邮箱数据操作
    /// </summary>
    public class OutlookDAL
    {
        /// <summary>
        /// 本类的实例
        /// </summary>
        public static readonly OutlookDAL Instance = new OutlookDAL();

        #region  添加数据

        /// <summary>
        /// 保存（收件箱，发件箱，发送的邮件一样）
        /// </summary>
        public bool AddEamil(string boxName,Email email)
        {
            // boxName is a node name such as InitInfo.InboxsName. An unknown name gives a null
            // box, and the lookup on the next lines then throws.
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            XmlNode box = root.SelectSingleNode(boxName);
            XmlNode xnTopMail = box.SelectSingleNode("Mail"); //插入一个节点作为参考
            XmlElement xeMail = xmldoc.CreateElement("Mail");
            // A new SID is generated on every call, so email.SID is not used, and saving the same
            // Email twice stores two mails.
            xeMail.SetAttribute("SID", InitInfo.GetGUID());
            xeMail.SetAttribute("From", email.From);
            xeMail.SetAttribute("To", email.To);
            xeMail.SetAttribute("Cc", email.Cc);
            xeMail.SetAttribute("Subject", email.Subject);
            xeMail.SetAttribute("Attach", email.Attach);
            xeMail.SetAttribute("Flag", email.Flag);
            // ReadState is stored as its number, 0 or 1, which GetMail and GetMailList map back to
            // the enum.
            xeMail.SetAttribute("ReadState", ((int)email.ReadState).ToString());
            xeMail.SetAttribute("Time", InitInfo.GetTimeString(email.Time));
            xeMail.InnerText = email.Content;
            // Using the first Mail as reference puts the new mail at the top. When the box is
            // empty the reference is null and InsertBefore appends the mail as the only child.
            box.InsertBefore(xeMail, xnTopMail);
            CommonHelper.SaveFileBase64Encode(xmldoc.OuterXml, InitInfo.OEDataPath);
            return true;
        }

        #region 添加联系人

        /// <summary>
        /// 保存联系人
        /// </summary>
        public bool AddContact(string group, Contact contact)
        {
            // Any contact with the same Email in any group is removed first, and then any contact
            // with the same SID. Saving therefore acts as an update and can move an existing
            // contact into the given group.
            DeleteContact(contact.Email);

            DeleteContactBySID(contact.SID);

            // The document is read only after both deletes, each of which reads and writes the
            // file itself. Reading earlier would write the removed entries back.
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            XmlNode Contacts = root.SelectSingleNode("Contacts");
            // The group must already exist under exactly this name; otherwise Group is null and
            // the next line throws.
            XmlNode Group = SelectGroup(Contacts, group);
            XmlNode xnTopContact = Group.SelectSingleNode("Contact"); //插入一个节点作为参考
            XmlElement xeContact = xmldoc.CreateElement("Contact");
            xeContact.SetAttribute("SID", contact.SID);
            xeContact.SetAttribute("Email", contact.Email);
            xeContact.SetAttribute("Name", contact.Name);
            xeContact.SetAttribute("Fax", contact.Fax);
            xeContact.SetAttribute("Mobile", contact.Mobile);
            xeContact.SetAttribute("Phone", contact.Phone);
            xeContact.SetAttribute("Company", contact.Company);
            xeContact.SetAttribute("Postcode", contact.Postcode);
            // Placed before the group's first Contact, so the new contact is listed first; in an
            // empty group it is appended.
            Group.InsertBefore(xeContact, xnTopContact);
            CommonHelper.SaveFileBase64Encode(xmldoc.OuterXml, InitInfo.OEDataPath);
            return true;
        }

        /// <summary>
        /// 保存联系人分组
        /// </summary>
        public bool AddContactGroup(string group)
        {
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            XmlNode Contacts = root.SelectSingleNode("Contacts");
            // The new group goes right after the first existing Group. If there is none,
            // InsertAfter with a null reference puts it at the start of Contacts.
            XmlNode Group = Contacts.SelectSingleNode("Group");

            // GetGroupList reads the file on its own and leaves out DefaultGroup. The name test
            // uses OrdinalIgnoreCase, so "friends" is not added when "Friends" exists.
            XmlElement xeGroup = xmldoc.CreateElement("Group");
            xeGroup.SetAttribute("Name", group);

            //不含有该分组名时，添加
            if (!GetGroupList().Contains(group, StringComparer.OrdinalIgnoreCase))
            {
                Contacts.InsertAfter(xeGroup, Group);
            }
            // The file is written and true returned even when the group already existed and
            // nothing changed.
            CommonHelper.SaveFileBase64Encode(xmldoc.OuterXml, InitInfo.OEDataPath);
            return true;
        }




        #endregion


        #endregion

        #region 修改数据

        /// <summary>
        /// 修改联系人分组的名称
        /// </summary>
        public bool ModifyContactGroupName(string srcGroupName, string newGroupName)
        {
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            XmlNode Contacts = root.SelectSingleNode("Contacts");
            // Only the first group with exactly this name is renamed, and its contacts stay inside
            // it. An unknown name changes nothing but still rewrites the file and returns true.
            XmlNode Group = SelectGroup(Contacts, srcGroupName);
            if (Group is XmlElement)
            {
                ((XmlElement)Group).SetAttribute("Name", newGroupName);
            }
            CommonHelper.SaveFileBase64Encode(xmldoc.OuterXml, InitInfo.OEDataPath);
            return true;
        }

        #endregion

        #region 添加数据(通过XmlElement添加)

        /// <summary>
        /// 通过XmlElement 添加联系人
        /// </summary>
        public bool AddContact(XmlElement xmlElement)
        {
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            XmlNode Contacts = root.SelectSingleNode("Contacts");
            XmlNode xnTopContact = Contacts.SelectSingleNode("Contact"); //插入一个节点作为参考
            // The imported copy goes directly under Contacts, before its first Contact child, not
            // into a Group. ImportNode is needed because the element comes from another document.
            Contacts.InsertBefore(xmldoc.ImportNode(xmlElement, true), xnTopContact);
            CommonHelper.SaveFileBase64Encode(xmldoc.OuterXml, InitInfo.OEDataPath);
            return true;
        }


        /// <summary>
        /// 通过XmlElement 保存（收件箱，发件箱，发送的邮件一样）
        /// </summary>
        public bool AddEamil(string boxName, XmlElement xmlElement)
        {
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            XmlNode box = root.SelectSingleNode(boxName);
            XmlNode xnTopMail = box.SelectSingleNode("Mail"); //插入一个节点作为参考
            // The element must belong to the document it is inserted into, and ReadXml creates a
            // new document each time, so a copy is imported into it.
            box.InsertBefore(xmldoc.ImportNode(xmlElement, true), xnTopMail);
            CommonHelper.SaveFileBase64Encode(xmldoc.OuterXml, InitInfo.OEDataPath);
            return true;
        }


        #endregion

        #region 删除数据

        /// <summary>
        /// 彻底删除在已删除的邮件中的邮件
        /// </summary>
        public bool DeleteboxsEamil(string sid)
        {
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            // Only the Deleteboxs node is searched, so a mail with this SID in any other box is
            // left alone.
            XmlNodeList xnlMails = root.SelectSingleNode(InitInfo.DeleteboxsName).ChildNodes;
            XmlElement xeMails;
            // A copy of the box's children is enumerated, so removals do not end the loop.
            foreach (XmlNode xn in xnlMails.Cast<XmlNode>().ToList())
            {
                xeMails = (XmlElement)xn;
                // Every mail with this SID is removed, not only the first. The file is rewritten
                // and true returned even when nothing matched.
                if (xeMails.GetAttribute("SID") == sid)
                {
                    xn.ParentNode.RemoveChild(xn);
                }
            }
            CommonHelper.SaveFileBase64Encode(xmldoc.OuterXml, InitInfo.OEDataPath);
            return true;
        }

        /// <summary>
        /// 清空已删除的邮件
        /// </summary>
        public bool ClearDeleteboxsEamil()
        {
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            // XmlElement.RemoveAll drops every child mail and also any attributes of the
            // Deleteboxs node itself.
            root.SelectSingleNode(InitInfo.DeleteboxsName).RemoveAll();
            CommonHelper.SaveFileBase64Encode(xmldoc.OuterXml, InitInfo.OEDataPath);
            return true;
        }

        #endregion

        #region 移动邮件
        /// <summary>
        /// 转移邮件
        /// </summary>
        public bool MoveEmail(string fromBoxs,string toBoxs,string sid)
        {
            XmlElement xeMove=null;
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            XmlNodeList xnlMails = root.SelectSingleNode(fromBoxs).ChildNodes;
            XmlElement xeMails;
            foreach (XmlNode xn in xnlMails)
            {
                xeMails = (XmlElement)xn;
                if (xeMails.GetAttribute("SID") == sid)
                {
                    xeMove = xeMails;
                    // The loop stops at the first match, and the move happens after the loop, so
                    // the live child list is not changed while it is being enumerated.
                    break;
                }
            }
            if (xeMove != null)
            {
                XmlNode box = root.SelectSingleNode(toBoxs);
                XmlNode xnTopMail = box.SelectSingleNode("Mail"); //插入一个节点作为参考
                // The element already belongs to this document, so InsertBefore detaches it from
                // fromBoxs and places it at the top of toBoxs in one step.
                box.InsertBefore(xeMove, xnTopMail);
                CommonHelper.SaveFileBase64Encode(xmldoc.OuterXml, InitInfo.OEDataPath);
                return true;
            }else
            {
                // No mail with this SID in fromBoxs: nothing is written and false is returned.
                return false;
            }
        }
        #endregion


        #region 移动联系人群组

        /// <summary>
        /// 移动指定的联系人的群组
        /// </summary>
        public bool MoveContactGroup(string fromGroup, string toGroup, string email)
        {
            XmlElement xeMove = null;
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            XmlNode Contacts = root.SelectSingleNode("Contacts");
            XmlNode xnFromGroup = SelectGroup(Contacts, fromGroup);
            XmlNode xnToGroup = SelectGroup(Contacts, toGroup);
            // Both groups must exist under exactly these names; otherwise false is returned
            // without writing.
            if (xnFromGroup != null && xnToGroup != null)
            {
                foreach (XmlNode xn in xnFromGroup.ChildNodes)
                {
                    XmlElement xeContact = (XmlElement)xn;
                    // Both Email values pass through FeatureExtent._ToUpper before comparing, and
                    // only the first matching contact in fromGroup is moved.
                    if (FeatureExtent._ToUpper(xeContact.GetAttribute("Email")) == FeatureExtent._ToUpper(email))
                    {
                        xeMove = xeContact;
                        break;
                    }
                }
                if (xeMove != null)
                {
                    XmlNode xnTopContact = xnToGroup.SelectSingleNode("Contact"); //插入一个节点作为参考
                    // As with mail, the contact is detached from fromGroup and put at the top of
                    // toGroup. If both names are the same group, the contact just moves to the
                    // top.
                    xnToGroup.InsertBefore(xeMove, xnTopContact);
                    CommonHelper.SaveFileBase64Encode(xmldoc.OuterXml, InitInfo.OEDataPath);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 删除联系人小组
        /// </summary>
        /// <param name="fromGroup">待删除的联系人小组</param>
        /// <param name="toGroup">将待删除的联系人小组转移到的联系人小组</param>
        public bool DeleteContactGroup(string fromGroup, string toGroup = "")
        {
            // An omitted or empty target means the group's contacts are moved into DefaultGroup.
            if (toGroup == "")
            {
                toGroup = InitInfo.DefaultGroup;
            }
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            XmlNode Contacts = root.SelectSingleNode("Contacts");
            XmlNode xnFromGroup = SelectGroup(Contacts, fromGroup);
            XmlNode xnToGroup = SelectGroup(Contacts, toGroup);
            // Nothing happens and false is returned if either group is missing or both names give
            // the same node, so a group is never deleted into itself.
            if (xnFromGroup != null && xnToGroup != null && xnFromGroup != xnToGroup)
            {
                // Each pass takes the current first child, which InsertBefore removes from
                // xnFromGroup, so the count drops to zero. Each contact goes to the top of the
                // target, which reverses their order: moving [A, B] into [X] gives [A, X] and then
                // [B, A, X].
                while (xnFromGroup.ChildNodes.Count > 0)
                {
                    XmlElement xeContact = (XmlElement)xnFromGroup.ChildNodes[0];
                    XmlNode xnTopContact = xnToGroup.SelectSingleNode("Contact"); //插入一个节点作为参考
                    xnToGroup.InsertBefore(xeContact, xnTopContact);
                }
                // The group element itself is removed only after it has been emptied.
                xnFromGroup.ParentNode.RemoveChild(xnFromGroup);
                CommonHelper.SaveFileBase64Encode(xmldoc.OuterXml, InitInfo.OEDataPath);
                return true;
            }
            return false;
        }



        #endregion



        #region 删除联系人

        /// <summary>
        /// 删除指定的联系人，会删除所有该邮件的联系人
        /// </summary>
        public bool DeleteContact(string contactEmail)
        {
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            XmlNode Contacts = root.SelectSingleNode("Contacts");
            // Every child of Contacts is treated as a group. Every contact whose Email matches is
            // removed, so duplicates across several groups all go.
            XmlNodeList xnlContacts = Contacts.ChildNodes;
            XmlElement xeContacts;
            foreach (XmlNode xnl in xnlContacts)
            {
                // A copy of the group's children is enumerated, so removals do not end the loop.
                foreach (XmlNode xn in xnl.ChildNodes.Cast<XmlNode>().ToList())
                {
                    xeContacts = xn as XmlElement;
                    // Both Email values pass through FeatureExtent._ToUpper before comparing.
                    if (FeatureExtent._ToUpper(xeContacts.GetAttribute("Email")) == FeatureExtent._ToUpper(contactEmail))
                    {
                        xeContacts.ParentNode.RemoveChild(xeContacts);
                    }
                }

            }
            // The file is written and true returned even when nothing matched.
            CommonHelper.SaveFileBase64Encode(xmldoc.OuterXml, InitInfo.OEDataPath);
            return true;
        }


        /// <summary>
        /// 按SID删除指定的联系人
        /// </summary>
        public bool DeleteContactBySID(string sid)
        {
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            XmlNode Contacts = root.SelectSingleNode("Contacts");
            XmlNodeList xnlContacts = Contacts.ChildNodes;
            XmlElement xeContacts;
            foreach (XmlNode xnl in xnlContacts)
            {
                // A copy of the group's children is enumerated, so removals do not end the loop.
                foreach (XmlNode xn in xnl.ChildNodes.Cast<XmlNode>().ToList())
                {
                    xeContacts = xn as XmlElement;
                    // SID is compared exactly, and every contact with this SID in every group is
                    // removed.
                    if (xeContacts.GetAttribute("SID") == sid)
                    {
                        xeContacts.ParentNode.RemoveChild(xeContacts);
                    }
                }
            }
            CommonHelper.SaveFileBase64Encode(xmldoc.OuterXml, InitInfo.OEDataPath);
            return true;
        }

        #endregion

        #region 查看数据

        #region 私有方法

        /// <summary>
        /// 按名称查找联系人分组
        /// </summary>
        private XmlNode SelectGroup(XmlNode contacts, string groupName)
        {
            // Only Group children of Contacts are checked. The first one whose Name equals
            // groupName exactly is returned, and a null groupName is treated as an empty string.
            foreach (XmlNode xn in contacts.SelectNodes("Group"))
            {
                XmlElement xeGroup = xn as XmlElement;
                if (xeGroup != null && xeGroup.GetAttribute("Name") == (groupName ?? ""))
                {
                    return xeGroup;
                }
            }
            // Null when no group matches. MoveContactGroup and DeleteContactGroup check for this,
            // while AddContact needs the group to exist.
            return null;
        }

        /// <summary>
        /// 查询邮件
        /// </summary>
        private XmlElement GetXmlMail(string boxs, string sid)
        {
            // The element belongs to a fresh document that is never saved, so changes made to it
            // are not written to the file.
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            XmlNodeList xnlMails = root.SelectSingleNode(boxs).ChildNodes;
            XmlElement xeMails;
            foreach (XmlNode xn in xnlMails)
            {
                xeMails = (XmlElement)xn;
                if (xeMails.GetAttribute("SID") == sid)
                {
                    return xeMails;
                }
            }
            return null;
        }

        /// <summary>
        /// 取得指定盒子的邮件列表
        /// </summary>
        /// <param name="boxs">inboxs|outboxs|sendboxs|deleteboxs|draftboxs</param>
        private XmlNodeList GetXmlMailList(string boxs)
        {
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            XmlNode box = root.SelectSingleNode(boxs);
            // A missing box node is reported with an exception that names it.
            if (box == null)
            {
                throw new Exception(boxs + "节点不存在！");
            }
            return box.ChildNodes;
        }

        /// <summary>
        /// 联系人节点列表
        /// </summary>
        private XmlNodeList GetXmlContactsList()
        {
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            XmlNode box = root.SelectSingleNode("Contacts");
            // A missing Contacts node is reported with an exception.
            if (box == null)
            {
                throw new Exception("Contacts节点不存在！");
            }
            return box.ChildNodes;
        }


        #endregion

        /// <summary>
        /// 查看指定的邮件
        /// </summary>
        public Email GetMail(string boxs, string sid)
        {
            // Null when the box has no mail with this SID.
            XmlElement xElement = GetXmlMail(boxs, sid);
            if (xElement!=null)
            {
                // Only "0" maps to unread; any other value, including a missing attribute, maps to
                // read. XML loading turns line breaks into \n, and the Replace turns each back
                // into \r\n, so "a\nb" becomes "a\r\nb". DateTime.Parse throws here if Time is
                // missing, whereas GetMailList falls back to the current time.
                return new Email()
                {
                    SID = xElement.GetAttribute("SID"),
                    From = xElement.GetAttribute("From"),
                    To = xElement.GetAttribute("To"),
                    Cc = xElement.GetAttribute("Cc"),
                    Subject = xElement.GetAttribute("Subject"),
                    Attach = xElement.GetAttribute("Attach"),
                    Flag = xElement.GetAttribute("Flag"),
                    ReadState = xElement.GetAttribute("ReadState") == "0" ? EmailReadState.未读 : EmailReadState.已读,
                    Content = xElement.InnerText.Replace("\n", "\r\n"),
                    Time = DateTime.Parse(xElement.GetAttribute("Time")),
                };
            }
            return null;
        }

        /// <summary>
        /// 查看指定盒子的邮件列表
        /// </summary>
        public List<Email> GetMailList(string boxs)
        {
            List<Email> emailList = new List<Email>();
            XmlNodeList xnlMails = GetXmlMailList(boxs);
            foreach (XmlNode xn in xnlMails)
            {
                // Children that are not elements, such as whitespace or text, are skipped.
                XmlElement xeMail = xn as XmlElement;
                if (xeMail != null)
                {
                    Email email = new Email
                    {
                        SID = xeMail.GetAttribute("SID"),
                        From = xeMail.GetAttribute("From"),
                        To = xeMail.GetAttribute("To"),
                        Cc = xeMail.GetAttribute("Cc"),
                        Subject = xeMail.GetAttribute("Subject"),
                        Attach = xeMail.GetAttribute("Attach"),
                        Flag = xeMail.GetAttribute("Flag"),
                        ReadState = xeMail.GetAttribute("ReadState") == "0" ? EmailReadState.未读 : EmailReadState.已读,
                    };
                    // A mail without Time gets the current time in the returned object only; the
                    // file is not changed.
                    if (string.IsNullOrEmpty(xeMail.GetAttribute("Time")))
                    {
                        email.Time = DateTime.Now;
                    }
                    else
                    {
                        email.Time = DateTime.Parse(xeMail.GetAttribute("Time"));
                    }
                    email.Content = xeMail.InnerText.Replace("\n", "\r\n");
                    emailList.Add(email);
                }
            }
            return emailList;
        }

        #region 联系人组与联系人组列表

        /// <summary>
        /// 取得分组名列表
        /// </summary>
        public List<string> GetGroupList()
        {
            List<string> groupList = new List<string>();
            XmlNodeList xnlContacts = GetXmlContactsList();
            XmlElement xeGroup;
            foreach (XmlNode xn in xnlContacts)
            {
                xeGroup = xn as XmlElement;
                // DefaultGroup is left out, with both names passed through FeatureExtent._ToUpper
                // before comparing. AddContactGroup uses this list for its duplicate check.
                if (FeatureExtent._ToUpper(xeGroup.GetAttribute("Name")) != FeatureExtent._ToUpper(InitInfo.DefaultGroup))
                {
                    groupList.Add(xeGroup.GetAttribute("Name"));
                }
            }
            return groupList;
        }

        /// <summary>
        /// 取得所有分组列表及联系人，按照分组逐条排列
        /// </summary>
        public List<Contact> GetContactAndGroupList()
        {
            // Returns one flat list for display. Each group other than DefaultGroup adds a header
            // entry with ImageIndex 0 and only Name set, followed by that group's contacts with
            // ImageIndex 1. For DefaultGroup[c1] followed by Friends[c2] the result is c1,
            // Friends, c2, because DefaultGroup gets no header.
            List<Contact> groupList = new List<Contact>();
            XmlNodeList xnlContacts = GetXmlContactsList();
            XmlElement xeGroup;
            foreach (XmlNode xn in xnlContacts)
            {
                xeGroup = xn as XmlElement;
                // This test compares the name with DefaultGroup exactly, without
                // FeatureExtent._ToUpper.
                if (xeGroup.GetAttribute("Name") != InitInfo.DefaultGroup)
                {
                    Contact group = new Contact();
                    group.ImageIndex = 0;
                    group.Name = xeGroup.GetAttribute("Name");
                    groupList.Add(group);
                }
                foreach (XmlNode xnContact in xn)
                {
                    XmlElement xeContact = xnContact as XmlElement;
                    if (xeContact != null)
                    {
                        Contact contact = new Contact();
                        contact.ImageIndex = 1;
                        contact.Name = xeContact.GetAttribute("Name");
                        contact.SID = xeContact.GetAttribute("SID");
                        contact.Mobile = xeContact.GetAttribute("Mobile");
                        contact.Fax = xeContact.GetAttribute("Fax");
                        contact.Phone = xeContact.GetAttribute("Phone");
                        contact.Postcode = xeContact.GetAttribute("Postcode");
                        contact.Email = xeContact.GetAttribute("Email");
                        contact.Company = xeContact.GetAttribute("Company");
                        // Each contact carries the name of its group, DefaultGroup included.
                        contact.GroupName = xeGroup.GetAttribute("Name");
                        groupList.Add(contact);
                    }
                }
            }
            return groupList;
        }

        /// <summary>
        /// 取得所有联系人列表
        /// </summary>
        public List<Contact> GetContact()
        {
            // All contacts from every group, DefaultGroup included, in file order, each tagged
            // with its group's Name. No header entries are added.
            List<Contact> contactList = new List<Contact>();
            XmlNodeList xnlContacts = GetXmlContactsList();
            foreach (XmlNode xn in xnlContacts)
            {
                XmlElement xeGroup = xn as XmlElement;
                foreach (XmlNode xnChild in xn)
                {
                    XmlElement xeContact = xnChild as XmlElement;
                    if (xeContact != null)
                    {
                        Contact contact = new Contact();
                        contact.ImageIndex = 1;
                        contact.SID = xeContact.GetAttribute("SID");
                        contact.Name = xeContact.GetAttribute("Name");
                        contact.Mobile = xeContact.GetAttribute("Mobile");
                        contact.Fax = xeContact.GetAttribute("Fax");
                        contact.Phone = xeContact.GetAttribute("Phone");
                        contact.Postcode = xeContact.GetAttribute("Postcode");
                        contact.Email = xeContact.GetAttribute("Email");
                        contact.Company = xeContact.GetAttribute("Company");
                        contact.GroupName = xeGroup.GetAttribute("Name");
                        contactList.Add(contact);
                    }
                }
            }
            return contactList;
        }
        /// <summary>
        /// 联系人组类别(不包含DefaultGroup)
        /// </summary>
        public List<string> GetContactGroup()
        {
            List<string> GroupList = new List<string>();
            XmlNodeList xnlContacts = GetXmlContactsList();
            XmlElement xeGroup;
            foreach (XmlNode xn in xnlContacts)
            {
                xeGroup = xn as XmlElement;
                // Same purpose as GetGroupList, but DefaultGroup is excluded by exact comparison
                // and children that are not elements are skipped.
                if (xeGroup != null && xeGroup.GetAttribute("Name") != InitInfo.DefaultGroup)
                {
                    GroupList.Add(xeGroup.GetAttribute("Name"));
                }
            }
            return GroupList;
        }
        #endregion
        #endregion

        #region 查询的方法


        /// <summary>
        /// 获取Outlook文件状态
        /// </summary>
        public OutlookState GetOutlookState()
        {
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            XmlElement xeRoot = root as XmlElement;
            if (root == null)
            {
                throw new Exception("Outlook文件状态读取失败！");
            }
            // The Receive attribute holds the enum number, 0 or 1. A missing attribute gives an
            // empty string, and int.Parse then throws FormatException.
            return (OutlookState)int.Parse(xeRoot.GetAttribute("Receive"));
        }
        /// <summary>
        /// 在Outlook中设置状态（设置为接收）
        /// </summary>
        public bool SetOutlookStateReceive()
        {
            // The inbox timestamps are filled and written first. The document is read after that,
            // so the save below keeps them.
            SetEmailReceiveTime();
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            XmlElement xeRoot = root as XmlElement;
            if (root == null)
            {
                throw new Exception("Outlook文件根节点读取失败！");
            }
            // Stores 1, the value of 接收, which GetOutlookState reads back.
            xeRoot.SetAttribute("Receive", ((int)OutlookState.接收).ToString());
            CommonHelper.SaveFileBase64Encode(xmldoc.OuterXml, InitInfo.OEDataPath);
            return true;
        }
        /// <summary>
        /// 设置阅读状态
        /// </summary>
        public bool SetEmailReadState(string boxs, string sid, EmailReadState emailReadState)
        {
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            // The box must exist; otherwise the ChildNodes access throws.
            XmlNodeList xnlMails = root.SelectSingleNode(boxs).ChildNodes;
            XmlElement xeMails;
            foreach (XmlNode xn in xnlMails)
            {
                xeMails = (XmlElement)xn;
                if (xeMails.GetAttribute("SID") == sid)
                {
                    // A mail still lacking Time gets the current time when its read state is set.
                    xeMails.SetAttribute("ReadState", ((int)emailReadState).ToString());
                    if (string.IsNullOrEmpty(xeMails.GetAttribute("Time")))
                        xeMails.SetAttribute("Time", InitInfo.GetTimeString(DateTime.Now));
                    // The file is written once for each matching mail. True is returned even when
                    // the SID was not found.
                    CommonHelper.SaveFileBase64Encode(xmldoc.OuterXml, InitInfo.OEDataPath);
                }
            }
            return true;
        }

        /// <summary>
        /// 设置收件-没时间的邮件的时间
        /// </summary>
        public bool SetEmailReceiveTime()
        {
            XmlDocument xmldoc = ReadXml();
            XmlNode root = xmldoc.SelectSingleNode(InitInfo.RootName);
            if (root == null)
            {
                throw new Exception("Outlook文件根节点读取失败！");
            }
            // Only the inbox is touched. Each mail with no Time gets the current time in the
            // InitInfo.GetTimeString format.
            XmlNodeList xnlMails = root.SelectSingleNode(InitInfo.InboxsName).ChildNodes;
            XmlElement xeMails;
            foreach (XmlNode xn in xnlMails)
            {
                xeMails = (XmlElement)xn;
                if (string.IsNullOrEmpty(xeMails.GetAttribute("Time")))
                    xeMails.SetAttribute("Time", InitInfo.GetTimeString(DateTime.Now));
                // The write sits inside the loop, so the file is written once per mail and not at
                // all when the inbox is empty.
                CommonHelper.SaveFileBase64Encode(xmldoc.OuterXml, InitInfo.OEDataPath);
            }
            return true;
        }


        #endregion



        /// <summary>
        /// 读取XML文件
        /// </summary>
        private XmlDocument ReadXml()
        {
            XmlDocument xmldoc = new XmlDocument();

            //初始化文档类型设置对象
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;//忽略文档里面的注释（关键，否则解析的时候会以为根节点前有多个根节点）

            // Decoding also sets InitInfo.IsEncode, so every read decides whether the next save
            // writes Base64 or plain XML.
            string xmlStr = CommonHelper.ReadFileBase64Decode(InitInfo.OEDataPath);
            using (XmlReader reader = XmlReader.Create(new StringReader(xmlStr), settings))
            {
                xmldoc.Load(reader);
                reader.Close();
            }
            return xmldoc;
        }
    }
}
