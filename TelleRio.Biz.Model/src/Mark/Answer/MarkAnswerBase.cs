/*
 * Abstract base for a mark answer that is bound to one capture point SID and can carry an optional
 * alias. Subclasses supply the text serialization pair, the description, the calculated value and
 * the emptiness test. The base class turns that text-based pair into a string round trip by
 * wrapping a StringWriter or StringReader around it. The answer's family is found by looking up
 * the runtime type's full name in MarkAnswerFamily.Familys, so each subclass is matched to a
 * family by its own type name.
 */
using System;
using System.IO;
using HtmlAgilityPack;
using TelleRio.Support.Specification.Define;
using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Functions;



namespace TelleRio.Biz.Model.Mark.Answer
{
    /// <summary>
    /// 标记答案的基类。
    /// </summary>
    public abstract class MarkAnswerBase : ISpecAttrValue
    {
        /// <summary>
        /// 获取描述。用于表示当前标记的不等于空的内容。
        /// <para>例如，描述应表示为：当前标记内容中共有几个字符串；或者其他表示标记中内容的文本。</para>
        /// </summary>
        public abstract string GetDescription();
        /// <summary>
        /// 将当前标记的内容序列化到文本中。
        /// <para>该方法中只是产生以上所说的文本，不应该在数据对象中建立持久化字段。</para>
        /// </summary>
        public abstract void SerializeContentToText(TextWriter textWriter);
        /// <summary>
        /// 将当前标记的内容，通过反序列化，从文本中重建。
        /// </summary>
        public abstract void DeserializeContentFromText(TextReader textReader);


        /// <summary>
        /// 获取标记兑现点SID。
        /// </summary>
        public string CapturePointSID { get; protected set; }
        /// <summary>
        /// 获取或设置别名。
        /// </summary>
        public string Alias { get; set; }



        /// <summary>
        /// 构造器。
        /// </summary>
        public MarkAnswerBase(string capturePointSID)
            : base()
        {
            // Stored as given, with no check; outside callers cannot change it afterwards because
            // the setter is protected.
            CapturePointSID = capturePointSID;
        }


        /// <summary>
        /// 获取类型的全名。该方法适用于子类。
        /// </summary>
        protected virtual string GetTypeFullName()
        {
            // GetType returns the runtime type, so a subclass instance yields its own full name
            // rather than MarkAnswerBase's; GetFamily uses this as its lookup key.
            return GetType().FullName;
        }

        
        /// <summary>
        /// 返回是否设置了别名。
        /// </summary>
        protected virtual bool HasAlias()
        {
            // Null and the empty string both count as no alias.
            return !String.IsNullOrEmpty(Alias);
        }




        /// <summary>
        /// 获取族。
        /// </summary>
        public virtual MarkAnswerFamily GetFamily()
        {
            return MarkAnswerFamily.Familys.GetByTypeFullName( GetTypeFullName() );
        }

        /// <summary>
        /// 返回标记兑现点SID。
        /// </summary>
        public virtual string GetCapturePointSID()
        {
            return CapturePointSID;
        }

        /// <summary>
        /// 将当前标记的内容序列化到字符串中。
        /// </summary>
        public virtual string SerializeContentToString()
        {
            using( StringWriter sw = new StringWriter() )
            {
                SerializeContentToText( sw );
                // Read inside the using block, before the writer is disposed, so the text written
                // by the subclass's SerializeContentToText is captured.
                return sw.ToString();
            }
        }

        /// <summary>
        /// 将当前标记的内容，通过反序列化，从字符串中重建。
        /// </summary>
        public virtual void DeserializeContentFromString(string s)
        {
            // A null s makes the StringReader constructor throw ArgumentNullException before the
            // subclass's DeserializeContentFromText is reached.
            using( StringReader sr = new StringReader( s ) )
            {
                DeserializeContentFromText(sr);
            }
        }



        /// <summary>
        /// 获取标记的计算值。
        /// </summary>
        public abstract object GetCalcValue();

        /// <summary>
        /// 返回是否为空
        /// </summary>
        public abstract bool IsEmpty();
    }
}
