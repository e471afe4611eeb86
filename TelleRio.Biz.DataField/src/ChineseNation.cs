/*
 * Ethnic group entry with a code and a multilingual name, plus a static list of all entries that
 * the static constructor reads from ChineseNation.xml on first use of the type. GetNationList and
 * GetNation read that list, and calling LoadFromFile again rereads the file and replaces the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Functions;
using System.Xml;
using System.IO;
using System.Reflection;

namespace TelleRio.Biz.DataField
{
    public sealed class ChineseNation
    {
        #region 民族

        /// <summary>
        /// 代码
        /// </summary>
        public string Code { get; private set; }

        /// <summary>
        /// 名称
        /// </summary>
        public Language Name
        {
            get;
            private set;
        }

        #region 构造函数

        public ChineseNation(string code)
        {
            Code = code;
            Name = new Language();
        }

        public ChineseNation(string code, string name, string nameEN)
        {
            Code = code;
            Name = new Language();
            Name[LanguageFamily.Zh.Code] = name;
            Name[LanguageFamily.En.Code] = nameEN;
        }

        public ChineseNation(string code, string name)
        {
            Code = code;
            Name = new Language();
            Name[LanguageFamily.Zh.Code] = name;
        }

        #endregion

        public string DefaultName
        {
            get
            {
                return Name[LanguageFamily.Zh.Code];
            }
        }

        #region 使用方法

        /// <summary>
        /// 获得 民族 清单
        /// </summary>
        /// <returns></returns>
        public static List<ChineseNation> GetNationList()
        {
            // Returns the shared list itself, so changes made by one caller are seen by every
            // later caller and by GetNation.
            return chineseNations;
        }

        /// <summary>
        /// 获得 民族 
        /// </summary>
        /// <param name="code">代码</param>
        /// <returns></returns>
        public static ChineseNation GetNation(string code)
        {
            // Single throws InvalidOperationException when no entry or several entries have the
            // code, which includes every lookup after a missing file.
            return chineseNations.Single(item => item.Code == code);
        }

        #endregion

        #endregion

        #region 静态变量

        #region 配置文件内容

        private const string _file = "ChineseNation.xml";
        private static List<ChineseNation> chineseNations;

        static ChineseNation()
        {
            LoadFromFile();
        }

        public static void LoadFromFile()
        {
            // The folder comes from DllAppConfig.DllFilePath for the calling assembly, and the
            // file name is joined to it.
            string file = DllAppConfig.DllFilePath(Assembly.GetCallingAssembly());
            file = Path.Combine(file, _file);
            // A new list is filled and only then replaces the shared one, so a missing file leaves
            // an empty list, never null.
            List<ChineseNation> loaded = new List<ChineseNation>();
            if (File.Exists(file))
            {
                using (XmlTextReader xReader = new XmlTextReader(file))
                {
                    // Null resolvers on both the reader and the document keep them from fetching
                    // external DTDs or entities that the file refers to.
                    xReader.XmlResolver = null;
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.XmlResolver = null;
                    xDoc.Load(xReader);

                    // The document element is the root; an XML declaration or comment before it is
                    // skipped.
                    XmlNode nations = xDoc.DocumentElement;

                    ChineseNation chineseNation;
                    foreach (XmlNode chineseNode in nations)
                    {   

                        chineseNation = new ChineseNation(chineseNode.Attributes["code"].Value.ToString());
                        foreach (XmlNode langNode in chineseNode.ChildNodes)
                        {
                            
                            // Each language child needs a code attribute, or Attributes["code"] is
                            // null and loading throws. A repeated language code overwrites the
                            // earlier name.
                            chineseNation.Name[langNode.Attributes["code"].Value.ToString()]=langNode.InnerText;
                        }
                        loaded.Add(chineseNation);

                    }
                }
            }
            chineseNations = loaded;
        }

        #endregion

        #endregion
    }

}
