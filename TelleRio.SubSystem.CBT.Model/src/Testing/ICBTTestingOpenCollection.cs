using System.Collections.Generic;

using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Model.Testing
{
    /// <summary>
/// CBT考试开考集合
/// </summary>
public interface ICBTTestingOpenCollection
    : IEnumerable<CBTTestingOpenBase>
{
    /// <summary>
    /// 获得考试开考的总条数
    /// </summary>
    /// <returns>考试开考总条数</returns>
    int GetTestingOpenCount();
    /// <summary>
    /// 获得第一个考试开考对象
    /// </summary>
    /// <returns>第一个考试开考对象</returns>
    CBTTestingOpenBase GetFirstTestingOpen();
    /// <summary>
    /// 获得考试对象集合的SID集合
    /// </summary>
    /// <returns>考试SID集合</returns>
    IdentifierList GetTestingOpenSIDs();
}
}
