/*
 * Returns a generic type's full name and its assembly's simple name, which can be passed to
 * InstanceHelper.Create.
 */
namespace TelleRio.Support.Functions
{
    public class ReflectHelper
    {
        public static string GetTypeFullName<T>()
        {
            return typeof(T).FullName;
        }

        public static string GetTypeAssemblyName<T>()
        {
            var type = typeof(T);
            return type.Assembly.GetName().Name;
        }
    }
}
