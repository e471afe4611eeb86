/*
 * Abstract base for handlers that run external interaction and material applications. For each
 * kind, a subclass first derives an execute context from the test run's interop context, then runs
 * the application with its info and that context. Nothing is shared here; every member is
 * abstract.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.External
{
    using TelleRio.Biz.Model.External.Application;

    public abstract class TRExternalAPPInteropHandlerBase: ITRExternalAPPInteropHandler
    {
        /*===================================*/
        /* EIA invoke notify transform       */
        /*===================================*/

        public abstract TREIAExecuteContext GetEIAExecuteContext(TRExternalAPPInteropContext trEAIContext);

        public abstract void ExecuteEIA(ExternalInteractionAPPInfo eiaInfo, TREIAExecuteContext context);

        /*===================================*/
        /* EMA invoke notify transform       */
        /*===================================*/

        public abstract TREMAExecuteContext GetEMAExecuteContext(TRExternalAPPInteropContext trEAIContext);

        public abstract void ExecuteEMA(ExternalMaterialAPPInfo emaInfo, TREMAExecuteContext context);
    }
}
