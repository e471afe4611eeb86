/*
 * Abstract base whose subclasses report their whole time span as a DateTimeRange.
 */
using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Functions;

namespace TelleRio.Biz.Model.TestPlan
{
    public abstract class BaseTestActionTime
    {
        public abstract DateTimeRange GetFullTimeRange();
    }
}
