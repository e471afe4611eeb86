using System.Collections.Generic;
using System.Xml;
using System.Linq;
using TelleRio.Support.Functions;

namespace TelleRio.Biz.Model.Tag
{
    /// <summary>
    /// 方面标记集合
    /// </summary>
    public class AspectTagSet
    {
        /// <summary>
        /// Never null after construction, because both constructors run the parameterless one,
        /// which replaces this null.
        /// </summary>
        private AspectTagDictionary tags = null;

        /// <summary>
        /// 初始化类<see cref="AspectTagSet"/>的新实例。
        /// </summary>
        public AspectTagSet()
        {
            this.tags = new AspectTagDictionary();
        }

        /// <summary>
        /// 初始化类<see cref="AspectTagSet"/>的新实例。
        /// </summary>
        public AspectTagSet(IEnumerable<AspectTag> collection)
            : this()
        {
            foreach (AspectTag tag in collection)
            {
                // Keyed by tag name, so two tags in the collection with the same name fail here if
                // the dictionary's Add rejects duplicate keys like a standard dictionary.
                tags.Add(tag.Name, tag);
            }

        }

        /// <summary>
        /// 清除标记
        /// </summary>
        public void ClearTags()
        {
            this.tags.Clear();
        }


        /// <summary>
        /// 获取或设置tag
        /// </summary>
        /// <param name="tag"></param>
        public void SetTag(AspectTag tag)
        {
            tags.SetTag(tag);
        }

        /// <summary>
        /// 获取tag
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public AspectTag GetTag(string tagName)
        {

            // The lookup behaviour for an unknown name is whatever the dictionary indexer does;
            // the generic overload below returns null for an unknown name or a type mismatch.
            return this.tags[tagName];
        }

        /// <summary>
        /// 获取tag
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tagName"></param>
        /// <returns>没有则返回null</returns>
        public T GetTag<T>(string tagName) where T : AspectTag
        {
            AspectTag tag;
            this.tags.TryGetValue(tagName, out tag);
            return tag as T;
        }

        /// <summary>
        /// 判断tag集合中是否有与给定tag相符的tag
        /// </summary>
        /// <param name="objTag"></param>
        /// <returns></returns>
        public bool Match(AspectTag objTag)
        {
            foreach (AspectTag tag in this.EnumTags())
            {
                // Returns on the first tag that matches, so the result does not depend on how many
                // tags match.
                if (AspectTag.Match(tag, objTag))
                    return true;
            }
            return false;
        }

        /// <summary>
        ///  获取标记组集合对象
        /// </summary>
        /// <returns></returns>
        public IAspectTagCollection GetTags()
        {
            return this.tags;
        }

        /// <summary>
        /// 获取标记集合中的标记列表
        /// </summary>
        /// <returns></returns>
        public IEnumerable<AspectTag> EnumTags()
        {
            return this.tags;
        }



        /// <summary>
        /// 枚举标记列表
        /// </summary>
        /// <returns></returns>
        public List<AspectTag> ToTagList()
        {
            return this.tags.ToList<AspectTag>();
        }


        #region ITextIO 成员

        /// <summary>
        /// 从字符串中加载标记列表
        /// </summary>
        /// <param name="s"></param>
        public void LoadFromString(string s)
        {
            // A null or empty string leaves the existing tags untouched instead of clearing them.
            if (string.IsNullOrEmpty(s))
                return;
            List<AspectTag> tagList = new List<AspectTag>();

            XmlDocument xdoc = new XmlDocument();
            // Clearing the resolver stops LoadXml from fetching external DTDs or entities named in
            // the text.
            xdoc.XmlResolver = null;
            xdoc.LoadXml(s);

            //扫描tags节点
            XmlNode xn = xdoc.SelectSingleNode("tags");

            //扫描tag
            foreach (XmlNode n in xn.SelectNodes("tag"))
            {
                // Each tag is built by reflection from the type and assembly names stored in the
                // XML, with name and value passed as constructor arguments, so a saved tag class
                // must keep a matching constructor and keep its names.
                AspectTag objTag = InstanceHelper.Create<AspectTag>(n.Attributes["typeAssemblyName"].Value, n.Attributes["typeFullName"].Value,
                    new object[] { n.Attributes["name"].Value, n.Attributes["value"].Value });

                tagList.Add(objTag);
            }
            // Tags are cleared only after every node has parsed, so a missing attribute or a
            // failed creation throws before the current set is lost.
            ClearTags();
            foreach (AspectTag objTag in tagList)
            {
                // SetTag is used rather than Add, so a repeated name in the XML replaces the
                // earlier tag instead of failing.
                SetTag(objTag);
            }
        }



        /// <summary>
        /// 将标记列表保存到文本
        /// </summary>
        /// <returns></returns>
        public string SaveToString()
        {
            XmlDocument xdoc = new XmlDocument();

            XmlNode xnRoot = xdoc.CreateElement("tags");
            xdoc.AppendChild(xnRoot);

            //扫描tag
            XmlNode xn;
            foreach (AspectTag tag in EnumTags())
            {
                xn = xdoc.CreateElement("tag");
                xn.Attributes.Append(xdoc.CreateAttribute("name")).Value = tag.Name;
                xn.Attributes.Append(xdoc.CreateAttribute("value")).Value = tag.Value;
                // Type and assembly names are written so LoadFromString can recreate the same
                // subclass; both sides must use the same four attribute names.
                xn.Attributes.Append(xdoc.CreateAttribute("typeFullName")).Value = tag.GetTypeFullName();
                xn.Attributes.Append(xdoc.CreateAttribute("typeAssemblyName")).Value = tag.GetTypeAssemblyName();
                xnRoot.AppendChild(xn);
            }

            return xdoc.OuterXml;
        }
        #endregion
    }
}
