using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
    /// <summary>
    /// NCRE阅卷系统：阅卷成绩指标生成服务
    /// </summary>
    public interface INCREMKResultGenerateService
    {
        /// <summary>
        /// 根据指定的阅卷考生集合，二阅成绩及考试标准生成阅卷成绩指标
        /// </summary>
        /// <param name="mkCandidates">阅卷考生集合</param>
        /// <param name="mkTesting">阅卷场次</param>
        /// <param name="mkAssessment">阅卷标准</param>
        /// <returns>阅卷考生试卷成绩集合</returns>
        List<NCREMKCandidatePaperResult> GenerateMKResults(IEnumerable<NCREMKCandidate> mkCandidates, NCREMKTesting mkTesting, NCREMKAssessment mkAssessment);
    }
}
