/*
 * Requires every attribute to report an SID and a name.
 */
namespace TelleRio.SubSystem.CBT.Model.Attribute
{
    /// <summary>
    /// 属性基类
    /// </summary>
    public abstract class AttributeBase
    {
        public abstract string GetSID();

        public abstract string GetName();
    }
}
