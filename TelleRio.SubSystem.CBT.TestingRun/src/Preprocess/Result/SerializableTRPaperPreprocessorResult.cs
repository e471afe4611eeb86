/*
 * Converts any preprocessor result into a plain, XML-serializable form that keeps only its family
 * code and content, and converts it back. The reverse step looks up the family by its code,
 * creates the concrete result type that family names through InstanceHelper, and copies both
 * values onto it.
 */
using System.Xml.Serialization;
using System.Diagnostics;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Preprocessor;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result
{
    /// <summary>
    /// The XML type name stays TestingRunPaperPreprocessorResult whatever the class is called, so
    /// renaming the class leaves the serialized form unchanged.
    /// </summary>
    [XmlType(TypeName = "TestingRunPaperPreprocessorResult")]
    public class SerializableTRPaperPreprocessorResult : TRPaperPreprocessorResultBase
    {
        /// <summary>
        /// 把某个预处理器结果对象转换为可序列化试卷预处理器结果对象。
        /// </summary>
        /// <param name="preprocessorResult"></param>
        /// <returns></returns>
        public static SerializableTRPaperPreprocessorResult ToSerializableResult(TRPaperPreprocessorResultBase preprocessorResult)
        {
            return new SerializableTRPaperPreprocessorResult(preprocessorResult.PreprocessorFamilyCode, preprocessorResult.Content);
        }

        public static TRPaperPreprocessorResultBase FromSerializableResult(SerializableTRPaperPreprocessorResult serializableResult)
        {
            TRPaperPreprocessorFamily family = TRPaperPreprocessorFamily.Familys[serializableResult.PreprocessorFamilyCode];

            Debug.Assert(family != null);

            // The concrete type comes from the family's assembly and type names, so every family
            // code must be registered with a result type that InstanceHelper can create.
            TRPaperPreprocessorResultBase result = InstanceHelper.Create<TRPaperPreprocessorResultBase>(family.ResultTypeAssemblyName, family.ResultTypeFullName);

            result.PreprocessorFamilyCode = serializableResult.PreprocessorFamilyCode;
            result.Content = serializableResult.Content;

            return result;
        }
        
        /// <summary>
        /// 结果内容
        /// </summary>
        private string content;

        public SerializableTRPaperPreprocessorResult()
        {
            
        }

        public SerializableTRPaperPreprocessorResult(string preprocessorFamilyCode, string content)
            :base(preprocessorFamilyCode)
        {
            this.Content = content;
        }

        #region 可序列化对象相关

        /// <summary>
        /// Both overrides read and write the private content field directly, not the Content
        /// property.
        /// </summary>
        protected override string SerializeToString()
        {
            return content;
        }

        protected override void DeserializeFromString(string text)
        {
            this.content = text;
        }

        #endregion


    }
}
