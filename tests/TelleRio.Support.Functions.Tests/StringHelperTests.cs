using TelleRio.Support.Functions;
using Xunit;

namespace TelleRio.Support.Functions.Tests
{
    public class StringHelperTests
    {
        [Fact]
        public void FullWidthBecomesHalfWidth()
        {
            Assert.Equal("A1 !", StringHelper.IgnoreFullWidth("Ａ１\u3000！"));
        }
    }
}
