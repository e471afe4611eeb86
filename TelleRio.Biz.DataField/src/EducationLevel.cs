/*
 * An education-level entity plus one process-wide list of levels read from an XML file. The static
 * constructor calls LoadFromFile once, before the type is first used. A later call rebuilds the
 * list, and it replaces the whole list. GetEducationLevelList returns that shared list itself, and
 * GetEducationLevel picks one entry by integer id.
 */
using TelleRio.Infrastructure.DataType;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using TelleRio.Support.Functions;

namespace TelleRio.Biz.DataField
{
    /// <summary>
    /// 学历层次实体
    /// </summary>
    public sealed class EducationLevel
    {
        private int _id;
        private Language _name;
        private const string _file = "EducationLevel.xml";
        /// <summary>
        /// Shared by all callers; not null once the static constructor has run, and empty when the
        /// file is absent.
        /// </summary>
        private static List<EducationLevel> educationLevelList;

        /// <summary>
        /// 编码ID
        /// </summary>
        public int Id
        {
            get { return _id; }
            private set { _id = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public Language Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id"></param>
        public EducationLevel(int id)
        {
            this.Id = id;
            this.Name = new Language();
        }

        /// <summary>
        /// 默认名称
        /// </summary>
        public string DefaultName
        {
            get
            {
                return Name[LanguageFamily.Zh.Code];
            }
        }

        /// <summary>
        /// 获取学历层次列表
        /// </summary>
        /// <returns></returns>
        public static List<EducationLevel> GetEducationLevelList()
        {
            return educationLevelList;
        }
        /// <summary>
        /// 通过编码获取学历层次实例
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static EducationLevel GetEducationLevel(int id)
        {
            // Single throws InvalidOperationException when no level has the id, or when several
            // do.
            return educationLevelList.Single(item => item.Id == id);
        }

        static EducationLevel()
        {
            LoadFromFile();
        }
        public static void LoadFromFile()
        {
            // The file name is joined to the path that DllAppConfig.DllFilePath returns for the
            // calling assembly.
            string path = Path.Combine(DllAppConfig.DllFilePath(Assembly.GetCallingAssembly()), _file);
            // A new list is built and published whole, so a missing file empties it instead of
            // keeping old entries.
            List<EducationLevel> levels = new List<EducationLevel>();
            if (!File.Exists(path))
            {
                educationLevelList = levels;
                return;
            }
            using (XmlReader xmlReader = new XmlTextReader(path) { XmlResolver = null })
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(xmlReader);
                // The document element is the root; a leading XML declaration or comment is skipped.
                XmlNode root = xmlDocument.DocumentElement;
                EducationLevel educationLevel;
                foreach (XmlNode rootValue in root.ChildNodes)
                {
                    // The code attribute must parse as an int: "3" gives Id 3, "A1" throws
                    // FormatException, and a value beyond the int range throws OverflowException.
                    educationLevel = new EducationLevel(int.Parse(rootValue.Attributes["code"].Value.ToString()));
                    foreach (XmlNode child in rootValue.ChildNodes)
                    {
                        // Each grandchild's code attribute selects a language, and its text
                        // becomes the name in that language.
                        educationLevel.Name[child.Attributes["code"].Value.ToString()] = child.InnerText;
                    }
                    levels.Add(educationLevel);
                }
                educationLevelList = levels;
            }
        }
    }
}
