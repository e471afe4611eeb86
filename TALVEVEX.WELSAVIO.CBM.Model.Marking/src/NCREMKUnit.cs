/*
 * Models a marking unit: its id, name, mark mode, SN, interface code and parameter text, the list
 * of marking items, and ZGT parameters. The static MakeSID overloads build a unit id from a fixed
 * prefix followed by four-character pieces of the paper, item and mark-standard ids. The second
 * overload also puts an eight-character digest piece of a division value in front of those pieces.
 * The interface parameters are kept only as raw text in IntfParamsContent, and the
 * NCREMKUnitIntfParams object is rebuilt from that text and written back to it on demand.
 */
using System.Text;
using TelleRio.Infrastructure.DataType;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKUnit
    {
        /// <summary>
        /// Each id is cut or padded to four characters by FormatObjSID. For example, paper
        /// "ABCDEF", item "12" and standard "WXYZ" give "QBMU_TRPPABCDQBIT%%12QBMSWXYZ". Ids that
        /// share their first four characters give the same piece, and a null id fails inside
        /// FormatObjSID.
        /// </summary>
        public static string MakeSID(string trPaperSID, string itemSID, string markStandardSID)
        {
            var sb = new StringBuilder();
            sb.Append("QBMU_");
            sb.AppendFormat("TRPP{0}", NCREMKObjSIDFormatter.FormatObjSID(trPaperSID));
            sb.AppendFormat("QBIT{0}", NCREMKObjSIDFormatter.FormatObjSID(itemSID));
            sb.AppendFormat("QBMS{0}", NCREMKObjSIDFormatter.FormatObjSID(markStandardSID));
            return sb.ToString();
        }

        /// <summary>
        /// The division piece comes right after the prefix with no label of its own, so every id
        /// from this overload has exactly eight characters between "QBMU_" and "TRPP".
        /// </summary>
        public static string MakeSID(string divVal, string trPaperSID, string itemSID, string markStandardSID)
        {
            var sb = new StringBuilder();
            sb.Append("QBMU_");
            sb.AppendFormat("{0}", NCREMKObjSIDFormatter.FormatDivValWithMD5(divVal));
            sb.AppendFormat("TRPP{0}", NCREMKObjSIDFormatter.FormatObjSID(trPaperSID));
            sb.AppendFormat("QBIT{0}", NCREMKObjSIDFormatter.FormatObjSID(itemSID));
            sb.AppendFormat("QBMS{0}", NCREMKObjSIDFormatter.FormatObjSID(markStandardSID));
            return sb.ToString();
        }

        /// <summary>
        /// Only the SID is meaningful here: the name, SN and interface fields are null, the mode is
        /// Automatic and the item list is empty.
        /// </summary>
        public static NCREMKUnit MakeWithSID(string markingUnitSID)
        {
            return new NCREMKUnit(markingUnitSID, null, NCREMKMarkMode.MarkModeValue.Automatic, null, null, null, null);
        }

        public NCREMKUnit() { }
        /// <summary>
        /// This constructor always creates a new empty MKItems list, whereas the parameterless
        /// constructor leaves MKItems null.
        /// </summary>
        public NCREMKUnit(string sid, string name, NCREMKMarkMode.MarkModeValue markMode, string sn, string intfCode, string intfParamsContent, string zgtParams = null)
        {
            this.SID = sid;
            this.Name = name;
            this.MarkMode = markMode;
            this.SN = sn;
            this.IntfCode = intfCode;
            this.IntfParamsContent = intfParamsContent;
            this.MKItems = new NCREMKItemList();
            this.ZGTParams = zgtParams;
        }

        /// <summary>
        /// 标记单元的标识
        /// </summary>
        public string SID
        {
            get;
            set;
        }

        /// <summary>
        /// 标记单元的名称
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// 标记方式
        /// </summary>
        public NCREMKMarkMode.MarkModeValue MarkMode
        {
            get;
            set;
        }

        /// <summary>
        /// 标记单元的考点的标记题号
        /// </summary>
        public string SN
        {
            get;
            set;
        }

        /// <summary>
        /// 接口 - 标识
        /// </summary>
        public string IntfCode
        {
            get;
            set;
        }

        /// <summary>
        /// 接口 - 参数
        /// </summary>
        public string IntfParamsContent
        {
            get;
            set;
        }

        /// <summary>
        /// 标记单元的标记项集合
        /// </summary>
        public NCREMKItemList MKItems
        {
            get;
            set;
        }

        /// <summary>
        /// ZGT 参数
        /// </summary>
        public string ZGTParams
        {
            get;
            set;
        }

        #region 方法

        public bool EqualsSID(string markingUnitSID)
        {
            return Identifier.EqualSID(this.SID, markingUnitSID);
        }

        /// <summary>
        /// A new parameter object is parsed from the stored text on every call, so changes made to
        /// it are kept only after they are passed to SetIntfParams.
        /// </summary>
        public NCREMKUnitIntfParams GetIntfParams()
        {
            return new NCREMKUnitIntfParams(this.IntfParamsContent);
        }

        /// <summary>
        /// This replaces the stored text with the object's serialized content, and a null argument
        /// fails at the GetContent call.
        /// </summary>
        public void SetIntfParams(NCREMKUnitIntfParams intfParams)
        {
            this.IntfParamsContent = intfParams.GetContent();
        }

        #endregion
    }
}
