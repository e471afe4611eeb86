/*
 * Holds a key and a value as strings, an integer flag for how the value is meant to be compared,
 * and a free-form Description, and serves both as a standard answer and as an answer given by the
 * candidate. No comparison happens in this class: ValueType only records which comparison is
 * meant. ToString, GetStdAnswerToString and GetKsAnswerDesc all go through GetAnswerInfo, so they
 * return the same text. GetKsAnswerInfo returns Description instead.
 */
using System;

namespace TALVEVEX.DorsaLin.DorsaLinRule.StdAnswer
{
    /// <summary>
    /// KeyValue对形式的标准答案类。用于标准答案和已作答答案都是KeyValue对形式的题目。
    /// </summary>
    public class KeyPairStdAnswer : IStdAnswer, TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer.IKsAnswer
    {
        private string keyStdAns;
        /// <summary>
        /// 标准键
        /// </summary>
        public string KeyStdAns
        {
            get
            {
                return keyStdAns;
            }
            set
            {
                keyStdAns = value;
            }
        }

        private string valueStdAns;
        /// <summary>
        /// 标准值
        /// </summary>
        public string ValueStdAns
        {
            get
            {
                return valueStdAns;
            }
            set
            {
                valueStdAns = value;
            }
        }

        // ValueType=1：对ValueStdAns使用文本比较。
        // ValueType=2：对ValueStdAns按照逗号分隔后使用整型数据比较。
        private int valueType;
        /// <summary>
        /// 标准值的类型。
        /// 1：对ValueStdAns使用文本比较。
        /// 2：对ValueStdAns按照逗号分隔后使用整型数据比较。
        /// </summary>
        public int ValueType
        {
            get
            {
                return valueType;
            }
            // The setter stores any integer as given, so values other than 1 and 2 are kept
            // without complaint.
            set
            {
                valueType = value;
            }
        }

        private string description;
        /// <summary>
        ///扩展属性 
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        /// <summary>
        /// 获得标准键值对的描述文本
        /// </summary>
        public override string ToString()
        {
            return GetAnswerInfo();
        }

        /// <summary>
        /// 获得标准答案的描述文本
        /// </summary>
        public string GetStdAnswerToString()
        {
            return GetAnswerInfo();
        }

        private string GetAnswerInfo()
        {
            // With KeyStdAns "A" and ValueStdAns "1,2" this gives "[Key=Value]:A=1,2". String
            // concatenation turns a null key or value into empty text, so the result is never
            // null.
            return "[Key=Value]:" + KeyStdAns + "=" + ValueStdAns;
        }

        #region IKsAnswer 成员

        /// <summary>
        /// 获得标准答案的描述文本。
        /// </summary>
        public string GetKsAnswerDesc()
        {
            return GetAnswerInfo();
        }

        /// <summary>
        /// 获得Description。
        /// </summary>
        public string GetKsAnswerInfo()
        {
            // Unlike the other description methods this returns the raw Description, which stays
            // null until it is set.
            return Description;
        }
        #endregion
    }
}
