/*
 * Round-trips a machine document through SaveDocument, NewDocument and OpenDocument on a
 * parentForm. It checks that components, open panels, PID settings and input wiring all come back.
 * It also checks that a file that is not a document, and a missing folder, both report false
 * without changing the open document.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace BrewControl.Tests
{
    public class MachineDocumentTests
    {
        private static string TempFile()
        {
            // A fresh GUID in the name keeps runs from sharing a file. Each test deletes its file
            // at the end.
            return Path.Combine(Path.GetTempPath(), "BrewControl-" + Guid.NewGuid() + ".xml");
        }

        [Fact]
        public void ASavedDocumentOpensWithItsComponentsPanelsSettingsAndWiring()
        {
            var File = TempFile();
            using (var Window = Ui.MainWindow())
            {
                var A = Ui.AddPid(Window);
                var B = Ui.AddPid(Window);
                Guid a = A.ComponentValues.ComponentAddress, b = B.ComponentValues.ComponentAddress;
                A.ComponentValues.SetInput(PID.ProcessInputKey, b);
                B.ComponentValues.Name = "Kettle";
                Ui.Type(B, "KpTextBox", "3");
                Ui.Type(B, "KiTextBox", "0.25");
                Ui.Type(B, "KdTextBox", "0.5");
                Ui.Type(B, "SetPointTextBox", "42");
                Ui.Type(B, "SampleTextBox", "250");
                Ui.Type(B, "WindowTextBox", "7");
                // A's location is non-zero and already copied into LastLocation, so the location
                // saved is a real one.
                Assert.NotEqual(Point.Empty, A.Location);
                Assert.Equal(A.Location, A.ComponentValues.LastLocation);
                Assert.True(Window.SaveDocument(File));

                Window.NewDocument();
                Assert.Empty(Window.DeviceRegister);
                Assert.Empty(Window.LoadedDevices);
                Assert.Empty(Window.dockPanel1.Contents);

                Assert.True(Window.OpenDocument(File));
                Assert.Equal(Path.GetFileNameWithoutExtension(File), Window.Text);
                // OrderBy on G == b sorts false before true, which puts a first whatever order the
                // dictionary keeps.
                Assert.Equal(new[] { a, b }, Window.DeviceRegister.Keys.OrderBy(G => G == b));
                // Panels reopen in the order their addresses were saved.
                Assert.Equal(new[] { a, b }, Window.LoadedDevices.Select(D => D.ComponentValues.ComponentAddress));
                Assert.Equal(2, Window.dockPanel1.Contents.Count);

                var Kettle = (PIDInfo)Window.DeviceRegister[b];
                Assert.Equal("Kettle", Kettle.Name);
                Assert.Equal(new double[] { 3, 0.25, 0.5, 42, 250, 7 }, new double[] { Kettle.P, Kettle.I, Kettle.D, Kettle.Setpoint, Kettle.SamplePeriod, Kettle.IntegrationWindow });
                var OpenedA = Window.LoadedDevices[0];
                Assert.Equal(b, OpenedA.ComponentValues.InputAddressList.Single(I => I.InputID == PID.ProcessInputKey).SourceDevice);
                // The reopened panel's wiring is resolved later, so the check pumps until the PV
                // input appears.
                Assert.True(Ui.PumpUntil(() => OpenedA.InputValues.ContainsKey(PID.ProcessInputKey)));
                Assert.Same(Kettle, OpenedA.InputValues[PID.ProcessInputKey]);
            }
            System.IO.File.Delete(File);
        }

        [Fact]
        public void AFileThatIsNotADocumentDoesNotOpenAndAMissingFolderIsNotSavedInto()
        {
            var File = TempFile();
            System.IO.File.WriteAllText(File, "not a machine document");
            using (var Window = Ui.MainWindow())
            {
                Assert.False(Window.OpenDocument(File));
                // The failed open left the initial document and the window title in place.
                Assert.Equal("New Machine Document", Window.Document.DocumentName);
                Assert.Equal("New Machine Document", Window.Text);

                // A fresh MachineDocument, with no path set, returns false from Save.
                Assert.False(new MachineDocument().Save());
                Ui.AddPid(Window);
                // The folder named by a random GUID does not exist, so nothing is written.
                Assert.False(Window.SaveDocument(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "Machine.xml")));
            }
            System.IO.File.Delete(File);
        }
    }
}
