/*
 * Stores the extra data of a page flag entry, the interaction sequence, and converts it to and
 * from XML text through SerializerHelper. SaveToString serializes the whole object, and
 * LoadFromString reads such text back into an existing instance.
 */
using System;
using TelleRio.Support.Functions;

namespace TelleRio.Biz.Model.Paper.Flag
{
    /// <summary>
    /// 试卷标记项附加数据（保存在 PageFlagEntry.Parameters 中的 XML 文本）。
    /// </summary>
    public class PageFlagEntryParameters
    {
        /// <summary>
        /// 交互序号。
        /// </summary>
        public string InteractionSeq { get; set; } = String.Empty;

        public PageFlagEntryParameters()
        {
        }

        public PageFlagEntryParameters(string interactionSeq)
        {
            InteractionSeq = interactionSeq;
        }

        public string SaveToString()
        {
            // Produces the text that LoadFromString reads back.
            return SerializerHelper.SaveXmlFromObj(this);
        }

        /// <summary>
        /// 从附加数据文本载入；没有附加数据（PARAMETERS_EMPTY 或空串）时保持默认值。
        /// </summary>
        public void LoadFromString(string parameters)
        {
            // Null or empty text leaves InteractionSeq unchanged: the empty string on a fresh
            // instance, but possibly an earlier value on a reused one.
            if (!String.IsNullOrEmpty(parameters))
            {
                // Deserializes into a temporary object and copies only its InteractionSeq into
                // this instance.
                InteractionSeq = SerializerHelper.LoadObjFromXML<PageFlagEntryParameters>(parameters).InteractionSeq;
            }
        }
    }
}
