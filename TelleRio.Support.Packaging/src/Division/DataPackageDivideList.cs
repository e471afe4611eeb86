/*
 * Holds a package name and an ordered list of entries, and converts the list to and from XML text.
 * Serialization goes through SEDataPackageDivideList entity objects and PackagingSerializer. File
 * saving and loading wrap that text with FileHelper, so Serialize and Deserialize must stay
 * inverse for a saved list to load back.
 */
using System.Collections.Generic;

using TelleRio.Support.Packaging.Serialization;
using TelleRio.Support.Packaging.Serialization.Entity;

using TelleRio.Support.Functions;

namespace TelleRio.Support.Packaging.Division
{
    /// <summary>
    /// 数据包分割表
    /// </summary>
    public class DataPackageDivideList
    {
        #region 序列化

        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="list">分割表</param>
        /// <returns>文本</returns>
        public static string Serialize(DataPackageDivideList list)
        {
            // The list is first mapped to its XML entity form, since only the entity type is
            // handed to the serializer.
            SEDataPackageDivideList seList = SEDataPackageDivideList.ToEntity(list);

            return PackagingSerializer.SerializeXml<SEDataPackageDivideList>(seList);
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="text">文本</param>
        /// <returns>分割表</returns>
        public static DataPackageDivideList Deserialize(string text)
        {
            SEDataPackageDivideList seList = PackagingSerializer.DeserializeXml<SEDataPackageDivideList>(text);

            // Maps the parsed entity back to the working type, the reverse of Serialize.
            return SEDataPackageDivideList.FromEntity(seList);
        }

        /// <summary>
        /// 保存到文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="list">分割表</param>
        public static void SaveToFile(string filePath, DataPackageDivideList list)
        {
            string text = Serialize(list);

            FileHelper.WriteText(filePath, text);
        }

        /// <summary>
        /// 从文件加载
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        public static DataPackageDivideList LoadFromFile(string filePath)
        {
            string text = FileHelper.ReadText(filePath);

            return Deserialize(text);
        }

        #endregion

        #region 
        public string PackageName { get; set; }

        public List<DataPackageDivideListEntry> ListEntries { get; set; }

        public DataPackageDivideList(string packageName)
        {
            this.PackageName = packageName;
            // A new list starts empty, never null, so counting and enumeration work before any
            // entry is added.
            this.ListEntries = new List<DataPackageDivideListEntry>();
        }
        #endregion

        #region 
        public int GetListEntryCount()
        {
            return this.ListEntries.Count;
        }

        public IEnumerable<DataPackageDivideListEntry> EnumListEntries()
        {
            // Returns the same list object, not a copy, so later changes to ListEntries show
            // through.
            return this.ListEntries;
        }
        #endregion
    }
}
