using System.Collections.Generic;
using TelleRio.Support.Specification;

namespace TelleRio.Biz.Model.Paper.Timeline
{
  /// <summary>
  /// 时间线列表
  /// </summary>
  public class TimelineCollection : List<Timeline>
  {
    /// <summary>
    /// 构造函数
    /// </summary>
    public TimelineCollection()
      : base()
    {
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="collection"></param>
    public TimelineCollection(IEnumerable<Timeline> collection)
      : base(collection)
    {
    }
  }
}
