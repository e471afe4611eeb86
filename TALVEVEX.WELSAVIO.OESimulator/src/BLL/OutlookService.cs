using System;
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.OE.Model;
using TALVEVEX.WELSAVIO.OE.DAL;
using TALVEVEX.WELSAVIO.OE.Common;
using log4net;

namespace TALVEVEX.WELSAVIO.OE.BLL
{
    /// <summary>
    /// Outlook文件的相关操作
    /// </summary>
    public class OutlookService
    {

        /// <summary>
        /// 添加邮件.
        /// 添加邮件时,添加到boxName文件夹,如果发送给“TALVEVEX”，则在同时向收件箱(InitInfo.GetInboxsFile)发送一份副本.
        /// 但此副本是新状态.
        /// </summary>
        /// <param name="boxName"></param>
        /// <param name="email"></param>
        public void AddEamil(string boxName, Email email)
        {
            // The original is filed first with its read state as given; the inbox copy below
            // reuses the same instance.
            OutlookDAL.Instance.AddEamil(boxName, email);
             //如果发送给管理员（固定：TALVEVEX）则在同时向收件箱(InitInfo.GetInboxsFile)发送一份副本.
                if (email.To._ToUpper() == "TALVEVEX")
                //此处将收件人写死。
            {
                // This mutates the caller's Email object, so after the call the caller sees it as
                // unread even when it was filed elsewhere as read.
                email.ReadState = EmailReadState.未读;
                // If the target box is already the inbox, the message is added there twice.
                OutlookDAL.Instance.AddEamil(InitInfo.InboxsName,  email);
            }
        }
        #region 管理联系人相关

        /// <summary>
        /// 添加联系人
        /// </summary>
        /// <param name="group"></param>
        /// <param name="contact"></param>
        /// <returns></returns>
        public bool AddContact(string group, Contact contact)
        {
            // The result is whatever the DAL reports; no validation is done at this layer.
            return OutlookDAL.Instance.AddContact( group,contact);
        }

        #endregion


        #region  管理联系人分组相关
        /// <summary>
        /// 添加分组。
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public bool AddContactGroup(string group)
        {
            return OutlookDAL.Instance.AddContactGroup(group);
        }

        /// <summary>
        /// Renames a group; success or failure, for example on a missing or duplicate name, is
        /// decided by the DAL.
        /// </summary>
        public bool ModifyContactGroupName(string srcGroupName, string newGroupName)
        {
            return OutlookDAL.Instance.ModifyContactGroupName(srcGroupName, newGroupName);
        }
        #endregion
        /// <summary>
        /// 将指定的邮件从删除箱中彻底删除(不可恢复)
        /// </summary>
        /// <param name="sid"></param>
        public  bool DeleteboxsEamil(string sid)
        {
            return OutlookDAL.Instance.DeleteboxsEamil( sid);
        }

        /// <summary>
        /// 删除整个通讯录组。
        /// 先将通讯录中属于fromGroup，并且groupLevel为0联系人转移到toGroup分组，然后再删除整个分组及其子分组中的联系人以及子分组。
        /// </summary>
        /// <param name="fromGroup"></param>
        /// <param name="toGroup"></param>
       public bool DeleteContactGroup(string fromGroup, string toGroup="")
        {
            // An empty toGroup is passed through unchanged, and the DAL decides where top-level
            // contacts go in that case.
            return OutlookDAL.Instance.DeleteContactGroup(fromGroup ,toGroup);
        }

       /// <summary>
       /// 彻底删除联系人
       /// </summary>
       /// <param name="contactEmail"></param>
       public bool DeleteContact(string contactEmail)
       {
           return OutlookDAL.Instance.DeleteContact(contactEmail);
       }

       /// <summary>
       /// 彻底删除联系人
       /// </summary>
       /// <param name="sid"></param>
       public bool DeleteContactBySID(string sid)
       {
           return OutlookDAL.Instance.DeleteContactBySID(sid);
       }

       /// <summary>
       /// 清空已删除箱
       /// </summary>
       public bool ClearDeleteboxsEamil()
       {
           return OutlookDAL.Instance.ClearDeleteboxsEamil();
       }

       /// <summary>
       /// 将指定列表中的邮件从删除中箱中删除
       /// </summary>
       /// <param name="sidList"></param>
       public bool DeleteboxsEamil(List<string> sidList)
       {
           // A null list throws here. Every deletion is attempted, and the method returns false
           // when any of them fails.
           bool result = true;
           foreach (string sid in sidList)
           {
               if (!DeleteboxsEamil(sid)) result = false;
           }
           return result;
       }

