/*
 * Describes the material files of an external-application interaction and their link to marking
 * resources. ExternalInteractionAPPMarkResourceRefer ties a material's EAMId to a MarkResourceSID,
 * and FileOperationsInteraction.GetMarkingEMAInfos matches on that id to pick the materials that
 * are marked.
 */
using System.Collections.Generic;
using TelleRio.Support.Functions;

namespace TelleRio.Biz.Model.External.Application
{
    /// <summary>
    /// 外部交互的材料（文件）应用信息
    /// </summary>
    public class ExternalMaterialAPPInfo : ExternalInteropAPPInfoBase
    {
        /// <summary>
        /// 材料标识（与评分资源关联）
        /// </summary>
        public string EAMId { get; set; }

        /// <summary>
        /// 材料名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 材料文件名
        /// </summary>
        public string FileName { get; set; }

        public ExternalMaterialAPPInfo()
        {
        }

        /// <summary>
        /// 材料文件的扩展名（含点），无文件名时为空串
        /// </summary>
        public string GetFileExtension()
        {
            // Delegates entirely to FileExtension.GetExtensionFromString, passing FileName as it
            // stands.
            return FileExtension.GetExtensionFromString(this.FileName);
        }
    }

    /// <summary>
    /// 材料应用信息列表
    /// </summary>
    public class ExternalMaterialAPPInfoList : List<ExternalMaterialAPPInfo>
    {
        public ExternalMaterialAPPInfoList()
        {
        }

        /// <summary>
        /// Copies the given sequence, and FileOperationsInteraction uses this constructor to wrap
        /// its filtered query results.
        /// </summary>
        public ExternalMaterialAPPInfoList(IEnumerable<ExternalMaterialAPPInfo> emaInfos)
            : base(emaInfos)
        {
        }
    }

    /// <summary>
    /// 外部交互应用的材料与评分资源的对应
    /// </summary>
    public class ExternalInteractionAPPMarkResourceRefer
    {
        /// <summary>
        /// 材料标识（ExternalMaterialAPPInfo.EAMId）
        /// </summary>
        public string EAMId { get; set; }

        /// <summary>
        /// 评分资源标识
        /// </summary>
        public string MarkResourceSID { get; set; }
    }
}
