/*
 * Holds a free-text answer for one capture point, with an optional alias that replaces the text
 * when describing it. The text itself is the content that is serialized, used for the empty check,
 * and returned as the value for calculation.
 */
using System;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Mark.Answer.Extends
{
    public class StringMarkAnswer : MarkAnswerBase
    {
        /// <summary>
        /// Shared empty-string constant; TextContent itself starts out null, not this value, until
        /// a constructor or setter assigns it.
        /// </summary>
        public static readonly string EmptyTextContent = string.Empty;

        // Constructors
        public StringMarkAnswer(string capturePointSID)
            : base(capturePointSID)
        {
        }

        public StringMarkAnswer(string capturePointSID, string textContent)
            : this(capturePointSID)
        {
            TextContent = textContent;
        }

        public StringMarkAnswer(string capturePointSID, string textContent, string alias)
            : this(capturePointSID, textContent)
        {
            Alias = alias;
        }

        // Methods 
        public override string GetDescription()
        {
            // When HasAlias is true the alias is shown and the text is hidden, so two answers with
            // the same alias describe alike even if their texts differ.
            return HasAlias() ? Alias : TextContent;
        }

        public override void SerializeContentToText(System.IO.TextWriter textWriter)
        {
            textWriter.Write(TextContent);
        }

        public override void DeserializeContentFromText(System.IO.TextReader textReader)
        {
            // ReadToEnd takes everything left in the reader, so the caller must hand over a reader
            // positioned at this answer's content alone.
            TextContent = textReader.ReadToEnd();
        }

        public override Boolean IsEmpty()
        {
            // Both null and "" count as empty, so an answer built with only a capture point SID is
            // empty.
            return (string.IsNullOrEmpty(TextContent));
        }

        public override object GetCalcValue()
        {
            return TextContent;
        }

        public string TextContent { get { return this.textContent; } set { this.textContent = value; } }
	    private string textContent;
	}
}