        /// <summary>
        /// 将指定邮件从一个文件箱移动到另一个文件箱
        /// </summary>
        /// <param name="fromBoxs"></param>
        /// <param name="toBoxs"></param>
        /// <param name="sid"></param>
        public bool MoveEmail(string fromBoxs, string toBoxs, string sid)
        {
              return OutlookDAL.Instance.MoveEmail( fromBoxs,  toBoxs,  sid);
        }
        /// <summary>
        /// 将指定邮件从一个文件箱移动到另一个文件箱
        /// </summary>
        /// <param name="fromBoxs"></param>
        /// <param name="toBoxs"></param>
        /// <param name="sidList"></param>
        public bool MoveEmail(string fromBoxs, string toBoxs, List<string>sidList)
        {
            // Every move is attempted, and false is returned when any of them fails; callers
            // cannot tell which moves failed.
            bool result = true;
            foreach(string sid in sidList)
            {
                if (!MoveEmail( fromBoxs,  toBoxs,  sid)) result = false;
            }
            return result;
        }
        /// <summary>
        /// 根据部件箱和唯一标识查获取邮件
        /// </summary>
        /// <param name="boxs"></param>
        /// <param name="sid"></param>
        /// <returns></returns>
        public Email GetMail(string boxs, string sid)
        {
            // Both the box and the sid are required; null or empty input fails here before the DAL
            // is reached.
            if (string.IsNullOrEmpty(boxs) || string.IsNullOrEmpty(sid))
            {
                throw new Exception("查找邮件的文件夹或SID都不为空！");
            }
            return OutlookDAL.Instance.GetMail(boxs, sid);
        }

        /// <summary>
        /// 获取某部件箱下的邮件列表
        /// </summary>
        /// <returns></returns>
        public List<Email> GetMailList(string boxs)
        {
            return OutlookDAL.Instance.GetMailList(boxs);
        }
        /// <summary>
        /// 获取分组列表
        /// </summary>
        /// <returns></returns>
        public List<string> GetGroupList()
        {
            return OutlookDAL.Instance.GetGroupList();
        }
        /// <summary>
        /// 获取联系人和分组列表，如果groupName非空,则返回组内的联系人列表。组名必须是全名
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public List<Contact> GetContactAndGroupList(string groupName="")
        {
            List <Contact> list= OutlookDAL.Instance.GetContactAndGroupList();
            // An empty or null groupName returns the unfiltered list, contacts and groups alike.
            if (!string.IsNullOrEmpty(groupName))
            {
                // The match is case-insensitive on the full group name only, so a parent name does
                // not match its subgroups, and a contact with a null GroupName never matches.
                return list.FindAll(o => o.GroupName._ToUpper() == groupName._ToUpper());
            }
            else
            {
                return list;
            }
        }
        /// <summary>
        /// 获取没有分组联系人列表。也即默认分组“其他”下的联系人
        /// </summary>
        /// <returns></returns>
        public  List<Contact> GetContact()
        {
            return OutlookDAL.Instance.GetContact();

        }
        /// <summary>
        /// 获取联系人分组列表
        /// </summary>
        /// <returns></returns>
        public List<string> GetContactGroup()
        {
            return OutlookDAL.Instance.GetContactGroup();
        }

        /// <summary>
        /// (系统启动过程中)获取Outlook的系统状态.
        /// </summary>
        /// <returns></returns>
        public OutlookState GetOutlookState()
        {
            return OutlookDAL.Instance.GetOutlookState();
        }

        /// <summary>
        /// 将邮件设置成可读或不可读状态
        /// </summary>
        /// <param name="boxs"></param>
        /// <param name="sid"></param>
        /// <param name="emailReadState"></param>
        /// <returns></returns>
        public bool SetEmailReadState(string boxs, string sid, EmailReadState emailReadState)
        {
            return OutlookDAL.Instance.SetEmailReadState(boxs, sid, emailReadState);
        }

        /// <summary>
        /// 将Outlook的状态设置为“接受”邮件
        /// </summary>
        /// <returns></returns>
        public bool SetOutlookStateReceive()
        {
            return OutlookDAL.Instance.SetOutlookStateReceive();
        }






    }
}
