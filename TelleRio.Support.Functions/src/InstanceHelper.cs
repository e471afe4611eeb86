/*
 * Creates objects from an assembly name and a full type name through reflection and casts them to
 * T. The Type-based and T-only overloads reduce to these two and pass the type's assembly full
 * name. Assembly.Load throws when the assembly cannot be resolved. A result that is not a T throws
 * InvalidCastException.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;

namespace TelleRio.Support.Functions
{
    public static class InstanceHelper
    {
        public static T Create<T>(string typeAssemblyName, string typeFullName)
        {
            var assembly = Assembly.Load(typeAssemblyName);
            // ignoreCase is false, so typeFullName must match the type's case exactly; an unknown
            // name gives null, which casts to null for reference types.
            var obj = assembly.CreateInstance(typeFullName, false);
            return (T)obj;
        }

        public static T Create<T>(string typeAssemblyName, string typeFullName, params object[] args)
        {
            var assembly = Assembly.Load(typeAssemblyName);

            var obj = assembly.CreateInstance(typeFullName, // string的名称，其中包含命名空间，但不包含程序集。 
                false, // 不区分大小写。 
                BindingFlags.Default, // 使用Public 和 Instance 成员类型再加上CreateInstance。 
                null, // 未使用空绑定程序。 
                args, // 与构造函数定义匹配的参数列表 
                CultureInfo.CurrentCulture, // 使用当前线程的CultureInfo。 
                new object[] { });
            return (T)obj;
        }

        public static T Create<T>(Type type)
        {
            return Create<T>(type.Assembly.FullName, type.FullName);
        }

        public static T Create<T>(Type type, params object[] args)
        {
            return Create<T>(type.Assembly.FullName, type.FullName, args);
        }

        public static T Create<T>(params object[] args)
        {
            // Uses T's own assembly and full name; without args this asks for a constructor that
            // takes no parameters.
            return Create<T>(typeof(T), args);
        }
    }
}
