// Stand-in for TALVEVEX.Web.Infrastructure.EnumTools.EnumTool: reads the [Description] text of an
// enum value, which 001's statistics rules show as formula and apply-range names.
using System;
using System.ComponentModel;

namespace TALVEVEX.Web.Infrastructure.EnumTools
{
    public static class EnumTool
    {
        /// <summary>
        /// The value's [Description] text, or the value's name when it has none.
        /// </summary>
        public static string GetDescription(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attrs = field == null ? null : (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attrs != null && attrs.Length > 0 ? attrs[0].Description : value.ToString();
        }
    }
}
