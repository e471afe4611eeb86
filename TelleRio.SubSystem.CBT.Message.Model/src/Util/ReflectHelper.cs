/*
 * Reflection helpers that identify a type by full name and assembly name, and create instances
 * from those names with or without constructor arguments. The Type-based and generic overloads all
 * end in the two name-based Create methods. Those methods load the assembly and cast the result to
 * T.
 */
using System;
using System.Reflection;
using System.Globalization;

namespace TelleRio.SubSystem.CBT.Message.Model.Util
{
    public class ReflectHelper
    {
        public static string GetTypeFullName<T>()
        {
            return typeof (T).FullName;
        }

        public static string GetTypeAssemblyName<T>()
        {
            return typeof(T).Assembly.GetName().Name;
        }

        public static Type GetTypeByTypeFullName(string typeFullName)
        {
            return Type.GetType(typeFullName);
        }

        public static T Create<T>(string typeAssemblyName, string typeFullName)
        {
            Assembly asmbl = Assembly.Load(typeAssemblyName);
            // When no type matches the name, CreateInstance returns null, and the cast then gives
            // null for a reference-type T.
            object obj = asmbl.CreateInstance(typeFullName, false);
            return (T)obj;
        }

        public static T Create<T>(string typeAssemblyName, string typeFullName, params object[] args)
        {
            Assembly asmbl = Assembly.Load(typeAssemblyName);
            object obj = asmbl.CreateInstance(typeFullName, 
                false, BindingFlags.Default, null, args, CultureInfo.CurrentCulture, new object[] { });
            return (T)obj;
        }

        public static T Create<T>(Type type)
        {
            // Passing Assembly.FullName loads the exact assembly identity of the given type.
            return Create<T>(type.Assembly.FullName, type.FullName);
        }

        public static T Create<T>(Type type, params object[] args)
        {
            return Create<T>(type.Assembly.FullName, type.FullName, args);
        }

        /// <summary>
        /// A call with no arguments resolves here, because the other overloads require parameters,
        /// so T is built through its parameterless constructor.
        /// </summary>
        public static T Create<T>(params object[] args)
        {
            return Create<T>(typeof(T), args);
        }
    }
}
