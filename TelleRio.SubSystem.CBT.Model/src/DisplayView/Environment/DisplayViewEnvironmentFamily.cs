/*
 * Describes a display view environment family by code, name, description and suffix. A
 * process-wide static registry keyed by code holds the families, with Default and Current held
 * separately.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.Model.DisplayView.Environment
{
    /// <summary>
    /// 展示视图环境系列：编码、名称、描述和后缀；登记的系列中有一个缺省系列和一个当前系列。
    /// </summary>
    public class DisplayViewEnvironmentFamily
    {
        /// <summary>
        /// Shared by the whole process and not synchronized.
        /// </summary>
        private static readonly DisplayViewEnvironmentFamilyCollection familys = new DisplayViewEnvironmentFamilyCollection();

        public DisplayViewEnvironmentFamily(string code, string name, string desc, string suffix)
        {
            this.Code = code;
            this.Name = name;
            this.Desc = desc;
            this.Suffix = suffix;
        }

        public string Code { get; protected set; }

        public string Name { get; protected set; }

        public string Desc { get; protected set; }

        public string Suffix { get; protected set; }

        /// <summary>
        /// 已登记的系列，以编码为键。
        /// </summary>
        public static DisplayViewEnvironmentFamilyCollection Familys
        {
            get { return familys; }
        }

        /// <summary>
        /// 缺省系列。
        /// </summary>
        public static DisplayViewEnvironmentFamily Default { get; set; }

        /// <summary>
        /// 当前系列。
        /// </summary>
        public static DisplayViewEnvironmentFamily Current { get; set; }

        /// <summary>
        /// 清除已登记的系列及缺省、当前系列。
        /// </summary>
        public static void CleanRegists()
        {
            // Clears Default and Current together with the registry, so neither keeps pointing at
            // a family that is no longer registered.
            familys.Clear();
            Default = null;
            Current = null;
        }
    }

    /// <summary>
    /// 展示视图环境系列集合，以编码为键；同一编码再次登记时替换原系列。
    /// </summary>
    public class DisplayViewEnvironmentFamilyCollection : Dictionary<string, DisplayViewEnvironmentFamily>
    {
        public void Regist(DisplayViewEnvironmentFamily family)
        {
            // Registering a family with an existing code replaces the old one. Default or Current
            // may still reference the replaced object.
            this[family.Code] = family;
        }

        public bool ContainsByCode(string code)
        {
            // Dictionary.ContainsKey throws on a null key, so a null code returns false here
            // instead.
            return code != null && ContainsKey(code);
        }
    }
}
