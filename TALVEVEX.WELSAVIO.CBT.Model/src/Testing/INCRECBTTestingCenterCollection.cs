/*
 * Declares a sequence of testing centers that converts to the shared CBT center collection and
 * lists the centers' SIDs as identifiers.
 */
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Model.Testing;

namespace TALVEVEX.WELSAVIO.CBT.Model.Testing
{
    /// <summary>
    /// 机试考点集合
    /// </summary>
    public interface INCRECBTTestingCenterCollection : IEnumerable<NCRECBTTestingCenter>
    {
        ICBTTestingCenterCollection ToCBTTestingCenters();

        IdentifierList GetTestingCenterSIDs();
    }
}
