/*
 * Holds the preprocessing results for one paper, identified by its SID, and converts them to and
 * from XML text. SaveToXml first builds a copy through ToSerializableResult, then serializes it
 * with SerializerHelper. LoadFromXml deserializes the text and maps the list back through
 * FromSerializableResult. If the first deserialization throws, the text is retried once after
 * ReplaceLowOrderASCIICharacters swaps one control character for a slash.
 */
using System.Linq;
using System.Text;
using System.Xml.Serialization;

using TelleRio.SubSystem.CBT.TestingRun.Apply;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result
{
    /// <summary>
    /// The serialized type is named TestingPaperPreprocessResult rather than after the class, so
    /// stored XML carries that name. Changing it would stop existing XML from loading.
    /// </summary>
    [XmlType( TypeName = "TestingPaperPreprocessResult" )]
    public class TRPaperPreprocessResult
    {
        public TRPaperPreprocessResult() 
        {
            // The list is created here so that a newly built result never has a null
            // PreprocessorResults.
            this.PreprocessorResults = new TRPaperPreprocessorResultList();
        }

        public TRPaperPreprocessResult( string paperSID ):this() 
        {
            this.PaperSID = paperSID;
        }

        public static TRPaperPreprocessResult ToSerializableResult( TRPaperPreprocessResult preprocessResult )
        {
            // Copies only PaperSID and the converted list into a new object. A null
            // preprocessResult throws here, which is why SaveToXml tests for null first.
            TRPaperPreprocessResult retSerializableResult = new TRPaperPreprocessResult( preprocessResult.PaperSID )
            {
                PreprocessorResults = TRPaperPreprocessorResultList.ToSerializableResults( preprocessResult.PreprocessorResults ),
            };
            return retSerializableResult;
        }

        public static TRPaperPreprocessResult FromSerializableResult( TRPaperPreprocessResult preprocessResult )
        {
            TRPaperPreprocessResult retSerializableResult = new TRPaperPreprocessResult( preprocessResult.PaperSID )
            {
                PreprocessorResults = TRPaperPreprocessorResultList.FromSerializableResults( preprocessResult.PreprocessorResults ),
            };
            return retSerializableResult;
        }

        #region · XML Save/Load ·

        public static string SaveToXml( TRPaperPreprocessResult preprocessResult )
        {
            if ( preprocessResult == null ) { return null; }

            TRPaperPreprocessResult serializationResult = ToSerializableResult( preprocessResult );
            return TelleRio.Support.Functions.SerializerHelper.SaveXmlFromObj( serializationResult );
        }

        public static TRPaperPreprocessResult LoadFromXml( string text )
        {
            // Null or empty text yields null, mirroring SaveToXml, which returns null for a null
            // result.
            if ( string.IsNullOrEmpty( text ) ) { return null; }

            //当因测试者将特殊字符保存给NATS服务器，而又返回给CBT前台，XML反序列化会失败
            TRPaperPreprocessResult serializableResult;
            try
            {
                serializableResult = TelleRio.Support.Functions.SerializerHelper.LoadObjFromXML<TRPaperPreprocessResult>( text );

            }
            catch
            {
                // Any exception from the first attempt triggers this retry. If the cleaned text
                // still fails, that second exception reaches the caller.
                serializableResult = TelleRio.Support.Functions.SerializerHelper.LoadObjFromXML<TRPaperPreprocessResult>(ReplaceLowOrderASCIICharacters(text));
            }
            return FromSerializableResult( serializableResult );
        }

        //针对在@卷结果提交中的_保存时，由于反序列化失败的情况，这里提供一种可行的方案，实际上这里的字符都是没有意义的字符，遂借鉴微软中功能实现
        //http://support.microsoft.com/kb/315580/zh-cn
        public  static string ReplaceLowOrderASCIICharacters(string tmp)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in tmp)
            {
                int val = (int)c;
                switch (val)
                {
                    case 0x0F: //SI:
                        sb.AppendFormat("/"); break;
                    default: sb.Append(c);break;
                }
            }
            return sb.ToString();
        }

        #endregion

        #region · 属性(A/P) ·

        #region · PaperSID 的相关操作 ·

        /// <summary>
        /// 考卷 **SID, 考卷标识；
        /// 
        /// 考卷：试卷的增强版。
        /// </summary>
        private string _paperSID;

        /// <summary>
        /// 考卷 **SID, 考卷标识；
        /// 
        /// 考卷：试卷的增强版。
        /// </summary>
        [XmlAttribute]
        public string PaperSID
        {
            get { return _paperSID; }
            set { _paperSID = value; }
        }

        #endregion

        #region · PreprocessorResults 的相关操作 ·

        /// <summary>
        /// 考卷预处理结果集合；
        /// </summary>
        private TRPaperPreprocessorResultList _preprocessorResults;

        /// <summary>
        /// 考卷预处理结果集合；
        /// </summary>
        [XmlElement]
        public TRPaperPreprocessorResultList PreprocessorResults
        {
            get { return _preprocessorResults; }
            set { _preprocessorResults = value; }
        }

        #endregion

        #endregion

        #region · 其他成员 ·

        /// <summary>
        /// 根据类型来获取 TRPaperPreprocessorResultBase 对象；
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetPaperPreprocessorResultByType<T>()
            where T : Preprocess.Result.TRPaperPreprocessorResultBase { 
            // Returns the first item whose runtime type is T or derives from T, so asking for a
            // base type can return a subclass instance. With no match it returns null, the default
            // for this class-constrained T.
            foreach ( TRPaperPreprocessorResultBase item in this.PreprocessorResults )
            {
                if ( item is T  )
                {
                    return item as T;
                }
            }
            return default( T );
        }

        #endregion
    }
}
