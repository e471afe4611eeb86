/*
 * Stores an interaction family code and an optional custom application family code, and resolves
 * from them which ExternalAPPFamily to use. A non-empty custom code wins outright; otherwise the
 * registry entry for the interaction code supplies candidate application codes, which are tried in
 * order until one is registered and in the Using state. GetExternalInteractionFamily looks up the
 * interaction family itself by the same interaction code.
 */
using System;

using TelleRio.Support.Functions;
using TelleRio.Biz.DataField;

using TelleRio.Biz.Model.External.Interaction;

namespace TelleRio.Biz.Model.External.Application
{
    /// <summary>
    /// 外部交互应用操作信息基类。
    /// <remarks>不支持序列化</remarks>
    /// </summary>
    public abstract class ExternalInteropAPPInfoBase
    {
        #region 私有属性

        /// <summary>
        /// 外部交互族代码（使用 ExternalInteractionFamily 中指定的常量）
        /// </summary>
        private string eifCode;

        /// <summary>
        /// 外部交互应用族代码（使用 ExternalAPPFamily 中指定的常量 或 未被有效规划的值）
        /// </summary>
        private string eafCodeCustom;

        #endregion

        #region 公共访问属性
        /// <summary>
        /// 外部交互族代码（使用 ExternalInteractionFamily 中指定的常量）
        /// </summary>
        public string EIFCode
        {
            get { return eifCode; }
            set { this.eifCode = value; }
        }

        /// <summary>
        /// 外部交互应用族代码（使用 ExternalAPPFamily 中指定的常量 或 未被有效规划的值）<br />
        /// PS：在没有给定该值的情况下，将根据工具的具体的优先级获取可用值，并且动态变更
        /// </summary>
        public string EAFCodeCustom
        {
            get { return eafCodeCustom; }
            set { this.eafCodeCustom = value; }
        }

        #endregion

        #region 构造函数

        public ExternalInteropAPPInfoBase()
        {
        }

        public ExternalInteropAPPInfoBase(string eifCode)
            : this()
        {
            this.EIFCode = eifCode;
        }
        #endregion

        #region 操作方法
        /// <summary>
        /// 返回是否指定了自定义的外部应用族的代码。
        /// </summary>
        /// <returns>
        /// 如果指定了自定义的外部应用族的代码，返回 true； 
        /// 否则，返回 false。
        /// </returns>
        public bool IsAPPCustomUsage()
        {
            // Null and empty both count as having no custom code, so either one makes
            // GetFinalExternalAPPFamily fall back to the registry search.
            return !String.IsNullOrEmpty(this.EAFCodeCustom);
        }
        /// <summary>
        /// 获得最终使用的外部应用族。
        /// </summary>
        /// <returns>最终使用的外部应用族</returns>
        public ExternalAPPFamily GetFinalExternalAPPFamily()
        {
            ExternalAPPFamily result = null;
            if (IsAPPCustomUsage())
            {
                // The custom code is used as given: its family is returned whatever its
                // UsingState, or null if the code is not registered.
                result = ExternalAPPFamily._Registry.GetFamilyByCode(EAFCodeCustom);
            }
            else
            {
                ExternalInteractionAPPFamilyRegistry.Entry entry =
                    ExternalInteractionAPPFamilyRegistry.GetInstance()
                    .GetEntryByEIFCode(this.EIFCode);
                // With no registry entry for EIFCode the result stays null.
                if (entry != null)
                {
                    ExternalAPPFamily eafTemp;
                    // Candidates are tried in the entry's order and the first registered one in
                    // the Using state is taken; for codes A, B, C where A is unregistered and B is
                    // not in use, the result is C. If none qualifies, the result stays null.
                    foreach (String eafCode in entry.ExternalAPPFamilyCodes)
                    {
                        eafTemp = ExternalAPPFamily._Registry.GetFamilyByCode(eafCode);
                        if (eafTemp != null
                            && eafTemp.UsingState == UsingState.UsingStateValue.Using)
                        {
                            result = eafTemp;
                            break;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 获得外部交互族对象。
        /// </summary>
        /// <returns>外部交互族对象</returns>
        public ExternalInteractionFamily GetExternalInteractionFamily()
        {
            // What the registry indexer returns for an unknown or null EIFCode is decided by that
            // registry, not by this method.
            return ExternalInteractionFamily._Registry[this.EIFCode];
        }
        #endregion
    }
}
