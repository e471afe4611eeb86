/*
 * Adds a read-only Name to AttriApplyScopeWrapper, taken from the description that EnumTool finds
 * for EnumValue.
 */
using TALVEVEX.Web.Infrastructure.EnumTools;

namespace TelleRio.SubSystem.CBT.QB.Exchange.Domain
{
    public partial class AttriApplyScopeWrapper
    {
        /// <summary>
        /// 名称：枚举值的描述文字
        /// </summary>
        public string Name
        {
            get { return EnumTool.GetDescription(EnumValue); }
        }
    }
}
