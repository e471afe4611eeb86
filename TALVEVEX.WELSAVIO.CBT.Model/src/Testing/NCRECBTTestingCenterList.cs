/*
 * A list of testing centers that can be copied into a generic CBTTestingCenterList, or reduced to
 * an IdentifierList of their SIDs, in list order. Each call builds a new result, so changing that
 * result does not change this list's membership.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.Model.Testing;
using System.Xml.Serialization;
using TelleRio.Infrastructure.DataType;

namespace TALVEVEX.WELSAVIO.CBT.Model.Testing
{
    public class NCRECBTTestingCenterList : List<NCRECBTTestingCenter>, INCRECBTTestingCenterCollection
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRECBTTestingCenterList()
        {
        }

        /// <summary>
        /// 转化为CBTTestingCenterList.
        /// </summary>
        public ICBTTestingCenterCollection ToCBTTestingCenters()
        {
            // A new target list is created per call, and each center is added in enumeration
            // order.
            CBTTestingCenterList list = new CBTTestingCenterList();

            foreach (NCRECBTTestingCenter info in this)
            {
                list.Add(info);
            }

            return list;
        }

        /// <summary>
        /// 获取测试中心SID列表.
        /// </summary>
        public IdentifierList GetTestingCenterSIDs()
        {
            // Only each center's SID is collected, in the same order as the list.
            IdentifierList sidList = new IdentifierList();

            foreach (NCRECBTTestingCenter info in this)
            {
                sidList.Add(info.SID);
            }

            return sidList;
        }
    }
}
