/*
 * Abstract base type for fax numbers; it declares no members.
 */
namespace TelleRio.Biz.DataField.Communication
{
    public abstract class BaseFaxNumber
    {
    }
}
