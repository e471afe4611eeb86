namespace TelleRio.Support.Functions
{
    /// <summary>
    /// 计数器
    /// </summary>
    public interface ICounter
    {
        /// <summary>
        /// 增加
        /// </summary>
        void Increase();

        /// <summary>
        /// 减少
        /// </summary>
        void Decrease();

        /// <summary>
        /// 重置
        /// </summary>
        void Reset();

        /// <summary>
        /// 是否被重置
        /// </summary>
        /// <returns></returns>
        bool IsResetValue();

        /// <summary>
        /// 获取当前计算结果
        /// </summary>
        /// <returns></returns>
        object GetValue();
    }

    /// <summary>
    /// 设置进程属性
    /// </summary>
    public delegate void SetProcessProperty(System.Diagnostics.Process process);
}
