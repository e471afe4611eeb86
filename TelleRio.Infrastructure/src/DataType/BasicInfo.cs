/*
 * A plain holder for an ID, name and code, plus a list type for these holders. The shorter
 * constructors leave the missing fields null.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Infrastructure.DataType
{
    /// <summary>
    /// 基本信息（标识、名称、代码）
    /// </summary>
    [Serializable]
    public class BasicInfo
    {
        public BasicInfo() { }

        public BasicInfo(string id) : this(id, null, null) { }

        public BasicInfo(string id, string name) : this(id, name, null) { }

        public BasicInfo(string id, string name, string code)
        {
            this.ID = id;
            this.Name = name;
            this.Code = code;
        }

        public string ID { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }
    }

    /// <summary>
    /// 基本信息列表
    /// </summary>
    [Serializable]
    public class BasicInfoList : List<BasicInfo>
    {
        /// <summary>
        /// 新的空列表
        /// </summary>
        public static BasicInfoList Empty
        {
            // Each read of Empty returns a new list, so callers can change it without affecting
            // other callers.
            get { return new BasicInfoList(); }
        }

        public void AddBasicInfo(BasicInfo basicInfo)
        {
            this.Add(basicInfo);
        }
    }
}
