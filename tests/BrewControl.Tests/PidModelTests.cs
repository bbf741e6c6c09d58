/*
 * Checks PIDModel's arithmetic directly: the output built from the gains, the windowed integral
 * and the derivative, clamping to the range 0 to 100, and the integral summing only the window.
 */
using Xunit;

namespace BrewControl.Tests
{
    public class PidModelTests
    {
        [Fact]
        public void OutputIsTheGainTimesErrorWindowAveragedIntegralAndDerivative()
        {
            // SamplePeriod 100 is the 0.1 s that the derivative divides by in the worked comments
            // below.
            var Model = new PIDModel(new PIDInfo { P = 2, I = 0.5, D = 0.1, SamplePeriod = 100, IntegrationWindow = 4, Setpoint = 10 });
            Model.addSample(8);
            // error 2, integral 2, derivative (2 - 0) / 0.1 s: 2 * (2 + 0.5 * 2 / 4 + 0.1 * 20)
            Assert.Equal(8.5, Model.Output, 9);
            Model.addSample(9);
            // error 1, integral 3, derivative (1 - 2) / 0.1 s: 2 * (1 + 0.5 * 3 / 4 + 0.1 * -10)
            Assert.Equal(3, Model.Integral, 9);
            Assert.Equal(-10, Model.Derivative, 9);
            Assert.Equal(0.75, Model.Output, 9);
        }

        [Theory]
        [InlineData(-50, 100)]
        [InlineData(50, 0)]
        public void OutputIsClampedTo0And100(double Pv, double Output)
        {
            var Model = new PIDModel(new PIDInfo { Setpoint = 0 });
            // Error is set point minus PV, so a PV of -50 drives the output to its upper bound of
            // 100, and a PV of 50 to its lower bound of 0.
            Model.addSample(Pv);
            Assert.Equal(Output, Model.Output);
        }

        [Fact]
        public void TheIntegralSumsOnlyTheLastIntegrationWindowErrors()
        {
            var Model = new PIDModel(new PIDInfo { IntegrationWindow = 2, Setpoint = 0 });
            foreach (var Pv in new double[] { -1, -2, -3 })
                Model.addSample(Pv);
            // The errors are 1, 2 and 3. A window of 2 keeps only the last two, so 2 + 3 = 5.
            Assert.Equal(5, Model.Integral, 9);
        }
    }
}
