/*
 * Holds a mutable pair of identifiers, a paper SID and an item SID, which together locate an item
 * within a given paper.
 */
namespace TelleRio.Biz.Model.Item
{
    /// <summary>
    /// 方便为试题的相应在指定试卷中定位的定位器
    /// </summary>
    public class PI//position info
    {
        private string paperSid;
        public string PaperSid
        {
            get { return paperSid; }
            set { paperSid = value; }
        }
        private string itemSid;

        public string ItemSid
        {
            get { return itemSid; }
            set { itemSid = value; }
        }
    }
}
