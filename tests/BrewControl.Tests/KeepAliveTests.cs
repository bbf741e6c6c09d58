/*
 * A ComponentInfo with SampleRate 20 reads connected after a Value write, stops reading connected
 * when writes stop, and reads connected again after the next write.
 */
using Xunit;

namespace BrewControl.Tests
{
    public class KeepAliveTests
    {
        [Fact]
        public void AComponentNotWrittenForItsTimeoutReadsNotConnectedUntilTheNextWrite()
        {
            var Info = new ComponentInfo { SampleRate = 20 };
            Info.Value = 1;
            Assert.True(Info.IsConnected);
            Assert.True(Ui.PumpUntil(() => !Info.IsConnected));
            Info.Value = 2;
            Assert.True(Info.IsConnected);
        }
    }
}
