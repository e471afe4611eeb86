using TelleRio.Biz.Model.External.Application;

namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.External
{
    /// <summary>
    /// 表示测试实施交互外部应用的接口。
    /// </summary>
    public interface ITRExternalAPPInteropHandler
    {
        /// <summary>
        /// 获取外部交互应用执行上下文。
        /// </summary>
        /// <param name="trEAIContext">测试实施交互外部应用上下文。</param>
        /// <returns>外部交互应用执行上下文。</returns>
        TREIAExecuteContext GetEIAExecuteContext(TRExternalAPPInteropContext trEAIContext);

        /// <summary>
        /// 执行外部交互应用。
        /// </summary>
        /// <param name="eiaInfo">外部交互应用信息。</param>
        /// <param name="context">外部交互应用执行上下文。</param>
        void ExecuteEIA(ExternalInteractionAPPInfo eiaInfo, TREIAExecuteContext context);

        /// <summary>
        /// 获取外部材料应用执行上下文。
        /// </summary>
        /// <param name="trEAIContext">测试实施交互外部应用上下文。</param>
        /// <returns>外部材料应用执行上下文。</returns>
        TREMAExecuteContext GetEMAExecuteContext(TRExternalAPPInteropContext trEAIContext);

        /// <summary>
        /// 执行外部材料应用。
        /// </summary>
        /// <param name="emaInfo">外部材料应用信息。</param>
        /// <param name="context">外部材料应用执行上下文。</param>
        void ExecuteEMA(ExternalMaterialAPPInfo emaInfo, TREMAExecuteContext context);
    }
}
