/*
 * Holds a test syllabus whose settings are stored as XML in ContentXml, with Setting giving a
 * TestSyllabusSetting object parsed from it on first read and then cached. Edits made in place on
 * that object reach ContentXml only when ReloadSettingXml runs. Assigning Setting serializes at
 * once. The constructor fills SID and the reference members, so a new instance starts with none of
 * them null.
 */
using System;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Item
{
    /// <summary>
    ///   考试技能培训大纲。
    /// </summary>
    public class TestSyllabus : ICloneable
    {
        /// <summary>
        ///   序列ID。
        /// </summary>
        public string SID { get; set; }

        /// <summary>
        ///   名称。
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///   新版内容XML。
        /// </summary>
        public string ContentXml { get; set; }

        /// <summary>
        ///   是否为新版动态大纲。
        /// </summary>
        public bool IsNew { get; set; }

        /// <summary>
        ///   是否允许选取多个大纲项（新版动态大纲设置中的是否允许同一知识点或技能重复出现在生成的试题中）。
        /// </summary>
        public bool AllowMulti { get; set; }

        /// <summary>
        ///   修改时间。
        /// </summary>
        public DateTime ModifyDate { get; set; }

        /// <summary>
        ///   创建时间。
        /// </summary>
        public DateTime CreateDate { get; set; }

        public TestSyllabus()
        {
            // Each new instance gets its own GUID-based SID until the setter replaces it.
            SID = Identifier.Format(Guid.NewGuid());
            Lib = new LibInfo();
            Creator = new UserInfo();
            Modifier = new UserInfo();
            UsingHistory = new HashSet<TestSyllabusUsingHistory>();
        }

        private TestSyllabusSetting _setting;

        /// <summary>
        ///   对于新版动态大纲，返回反序列化的设置对象，在设置上可临时修改大纲设置，使用后可调用<see cref="TestSyllabus.ReloadSettingXml" />方法以保存临时修改的内容。
        /// </summary>
        /// <remarks>
        ///   不支持临时修改旧版默认大纲和固定大纲设置项内容。
        /// </remarks>
        public virtual TestSyllabusSetting Setting
        {
            get
            {
                // Parsing happens only while the cache is empty; a cached object is returned as is
                // until the setter replaces it.
                if (_setting == null)
                {
                    // With no XML the cache stays empty, so the next read tries to parse again.
                    if (ContentXml == null)
                        _setting = null;
                    else
                        _setting = TestSyllabusSetting.Deserialize(ContentXml);
                }
                return _setting;
            }
            set
            {
                _setting = value;
                // Keeps ContentXml in step with the new object; assigning null also sets
                // ContentXml to null.
                ReloadSettingXml();
            }
        }

        /// <summary>
        ///   重新保存大纲设置项至<see cref="TestSyllabus.ContentXml" />属性。
        /// </summary>
        public void ReloadSettingXml()
        {
            // Needed after editing the object returned by Setting in place, since such edits
            // change only the cached object.
            ContentXml = _setting == null ? null : _setting.Serialize();
        }


        /// <summary>
        ///   拷贝对象。使用影子拷贝，不拷贝引用。
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone copies fields shallowly, so the clone shares Lib, Creator, Modifier,
            // UsingHistory and any cached setting object with the original.
            return MemberwiseClone();
        }

        private LibInfo lib;
        private UserInfo creator;
        private UserInfo modifier;

        /// <summary>
        ///   题库信息。
        /// </summary>
        public LibInfo Lib
        {
            get { return lib; }
            set { lib = value; }
        }

        /// <summary>
        ///   创建者信息。
        /// </summary>
        public UserInfo Creator
        {
            get { return creator; }
            set { creator = value; }
        }

        /// <summary>
        ///   最后修改者信息。
        /// </summary>
        public UserInfo Modifier
        {
            get { return modifier; }
            set { modifier = value; }
        }

        private ICollection<TestSyllabusUsingHistory> usingHistory;

        /// <summary>
        ///   试卷使用历史。
        /// </summary>
        public virtual ICollection<TestSyllabusUsingHistory> UsingHistory
        {
            get { return usingHistory; }
            set { usingHistory = value; }
        }
    }
}
