using System.Collections.Generic;

using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Review.Model
{
    /// <summary>
    /// 树型目录结构的基类
    /// </summary>    
    public class RVObjectFolder<T>
    {
        /// <summary>
        /// 目录基本信息
        /// </summary>                
        public BasicInfo Info;

        /// <summary>
        /// 父目录, 如果为空, 则是根目录
        /// </summary>        
        public RVObjectFolder<T> ParentFolder;
        /// <summary>
        /// 子目录列表
        /// </summary>        
        public RVObjectFolderList<T> ChildFolders = new RVObjectFolderList<T>();
        /// <summary>
        /// 当前层包含的的对象列表
        /// </summary>
        public List<T> ChildObjects = new List<T>();

        /// <summary>
        /// 构造      
        /// </summary>        
        /// <param name="info">目录基本信息</param>
        /// <param name="parentFolder">父目录, 如果为空, 则是根目录</param>
        public RVObjectFolder(BasicInfo info, RVObjectFolder<T> parentFolder = null) {
            // The constructor does not add this folder to parentFolder.ChildFolders. Callers must
            // link both directions themselves, or the parent will not list this child.
            Info = info;
            ParentFolder = parentFolder;
        }

        /// <summary>
        /// 取得目录ID
        /// </summary>
        /// <returns>目录ID</returns>
        public string GetSID() {
            // Info is a public field that can be null, and then every accessor here throws
            // NullReferenceException.
            return Info.ID;
        }

        /// <summary>
        /// 取得目录名称
        /// </summary>
        /// <returns>目录名称</returns>
        public string GetName()
        {
            return Info.Name;
        }

        /// <summary>
        /// 取得代码
        /// </summary>
        /// <returns>代码</returns>
        public string GetCode()
        {
            return Info.Code;
        }

        /// <summary>
        /// 取得父目录
        /// </summary>
        /// <returns>父目录</returns>
        public RVObjectFolder<T> GetParentFolder()        {
            return this.ParentFolder;
        }

        /// <summary>
        /// 取得子目录列表
        /// </summary>
        /// <returns>子目录列表</returns>
        public RVObjectFolderList<T> GetChildFolders() {
            // Returns the live list, not a copy, so changes made through it change this folder.
            return this.ChildFolders;
        }

        /// <summary>
        /// 取得当前层的对象列表
        /// </summary>        
        /// <returns>对象列表</returns>
        public List<T> GetChildObjects() {
            // Returns the live list, holding only this level's objects; objects in child folders
            // are not included.
            return this.ChildObjects;
        }

    }

    /// <summary>
    /// 树型目录列表
    /// </summary>    
    public class RVObjectFolderList<T> : List<RVObjectFolder<T>> {

        /// <summary>
        /// 构造
        /// </summary>
        public RVObjectFolderList() : base() { }
        
    }

}
