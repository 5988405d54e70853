using App;
using Xunit;

namespace Updater.Tests
{
    public class PlatformTests
    {
        // A17: the program runs as the Windows platform; success is 0 and every failure code is
        // negative and its own.
        [Fact]
        public void PlatformAndResultCodes()
        {
            Assert.Equal(Platform.Windows, Global.platform);
            int[] failures = { ResultCode.Fail, ResultCode.FailNetwork, ResultCode.FailDatabase, ResultCode.FailRoom };
            Assert.Equal(0, ResultCode.Success);
            Assert.All(failures, code => Assert.True(code < ResultCode.Success));
            Assert.Equal(failures.Length, new System.Collections.Generic.HashSet<int>(failures).Count);
        }
    }
}
