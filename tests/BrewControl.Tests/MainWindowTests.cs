/*
 * Checks the main window's menu commands. Adding a PID registers, counts and docks its panel, and
 * closing it keeps the definition. Running Configure IO twice leaves one tree panel.
 */
using System.Linq;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace BrewControl.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void AddPidControllerRegistersAndShowsThePanelAndClosingItKeepsItsDefinition()
        {
            using (var Window = Ui.MainWindow())
            {
                var Panel = Ui.AddPid(Window);
                var Info = Panel.ComponentValues;
                Assert.IsType<PIDInfo>(Info);
                Assert.Same(Info, Window.DeviceRegister[Info.ComponentAddress]);
                Assert.Equal(new Device[] { Panel }, Window.LoadedDevices);
                Assert.Same(Window.dockPanel1, Panel.DockPanel);
                Assert.Equal(DockState.Document, Panel.DockState);

                Panel.DockHandler.Close();
                // The checks run after a short pump so the close has been processed.
                Ui.Pump(50);
                Assert.Empty(Window.LoadedDevices);
                Assert.Empty(Window.dockPanel1.Contents);
                Assert.Same(Info, Window.DeviceRegister[Info.ComponentAddress]);
            }
        }

        [Fact]
        public void ConfigureIOTwiceLeavesOnePanelOpen()
        {
            using (var Window = Ui.MainWindow())
            {
                Ui.Command(Window, "Configure IO");
                Ui.AddPid(Window);
                Ui.Command(Window, "Configure IO");
                Assert.Single(Window.dockPanel1.Contents.OfType<ConfigureIO>());
                // The second command brings the existing tree in front of the PID panel that was
                // added after it.
                Assert.IsType<ConfigureIO>(Window.dockPanel1.ActiveDocument);
            }
        }
    }
}
