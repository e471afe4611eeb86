using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper
{
    /// <summary>
    /// 书卷：由题库数据生成的卷，持有元件池；保存为配置时转换为转换卷。
    /// </summary>
    public class Paper : TransferPaper
    {
        public Paper(string sid, string name)
            : base(sid, name, string.Empty, DateTimeValue.Empty, DateTimeValue.Empty)
        {
        }

        /// <summary>
        /// 转换为转换卷（共用元件池）。
        /// </summary>
        public static TransferPaper ConvertToTransferPaper(Paper paper)
        {
            var transferPaper = new TransferPaper(paper.SID, paper.Name, paper.Code, paper.EffectiveBeginTime, paper.EffectiveEndTime);
            transferPaper.ItemPool = paper.ItemPool;
            return transferPaper;
        }
    }
}
