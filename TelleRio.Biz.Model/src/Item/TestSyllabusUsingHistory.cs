/*
 * A plain data record of one use of a test syllabus point by an item. It stores the item's SID,
 * the test-point script or code used, its own SID, a description and the linked syllabus SID, plus
 * optional references to the syllabus and item objects. Every property reads or writes its private
 * field directly, with no checks.
 */
namespace TelleRio.Biz.Model.Item
{
    public class TestSyllabusUsingHistory
    {
        private string _ItemSID;
        private string _Content;
        private string _SID;
        private string _Desc;
        private string _TestSyllabusSID;

        private TestSyllabus _TestSyllabus;
        private Item    _Items;

        public TestSyllabusUsingHistory() { }
        /// <summary>
        /// 试题SID号
        /// </summary>
        public string ItemSID
        {
            get { return _ItemSID; }
            set { _ItemSID = value; }
        }
        /// <summary>
        /// 使用的考点脚本或代码
        /// </summary>
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }
        public string SID
        {
            get { return _SID; }
            set { _SID = value; }
        }
        /// <summary>
        /// 登记描述
        /// </summary>
        public string Desc
        {
            get { return _Desc; }
            set { _Desc = value; }
        }

        /// <summary>
        /// 关联知识点
        /// </summary>
        public string TestSyllabusSID
        {
            get { return _TestSyllabusSID; }
            set { _TestSyllabusSID = value; }
        }

        /// <summary>
        /// Declared virtual, so a subclass may override it. It is independent of TestSyllabusSID,
        /// so setting either one leaves the other unchanged; the same holds for Items and ItemSID.
        /// </summary>
        public virtual TestSyllabus TestSyllabus
        {
            get { return _TestSyllabus; }
            set { _TestSyllabus = value; }
        }
        public virtual Item Items
        {
            get { return _Items; }
            set { _Items = value; }
        }
    }
}
