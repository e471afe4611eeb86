using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
    /// <summary>
    /// NCRE阅卷系统考试场次领域服务接口
    /// </summary>
    public interface INCREMKTestingService
    {
        /// <summary>
        /// 获取指定全局标识的 <see cref="NCREMKTesting"/> 对象
        /// </summary>
        /// <param name="mkTestingSID">阅卷场次的全局唯一标识</param>
        /// <param name="mkExamSource">提供数据的对象</param>
        NCREMKTesting GetMKTestingBySID(string mkTestingSID,INCREMKExamSource mkExamSource = null);

        /// <summary>
        /// 获取指定的阅卷考试场次集合
        /// </summary>
        /// <param name="mkExamSID">阅卷考试科目的全局唯一标识</param>
        /// <param name="mkExamSource">提供数据的对象</param>
        List<NCREMKTesting> GetMKTestingsByMKExamSID(string mkExamSID, INCREMKExamSource mkExamSource = null);

        /// <summary>
        /// 根据考试场次的全局标识获取对应的阅卷场次
        /// </summary>
        /// <param name="trTestingSID">考试场次的全局唯一标识</param>
        /// <param name="mkExamSource">提供数据的对象</param>
        NCREMKTesting GetMKTestingByTRTestingSID(string trTestingSID, INCREMKExamSource mkExamSource = null);
    }

}
