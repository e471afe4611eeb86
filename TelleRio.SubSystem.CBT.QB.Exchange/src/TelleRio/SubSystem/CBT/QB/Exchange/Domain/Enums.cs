/*
 * Defines the enumerations for the question bank exchange domain: operation log outcomes, library
 * and user states, role types, video placement, setting categories, attribute scope and definition
 * types, and dimension application scope. Many members carry Description attributes from
 * System.ComponentModel holding display labels.
 */
using System.ComponentModel;

namespace TelleRio.SubSystem.CBT.QB.Exchange.Domain
{
    public enum OperationLogState
    {
        /// <summary>
        /// With no explicit values, Success is 0 and Fail is 1, so a default value reads as
        /// Success.
        /// </summary>
        Success,Fail
    }

    /// <summary>
    /// 子库状态
    /// </summary>
    public enum LibStatus
    {
        [Description("正常")]
        Normal
    }
    /// <summary>
    /// 角色类型
    /// </summary>
    public enum RoleType
    {
        /// <summary>
        /// The hundreds digit groups system, domain and library roles, and each group's custom role
        /// ends in 0.
        /// </summary>
        [Description("系统管理员")]
        SystemAdmin = 101, [Description("自定义系统角色")]
        SystemCustom = 100, [Description("域管理员")]
        DomaninAdmin = 201, [Description("自定义域角色")]
        DomaninCustom = 200, [Description("子库管理员")]
        LibAdmin = 301, [Description("子库命题人员")]
        LibMakeQuestions = 302, [Description("子库组卷人员")]
        LibCompositePapers = 303, [Description("自定义子库角色")]
        LibCustom = 300
    }

    /// <summary>
    /// 用户状态
    /// </summary>
    public enum UserStatus
    {
        [Description("正常")]
        Normal,[Description("锁定")]
        Lock
    }
    //试卷播放器视频播放位置
    public enum PaperPlayVideoPosition
    {
        /// <summary>
        /// Left is 0 and so is the default placement.
        /// </summary>
        Left,Right,Popup
    }

    /// <summary>
    /// 题库设置类别
    /// </summary>
    public enum QBSettingCategory
    {
        PaperDirSetting
    }

    /// <summary>
    /// 属性可应用对象类型
    /// </summary>
    public enum AttriApplyScope
    {
        [Description("试题")]
        Item,[Description("试卷")]
        Paper
    }
    
    /// <summary>
    /// 属性定义类型
    /// </summary>
    public enum AttriDefTypes
    {
        /// <summary>
        /// Declaration order fixes the values, SingleChar 0 through File 6, so reordering members
        /// changes their numbers.
        /// </summary>
        [Description("字符")]
        SingleChar,
        [Description("字符列表")]
        ListOfChar,
        [Description("树形")]
        TreeOfChar,
        [Description("数值")]
        SingleNum,
        [Description("数值列表")]
        ListOfNum,
        [Description("日期时间")]
        DateTime,
        [Description("文件")]
        File
    }

    /// <summary>
    /// 维度应用范围
    /// </summary>
    public enum ASRApplyType
    {
        [Description("试题")]
        Item,
        [Description("子题")]
        SubItem,
        [Description("交互")]
        Interaction
    }
}
