/*
 * Abstract base whose derived types supply a resource's name and family string.
 */
namespace TelleRio.Biz.Model.Resource
{
    /// <summary>
    /// 链接资源：显示视图中按名字引用的资源，族为其类别（如扩展名）
    /// </summary>
    public abstract class LinkResourceBase
    {
        public abstract string GetName();

        public abstract string GetFamily();
    }
}
