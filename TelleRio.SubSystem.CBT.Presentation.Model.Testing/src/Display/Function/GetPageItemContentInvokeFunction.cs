/*
 * Call descriptor named GetPageItemContent that passes a single item identifier as its only
 * parameter. The Item property turns a null value into DEFAULT_PARAM_VALUE_ITEM, and GetParams
 * packs Item into the parameter array.
 */
using System;

namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Function
{
    /// <summary>
    /// 获取页项内容调用功能。
    /// </summary>
    public class GetPageItemContentInvokeFunction : InvokeFunction
    {
        /// <summary>
        /// 调用功能名。
        /// </summary>
        public const string INVOKE_FUNCTION_NAME = "GetPageItemContent";

        /// <summary>
        /// 默认的参数值项。
        /// </summary>
        public const string DEFAULT_PARAM_VALUE_ITEM = "";

        /// <summary>
        /// 项。
        /// </summary>
        private String item = DEFAULT_PARAM_VALUE_ITEM;

        /// <summary>
        /// 判断指定的功能名与其是否匹配。
        /// </summary>
        /// <param name="functionName">指定的功能名。</param>
        /// <returns>是否匹配。</returns>
        public static bool MatchInvokeFunction(String functionName)
        {
            // The name must match exactly, case included; null returns false.
            return String.Equals(functionName, INVOKE_FUNCTION_NAME);
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public GetPageItemContentInvokeFunction()
            : base(INVOKE_FUNCTION_NAME)
        {
            
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="item">项。</param>
        public GetPageItemContentInvokeFunction(String item)
            : base(INVOKE_FUNCTION_NAME)
        {
            // Goes through the property setter, so a null item is stored as
            // DEFAULT_PARAM_VALUE_ITEM.
            Item = item;
        }

        /// <summary>
        /// 属性 - 项。
        /// </summary>
        public String Item 
        {
            // The backing field starts as DEFAULT_PARAM_VALUE_ITEM, so this returns that value
            // until Item is assigned.
            get
            {
                return item;
            }
            set
            {
                // The null check applies only to assignments through the property.
                if (value == null) item = DEFAULT_PARAM_VALUE_ITEM;
                else item = value;
            }
        }

        /// <summary>
        /// 获取参数。
        /// </summary>
        /// <returns>参数序列。</returns>
        public override object[] GetParams()
        {
            // Always one element; after the parameterless constructor that element is DEFAULT_PARAM_VALUE_ITEM.
            return new object[]
            {
                Item
            };
        }
    }
}
