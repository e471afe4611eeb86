/*
 * JSON message naming an external material application and its file, together with the page, item
 * and interaction it came from. GetEMAFileNameWithFormat turns forward slashes in the file name
 * into backslashes, so "res/a/b.exe" becomes "res\a\b.exe", and it returns null when the name is
 * null.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify
{
    using System;

    using Newtonsoft.Json;

    using TelleRio.Biz.Model.Item.Element;
    using TelleRio.Biz.Model.Paper.Response;

    [JsonObject(MemberSerialization.OptIn)]
    public class PageEMAInvokeNotify: InvokeNotify
    {
        public const string INVOKE_NOTIFY_FAMILY = "PageEMAInvokeNotify";

        /*
         * Source of the page triggerring this event
         */
        [JsonProperty]
        public string Page = FIELD_STRING_EMPTY;

        [JsonProperty]
        public string Item = FIELD_STRING_EMPTY;

        [JsonProperty]
        public string Interaction = FIELD_STRING_EMPTY;


        [JsonProperty]
        public string EMAName = FIELD_STRING_EMPTY;

        [JsonProperty]
        public string EMAFileName = FIELD_STRING_EMPTY;

        public PageEMAInvokeNotify()
            : base()
        {
        }

        /// <summary>
        /// Values are stored as given, so any field can end up null, unlike the empty defaults of
        /// the parameterless constructor.
        /// </summary>
        public PageEMAInvokeNotify(string page, string item, string interaction, string emaName, string emaFileName)
            : base()
        {
            this.Page = page;
            this.Item = item;
            this.Interaction = interaction;
            this.EMAName = emaName;
            this.EMAFileName = emaFileName;
        }
        
        public string GetEMAFileNameWithFormat()
        {
            return this.EMAFileName == null ? null : this.EMAFileName.Replace("/", "\\");
        }
    }
}
