/*
 * Keyed containers. Registry keeps objects by string key and enumerates them in first-registration
 * order through a parallel key list. CollectionDictionary gathers several values under one key.
 * Family records a type by its full name and assembly name.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Infrastructure.DataType
{
    /// <summary>
    /// 按键登记对象的注册表（按登记顺序枚举）
    /// </summary>
    [Serializable]
    public class Registry<T>
    {
        private readonly Dictionary<string, T> regists = new Dictionary<string, T>();
        /// <summary>
        /// Records keys in the order they were first registered; EnumRegistObjs walks this list,
        /// since Dictionary enumeration order is not guaranteed.
        /// </summary>
        private readonly List<string> keys = new List<string>();

        /// <summary>
        /// 登记对象；键已存在时替换原对象
        /// </summary>
        public void Regist(string key, T obj)
        {
            // Only a new key is appended, so replacing an object keeps its original position:
            // registering a, b, then a again enumerates as a, b.
            if (!regists.ContainsKey(key))
            {
                keys.Add(key);
            }
            regists[key] = obj;
        }

        public bool Exists(string key)
        {
            return key != null && regists.ContainsKey(key);
        }

        /// <summary>
        /// 取登记的对象，未登记时为默认值
        /// </summary>
        public T GetRegistObj(string key)
        {
            T obj;
            // A null key yields default(T) instead of throwing; for reference types that is null,
            // the same as a registered null object.
            return key != null && regists.TryGetValue(key, out obj) ? obj : default(T);
        }

        public List<T> GetRegistObjs()
        {
            // Copies into a new list, so callers may change the result without affecting the
            // registry.
            return new List<T>(EnumRegistObjs());
        }

        public IEnumerable<T> EnumRegistObjs()
        {
            foreach (string key in keys)
            {
                // Lazy: the key list is read while iterating, so registering a new key
                // mid-enumeration makes the List enumerator throw InvalidOperationException.
                yield return regists[key];
            }
        }
    }

    /// <summary>
    /// 一键多值的字典（键按加入顺序）
    /// </summary>
    [Serializable]
    public class CollectionDictionary<TKey, TValue> : Dictionary<TKey, List<TValue>>
    {
        public void Add(TKey key, TValue value)
        {
            List<TValue> values;
            if (!TryGetValue(key, out values))
            {
                values = new List<TValue>();
                base.Add(key, values);
            }
            values.Add(value);
        }

        public List<TValue> GetValue(TKey key)
        {
            List<TValue> values;
            // A missing key returns a fresh empty list that is not stored, so adding to it does
            // not change the dictionary.
            return TryGetValue(key, out values) ? values : new List<TValue>();
        }
    }

    /// <summary>
    /// 类型家族：以类型全名与程序集名描述一个可创建的类型
    /// </summary>
    [Serializable]
    public class Family
    {
        public Family(string typeFullName, string typeAssemblyName)
        {
            this.TypeFullName = typeFullName;
            this.TypeAssemblyName = typeAssemblyName;
        }

        public string TypeFullName { get; protected set; }

        public string TypeAssemblyName { get; protected set; }
    }
}
