/*
 * Text value range that holds the allowed strings under the Text range name. GetValues copies them
 * into an array, and DisplayText joins them with commas.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelleRio.Biz.Model.Paper.Rule
{
    public class SRTextValueRange : SRValueRange
    {
        IEnumerable<string> textValues;

        public IEnumerable<string> TextValues
        {
            get { return textValues; }
            set { textValues = value; }
        }

        public override object[] GetValues()
        {
            return this.TextValues.ToArray<string>();
        }

        public override string DisplayText
        {
            get
            {
                // The separator is added only once texts is non-empty, e.g. {"a","b"} gives
                // "包含文本:a,b".
                string texts = string.Empty;
                foreach (var text in this.TextValues)
                {
                    if (!string.IsNullOrEmpty(texts))
                    {
                        texts += ",";
                    }
                    texts += text;
                }
                return string.Format("包含文本:{0}", texts);
            }
        }

        public SRTextValueRange(IEnumerable<string> textValues)
            : base(SRValueRangeName.Names.Text)
        {
            this.TextValues = textValues;
        }

        /// <summary>
        /// TextValues stays null until it is assigned, so assign it before calling GetValues or
        /// DisplayText.
        /// </summary>
        public SRTextValueRange()
            :base(SRValueRangeName.Names.Text)
        { }
    }
}
