namespace TALVEVEX.WELSAVIO.CBT.Model.Testing
{
    /// <summary>
    /// 科目级别，存储为整数（一级=1 … 四级=4）
    /// </summary>
    public sealed class WELSAVIOSubjectGrade
    {
        /// <summary>
        /// 级别值
        /// </summary>
        public enum SubjectGradeValue
        {
            /// <summary>
            /// 未指定
            /// </summary>
            None = 0,
            /// <summary>
            /// 一级
            /// </summary>
            One = 1,
            /// <summary>
            /// 二级
            /// </summary>
            Two = 2,
            /// <summary>
            /// 三级
            /// </summary>
            Three = 3,
            /// <summary>
            /// 四级
            /// </summary>
            Four = 4
        }

        /// <summary>
        /// 转化整数
        /// </summary>
        public static int ConvertToInteger(SubjectGradeValue grade)
        {
            return (int)grade;
        }

        /// <summary>
        /// 值-转化为整数
        /// </summary>
        public static SubjectGradeValue ConvertFromInteger(int grade)
        {
            return (SubjectGradeValue)grade;
        }

        private WELSAVIOSubjectGrade()
        {
        }
    }
}
