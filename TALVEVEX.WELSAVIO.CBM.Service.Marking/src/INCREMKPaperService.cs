using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
    /// <summary>
    /// NCRE阅卷系统：<see cref="NCREMKPaper"/> 领域服务接口
    /// </summary>
    public interface INCREMKPaperService
    {
        /// <summary>
        /// 获取与指定的考生试卷关联的首个 <see cref="NCREMKPaper"/> 领域对象
        /// </summary>
        /// <param name="trPaperSID">考生试卷的全局唯一标识</param>
        NCREMKPaper GetFirstMKPaperByTRPaperSID(string trPaperSID);

        /// <summary>
        /// 获取与指定的考试场次中的考生试卷关联的 <see cref="NCREMKPaper"/> 领域对象
        /// </summary>
        /// <param name="trTestingSID">考试场次的全局唯一标识</param>
        /// <param name="trPaperSID">考生试卷的全局唯一标识</param>
        NCREMKPaper GetMKPaperByTRPaperSID(string trTestingSID, string trPaperSID);

        /// <summary>
        /// 获取与指定考试场次（<see cref="NCREMKTesting"/>）关联的一批试卷
        /// </summary>
        /// <param name="trTestingSID">考试场次的全局唯一标识</param>
        List<NCREMKPaper> GetMKPapersByTRTesting(string trTestingSID);

        /// <summary>
        /// 获取与指定的考试场次中的考生试卷关联的 <see cref="NCREMKPaper"/> 领域对象
        /// </summary>
        /// <param name="trTestingSID">考试场次的全局唯一标识</param>
        /// <param name="trPaperSID">考生试卷的全局唯一标识</param>
        NCREMKPaper GetMKPaperWithUnitsByTRPaperSID(string trTestingSID, string trPaperSID);

        /// <summary>
        /// 获取与指定的考生试卷关联的一组 <see cref="NCREMKUnit"/> 阅卷单元
        /// </summary>
        /// <param name="trTestingSID">考试场次的全局唯一标识</param>
        /// <param name="trPaperSID">考生试卷的全局唯一标识</param>
        INCREMKUnitCollection GetMKUnitsByTRPaperSID(string trTestingSID, string trPaperSID);

        /// <summary>
        /// 保存阅卷试卷信息
        /// </summary>
        /// <param name="mkPaper">表示阅卷试卷信息的领域对象</param>
        void SaveMKPaper(NCREMKPaper mkPaper);

        /// <summary>
        /// 批量添加阅卷单元
        /// </summary>
        /// <param name="mkPaper">表示阅卷试卷信息的领域对象</param>
        /// <param name="mkUnits">表示阅卷单元集合</param>
        void AddMKPaperUnits(NCREMKPaper mkPaper, INCREMKUnitCollection mkUnits);

        /// <summary>
        /// 删除与指定的考场场次的考生试卷关联的阅卷单元
        /// </summary>
        /// <param name="trTestingSID">考试场次的全局唯一标识</param>
        /// <param name="trPaperSID">考生试卷的全局唯一标识</param>
        void DeleteMKPaperUnitsByTRPaperSID(string trTestingSID, string trPaperSID);

        /// <summary>
        /// 删除与指定的阅卷试卷相关的所有阅卷单元
        /// </summary>
        /// <param name="mkPaperSID">阅卷试卷全局标识</param>
        void DeleteMKPaperUnitsByMKPaperSID(string mkPaperSID);

        /// <summary>
        /// 删除与指定的阅卷试卷有关的数据及数据关系
        /// </summary>
        /// <param name="mkPaperSID">阅卷试卷的全局唯一标识</param>
        void DeleteMKPaperBySID(string mkPaperSID);
    }
}
