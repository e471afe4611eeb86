/*
 * Models a resource used while running a test, with SID, name, an integer type code, raw content
 * bytes and a link to the owning test. This class keeps the type as a bare int and maps it to
 * nothing.
 */
namespace TALVEVEX.WELSAVIO.CBT.Model.Testing
{
    /// <summary>
    /// 机试运行资源模型
    /// </summary>
    public class NCRECBTTestingRunResource
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRECBTTestingRunResource()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRECBTTestingRunResource(string sid, string name, int type, byte[] dataContent)
        {
            // This constructor does not set Testing, so GetTestingSID returns null until Testing
            // is assigned.
            SID = sid;
            Name = name;
            Type = type;
            // The content array is kept by reference, not copied.
            DataContent = dataContent;
        }
        #endregion

        #region 属性访问
        public string SID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Set/Get-资源类型
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// Set/Get-资源内容
        /// </summary>
        public byte[] DataContent { get; set; }

        /// <summary>
        /// Set/Get-所属机试
        /// </summary>
        public NCRECBTTesting Testing { get; set; }
        #endregion

        #region 提供方法
        public string GetSID()
        {
            return SID;
        }

        public string GetName()
        {
            return Name;
        }

        /// <summary>
        /// 取得所属机试之SID，没有机试时返回null
        /// </summary>
        public string GetTestingSID()
        {
            return Testing == null ? null : Testing.SID;
        }
        #endregion
    }
}
