using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
    /// <summary>
    /// NCRE阅卷系统阅卷单元生成服务
    /// </summary>
    public interface INCREMKUnitsGenerateService
    {
        /// <summary>
        /// 生成指定的试卷的阅卷单元集合
        /// </summary>
        /// <param name="trPaper">考生试卷</param>
        INCREMKUnitCollection GenerateMarkingUnits(TRPaper trPaper);
    }
}
