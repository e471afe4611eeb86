/*
 * An occupation entity plus one process-wide list of occupations read from an XML file. The static
 * constructor calls LoadFromFile once, before the type is first used. LoadFromFile can be called
 * again to rebuild the list, and it replaces the whole list. GetOccupationList returns that shared
 * list itself, and GetOccupation picks one entry by code.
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
    /// 职业类型实体
    /// </summary>
    public sealed class Occupation
    {
        private string _code;
        private Language _name;
        private const string _file = "Occupation.xml";
        /// <summary>
        /// Shared by all callers; not null once the static constructor has run, and empty when the
        /// file is absent.
        /// </summary>
        private static List<Occupation> occupations;

        /// <summary>
        /// 编码
        /// </summary>
        public string Code
        {
            get { return _code; }
            private set { _code = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public Language Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        public Occupation(string code)
        {
            this.Code = code;
            this.Name = new Language();
        }
        /// <summary>
        /// Sets the Chinese and English names; the two-argument overload below sets only the
        /// Chinese name.
        /// </summary>
        public Occupation(string code, string name, string nameEN)
        {
            this.Code = code;
            this.Name = new Language();
            this.Name[LanguageFamily.Zh.Code] = name;
            this.Name[LanguageFamily.En.Code] = nameEN;
        }
        public Occupation(string code, string name)
        {
            this.Code = code;
            this.Name = new Language();
            this.Name[LanguageFamily.Zh.Code] = name;
        }

        public string DefaultName
        {
            get
            {
                return Name[LanguageFamily.Zh.Code];
            }
        }

        /// <summary>
        /// 获取职业类型列表
        /// </summary>
        /// <returns></returns>
        public static List<Occupation> GetOccupationList()
        {
            return occupations;
        }
        /// <summary>
        /// 通过编码获取职业类型实例
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static Occupation GetOccupation(string code)
        {
            // Single throws InvalidOperationException when no occupation has the code, or when
            // more than one does, so duplicate codes in the file make that lookup fail.
            return occupations.Single(item => item.Code == code);
        }

        static Occupation()
        {
            LoadFromFile();
        }
        public static void LoadFromFile()
        {
            // The file name is joined to the path that DllAppConfig.DllFilePath returns for the
            // calling assembly.
            string path = Path.Combine(DllAppConfig.DllFilePath(Assembly.GetCallingAssembly()), _file);
            // A new list is filled and only then replaces the shared one, so a missing file leaves
            // an empty list rather than the previous contents.
            List<Occupation> loaded = new List<Occupation>();
            if (!File.Exists(path))
            {
                occupations = loaded;
                return;
            }
            // With XmlResolver set to null, the reader does not fetch external resources such as
            // external DTDs.
            using (XmlReader xmlReader = new XmlTextReader(path) { XmlResolver = null })
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(xmlReader);
                // The document element is the root; an XML declaration or comment before it is
                // skipped.
                XmlNode root = xmlDocument.DocumentElement;
                Occupation occupation;
                // Each child of the root needs a code attribute, which becomes Occupation.Code;
                // each of its children names a language in its own code attribute and holds the
                // name as text. A node without attributes, such as whitespace or a comment, throws
                // NullReferenceException.
                foreach (XmlNode rootValue in root)
                {
                    occupation = new Occupation(rootValue.Attributes["code"].Value.ToString());
                    foreach (XmlNode child in rootValue.ChildNodes)
                    {
                        occupation.Name[child.Attributes["code"].Value.ToString()] = child.InnerText;
                    }
                    loaded.Add(occupation);
                }
            }
            occupations = loaded;
        }
    }
}
