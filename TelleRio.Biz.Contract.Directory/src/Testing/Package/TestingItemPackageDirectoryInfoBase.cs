namespace TelleRio.Biz.Contract.Directory.Testing.Package
{
    /// <summary>
    /// 测评项包目录信息基类。
    /// <remarks>测评项是产品机生成的最基本单位文件，多个测评项输出到一个包文件（该包目录包含一个包描述）。</remarks>
    /// </summary>
    public abstract class TestingItemPackageDirectoryInfoBase
    {
        /// <summary>
        /// 获取测评项包目录实际的路径。
        /// </summary>
        /// <returns>返回测评项包目录实际的路径。</returns>
        public abstract string GetDirPath();
    }
}
