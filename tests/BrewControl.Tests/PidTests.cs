/*
 * Exercises a PID panel inside the main window. It covers wiring the PV and set point inputs to
 * bare components, the PV, error and output shown as the loop samples, and what happens when a
 * source stops being written. It also covers replacing the settings, checking and clamping typed
 * tuning values, and hiding the panel's groups as the window is resized. Source gives each test a
 * component registered in DeviceRegister, so SetInput resolves its address to that same object in
 * InputValues.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BrewControl.Tests
{
    public class PidTests
    {
        /// <summary>A component that nothing but the test writes, registered in the window.</summary>
        private static ComponentInfo Source(parentForm Window)
        {
            var Info = new ComponentInfo();
            // Registering by address is what lets SetInput find this object; InputValues then
            // holds it.
            Window.DeviceRegister[Info.ComponentAddress] = Info;
            return Info;
        }

        [Fact]
        public void TheLoopSamplesTheWiredPvAndPublishesItsOutput()
        {
            using (var Window = Ui.MainWindow())
            {
                var Panel = Ui.AddPid(Window);
                // With no PV input wired, the PV box reads Not Connected.
                Assert.True(Ui.PumpUntil(() => Ui.Text(Panel, "PVTextBox") == "Not Connected"));

                Ui.Type(Panel, "KdTextBox", "0");
                Ui.Type(Panel, "KpTextBox", "2");
                Ui.Type(Panel, "SetPointTextBox", "5");
                var Pv = Source(Window);
                Panel.ComponentValues.SetInput(PID.ProcessInputKey, Pv.ComponentAddress);
                Assert.Same(Pv, Panel.InputValues[PID.ProcessInputKey]);
                // Value is written on every poll so the source stays connected. The error is 5 - 3
                // = 2, and with Kp 2 and Kd 0 the panel shows output 4 and publishes it as its own
                // Value.
                Assert.True(Ui.PumpUntil(() => { Pv.Value = 3; return Ui.Text(Panel, "PVTextBox") == "3"; }));
                Assert.Equal("4", Ui.Text(Panel, "OutputTextBox"));
                Assert.Equal(4, Ui.Find<ProgressBar>(Panel, "OutputBar").Value);
                Assert.Equal("2", Ui.Text(Panel, "ErrorTextBox"));
                Assert.Equal(4, Panel.ComponentValues.Value);

                // The source stops updating: its keep-alive runs out, the PV reads N/A, and the
                // last output is still published.
                Pv.SampleRate = 20;
                Assert.True(Ui.PumpUntil(() => Ui.Text(Panel, "PVTextBox") == "N/A"));
                // False here means the panel's own info stayed connected for the whole wait of
                // 1500.
                Assert.False(Ui.PumpUntil(() => !Panel.ComponentValues.IsConnected, 1500));
                Assert.Equal(4, Panel.ComponentValues.Value);
            }
        }

        [Fact]
        public void AWiredSetPointInputMakesTheBoxReadOnlyAndSetsTheModel()
        {
            using (var Window = Ui.MainWindow())
            {
                var Panel = Ui.AddPid(Window);
                var Pv = Source(Window);
                var Sp = Source(Window);
                Panel.ComponentValues.SetInput(PID.ProcessInputKey, Pv.ComponentAddress);
                Panel.ComponentValues.SetInput(PID.SetPointInputKey, Sp.ComponentAddress);
                var Box = Ui.Find<TextBox>(Panel, "SetPointTextBox");
                // Both sources are rewritten on each poll. The wired set point makes the box
                // read-only; the model keeps 7.123, while the box shows it to two places.
                Assert.True(Ui.PumpUntil(() => { Pv.Value = 1; Sp.Value = 7.123; return Box.ReadOnly; }));
                Assert.Equal(7.123, Panel.SetPoint);
                Assert.Equal("7.12", Box.Text);

                // Guid.Empty unwires the set point, and the box becomes editable again.
                Panel.ComponentValues.SetInput(PID.SetPointInputKey, Guid.Empty);
                Assert.True(Ui.PumpUntil(() => { Pv.Value = 1; return !Box.ReadOnly; }));
            }
        }

        [Fact]
        public void AnInputTakenOffTheListIsNoLongerRead()
        {
            using (var Window = Ui.MainWindow())
            {
                var Panel = Ui.AddPid(Window);
                Panel.ComponentValues.SetInput(PID.SetPointInputKey, Source(Window).ComponentAddress);
                Assert.True(Panel.InputValues.ContainsKey(PID.SetPointInputKey));

                // A DeviceInput made from the key alone is enough to take the entry off the list.
                // InputValues is checked only after a further SetInput, which rereads the list.
                Panel.ComponentValues.InputAddressList.Remove(new DeviceInput(PID.SetPointInputKey));
                Panel.ComponentValues.SetInput(PID.ProcessInputKey, "PV");
                Assert.False(Panel.InputValues.ContainsKey(PID.SetPointInputKey));
            }
        }

        [Fact]
        public void NewSettingsReloadALoadedPanelOnceAndItKeepsSampling()
        {
            using (var Window = Ui.MainWindow())
            {
                var Panel = Ui.AddPid(Window);
                // Three replacements of the settings must leave just two handlers on the private
                // ComponentValuesChanged event, read here by reflection, rather than one more per
                // replacement.
                for (int n = 0; n < 3; n++)
                    Panel.ComponentValues = new PIDInfo { P = 2, D = 0, Setpoint = 5 };
                var Handlers = (Delegate)typeof(Device).GetField("ComponentValuesChanged", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Panel);
                Assert.Equal(2, Handlers.GetInvocationList().Length);

                var Pv = Source(Window);
                Panel.ComponentValues.SetInput(PID.ProcessInputKey, Pv.ComponentAddress);
                // The panel still samples after the reloads: an error of 5 - 3 = 2 times Kp 2
                // gives output 4.
                Assert.True(Ui.PumpUntil(() => { Pv.Value = 3; return Ui.Text(Panel, "PVTextBox") == "3"; }));
                Assert.Equal("4", Ui.Text(Panel, "OutputTextBox"));
            }
        }

        [Fact]
        public void TuningTextIsRestoredWhenBadAndWholeNumbersAreRoundedAndClamped()
        {
            using (var Window = Ui.MainWindow())
            {
                var Panel = Ui.AddPid(Window);
                var Settings = (PIDInfo)Panel.ComponentValues;

                Ui.Type(Panel, "KpTextBox", "abc");
                // Text that is not a number is put back to the last good value, 20, and P keeps
                // that value.
                Assert.Equal("20", Ui.Text(Panel, "KpTextBox"));
                Assert.Equal(20, Settings.P);

                Ui.Type(Panel, "KiTextBox", "1.5");
                Assert.Equal(1.5, Settings.I);
                Assert.Equal(150, Ui.Find<TrackBar>(Panel, "KiBar").Value);

                // The integration window is kept between 1 and 1000.
                Ui.Type(Panel, "WindowTextBox", "0");
                Assert.Equal("1", Ui.Text(Panel, "WindowTextBox"));
                Ui.Type(Panel, "WindowTextBox", "1500");
                Assert.Equal("1000", Ui.Text(Panel, "WindowTextBox"));
                Assert.Equal(1000, Settings.IntegrationWindow);

                Ui.Type(Panel, "SampleTextBox", "12.6");
                // The sample period is a whole number: 12.6 rounds to 13.
                Assert.Equal("13", Ui.Text(Panel, "SampleTextBox"));
                Assert.Equal(13, Settings.SamplePeriod);
            }
        }

        [Fact]
        public void EveryPanelLaysOutItsGroupsByItsSize()
        {
            using (var Window = Ui.MainWindow())
            {
                // A first panel is added so the check runs on a second panel, not only on the
                // first.
                Ui.AddPid(Window);
                var Panel = Ui.AddPid(Window);
                var Tuning = Ui.Find<GroupBox>(Panel, "TuningGroup");
                var Control = Ui.Find<GroupBox>(Panel, "controlGroup");
                Assert.True(Ui.PumpUntil(() => Tuning.Visible && Control.Visible));

                // After passing through these sizes and ending at 900 by 120, both groups are
                // hidden.
                foreach (var Size in new[] { new Size(120, 100), new Size(420, 160), new Size(300, 600), new Size(900, 120) })
                {
                    Window.ClientSize = Size;
                    Ui.Pump(50);
                }
                Assert.False(Tuning.Visible);
                Assert.False(Control.Visible);
            }
        }
    }
}
