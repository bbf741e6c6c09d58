/*
 * Drives the ConfigureIO panel through the main window's Configure IO command and its DeviceTree.
 * Open returns the single ConfigureIO among the docked contents, and Components reads the tree's
 * top nodes, each tagged with a component's info. PvNode and Sources reach the list of sources
 * under a PID's PV input. The tests check wiring and unwiring from that list, and how the tree
 * follows panels that are added or closed.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BrewControl.Tests
{
    public class ConfigureIOTests
    {
        private static ConfigureIO Open(parentForm Window)
        {
            Ui.Command(Window, "Configure IO");
            return Window.dockPanel1.Contents.OfType<ConfigureIO>().Single();
        }

        private static TreeNode[] Components(ConfigureIO Panel)
        {
            return Ui.Find<TreeView>(Panel, "DeviceTree").Nodes.Cast<TreeNode>().ToArray();
        }

        /// <summary>The PV node of the component, and the source list that right-clicking it opens.</summary>
        private static TreeNode PvNode(ConfigureIO Panel, ComponentInfo Info)
        {
            // Nodes[0] is the component's first child. The string indexer then finds the child
            // whose Name is the PV input key.
            return Components(Panel).First(Node => Node.Tag == Info).Nodes[0].Nodes[PID.ProcessInputKey];
        }

        private static ToolStripComboBox Sources(TreeNode Node)
        {
            return (ToolStripComboBox)Node.ContextMenuStrip.Items[0];
        }

        [Fact]
        public void ChoosingASourceWiresTheInputAndNoneUnwiresIt()
        {
            using (var Window = Ui.MainWindow())
            {
                var A = Ui.AddPid(Window);
                var B = Ui.AddPid(Window);
                B.ComponentValues.Name = "Kettle";
                var Panel = Open(Window);
                Assert.Equal(2, Components(Panel).Length);

                Sources(PvNode(Panel, A.ComponentValues)).SelectedItem = B.ComponentValues;
                Assert.Equal(B.ComponentValues.ComponentAddress, A.ComponentValues.InputAddressList.Single(I => I.InputID == PID.ProcessInputKey).SourceDevice);
                Assert.Same(B.ComponentValues, A.InputValues[PID.ProcessInputKey]);
                Assert.Equal("PV <-- Kettle", PvNode(Panel, A.ComponentValues).Text);

                // Index 0 is the entry that unwires the input: the source drops out of InputValues
                // and the node text loses its arrow.
                Sources(PvNode(Panel, A.ComponentValues)).SelectedIndex = 0;
                Assert.False(A.InputValues.ContainsKey(PID.ProcessInputKey));
                Assert.Equal("PV", PvNode(Panel, A.ComponentValues).Text);
            }
        }

        [Fact]
        public void APanelAddedWhileTheTreeIsOpenIsListedWhenItIsShownAgain()
        {
            using (var Window = Ui.MainWindow())
            {
                var Panel = Open(Window);
                Assert.Empty(Components(Panel));
                var Added = Ui.AddPid(Window);
                // The second command finds the open tree and activates it, which is when the tree
                // lists the new panel. Open's Single also shows that no second tree was made.
                Open(Window);
                Assert.Contains(Components(Panel), Node => Node.Tag == Added.ComponentValues);
            }
        }

        [Fact]
        public void AClosedTreeNoLongerFollowsThePanels()
        {
            using (var Window = Ui.MainWindow())
            {
                var Panel = Open(Window);
                Panel.DockHandler.Close();
                Ui.AddPid(Window);
                // controlInvalidated staying false shows that the closed tree ignored the new
                // panel.
                Assert.False(Panel.controlInvalidated);
            }
        }
    }
}
