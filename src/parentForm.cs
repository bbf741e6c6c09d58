/*
 * Holds the machine document and the panels of the main window. The menu handlers lead to
 * ShowDevice, NewDocument, OpenDocument and SaveDocument, which keep DeviceRegister, LoadedDevices
 * and the docked panels in step. ShowDevice is where a device panel is registered and counted as
 * loaded, and the FormClosed handler it sets is where the panel stops being counted. Opening
 * replaces the register and the panels with those read from the file. Saving writes the register,
 * and the addresses of the panels now open, into Document before the file is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace BrewControl
{
    /// <summary>
    /// The main window. Every component definition of the open machine document is kept in
    /// DeviceRegister by its address, whether or not its panel is open; the device panels now
    /// open are in LoadedDevices. Every panel is shown as a document in dockPanel1.
    /// </summary>
    public class parentForm : Form
    {
        /// <summary>
        /// Keyed by ComponentAddress. Assigning an address that is already present replaces its
        /// entry instead of throwing.
        /// </summary>
        public Dictionary<Guid, ComponentInfo> DeviceRegister = new Dictionary<Guid, ComponentInfo>();
        /// <summary>
        /// Kept in the order the panels were shown. SaveDocument stores their addresses in this
        /// order, and OpenDocument shows them again in the same order.
        /// </summary>
        public List<Device> LoadedDevices = new List<Device>();
        public MachineDocument Document = new MachineDocument();

        private System.ComponentModel.IContainer components = null;
        public DockPanel dockPanel1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem addPIDToolStripMenuItem;
        private ToolStripMenuItem configureIOToolStripMenuItem;

        public parentForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent because dockPanel1 must exist first. The default
            // theme's Extender supplies the plain factories that PlainTheme copies.
            dockPanel1.Theme = new PlainTheme(dockPanel1.Theme.Extender);
            Text = Document.DocumentName;
        }

        #region Panels
        /// <summary>
        /// The device is registered and counted as loaded before it is shown, so ConfigureIO finds
        /// the counts changed when ContentAdded fires.
        /// </summary>
        public void ShowDevice(Device Dev)
        {
            DeviceRegister[Dev.ComponentValues.ComponentAddress] = Dev.ComponentValues;
            LoadedDevices.Add(Dev);
            // Its definition stays in DeviceRegister after the panel closes.
            Dev.FormClosed += (sender, e) => LoadedDevices.Remove(Dev);
            Dev.Show(dockPanel1, DockState.Document);
        }

        private void addPIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowDevice(new PID());
        }

        /// <summary>
        /// Only one ConfigureIO is open at a time; ConfigureIO's Equals finds it among the panels.
        /// </summary>
        private void configureIOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new ConfigureIO is built only so its Equals can be compared against the open
            // panels. When a match is found, the new one is disposed without being shown and the
            // open one is brought to the front.
            var Panel = new ConfigureIO();
            var Open = dockPanel1.Contents.FirstOrDefault(C => Panel.Equals(C));
            if (Open != null)
            {
                Panel.Dispose();
                Open.DockHandler.Activate();
            }
            else
                Panel.Show(dockPanel1, DockState.Document);
        }

        private void CloseAllPanels()
        {
            // Contents is copied first because each Close takes a panel out of Contents while the
            // loop is still walking it.
            foreach (var Content in dockPanel1.Contents.ToArray())
                Content.DockHandler.Close();
        }
        #endregion

        #region Machine Document
        public void NewDocument()
        {
            // LoadedDevices is not cleared here. Closing each device panel runs the FormClosed
            // handler set in ShowDevice, which removes that panel.
            CloseAllPanels();
            DeviceRegister.Clear();
            Document = new MachineDocument();
            Text = Document.DocumentName;
        }

        /// <summary>
        /// Returns false, with the open document left as it was, when the file is not a machine
        /// document.
        /// </summary>
        public bool OpenDocument(string Path)
        {
            MachineDocument Loaded;
            if (!MachineDocument.TryReadFile(Path, out Loaded))
                return false;
            CloseAllPanels();
            DeviceRegister.Clear();
            Document = Loaded;
            foreach (var Info in Document.DefinedComponents)
                DeviceRegister[Info.ComponentAddress] = Info;
            // The whole register is filled before any panel is shown, so each loaded address
            // resolves. An address in LoadedComponents that is not among DefinedComponents makes
            // the indexer throw. ShowDevice then registers each panel's own ComponentValues under
            // the same address.
            foreach (var Address in Document.LoadedComponents)
                ShowDevice(Device.LoadFromInfo(DeviceRegister[Address]));
            Text = Document.DocumentName;
            return true;
        }

        /// <summary>
        /// Returns false without writing when the folder of Path is missing.
        /// </summary>
        public bool SaveDocument(string Path)
        {
            // FullPathName and Text are set before Save runs, so they change even when Save
            // returns false.
            Document.FullPathName = Path;
            Document.DefinedComponents = DeviceRegister.Values.ToList();
            // Only panels open now are stored as loaded. Closed components survive through
            // DefinedComponents alone.
            Document.LoadedComponents = LoadedDevices.Select(D => D.ComponentValues.ComponentAddress).ToList();
            Text = Document.DocumentName;
            return Document.Save();
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewDocument();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var Dialog = new OpenFileDialog() { Filter = "Machine documents (*.xml)|*.xml|All files (*.*)|*.*" })
            {
                // Because of the &&, OpenDocument runs only after OK, and the message shows only
                // when it returns false. Cancelling does nothing.
                if (Dialog.ShowDialog(this) == DialogResult.OK && !OpenDocument(Dialog.FileName))
                    MessageBox.Show(this, Dialog.FileName + " is not a machine document.", "Open");
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A document that was never saved has no FullPathName, so Save behaves as Save As.
            if (String.IsNullOrEmpty(Document.FullPathName))
                saveAsToolStripMenuItem_Click(sender, e);
            else
                SaveWithMessage(Document.FullPathName);
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog starts from the document's current Filename.
            using (var Dialog = new SaveFileDialog() { Filter = "Machine documents (*.xml)|*.xml", FileName = Document.Filename })
            {
                if (Dialog.ShowDialog(this) == DialogResult.OK)
                    SaveWithMessage(Dialog.FileName);
            }
        }

        private void SaveWithMessage(string Path)
        {
            if (!SaveDocument(Path))
                MessageBox.Show(this, "The document was not saved: the folder of " + Path + " does not exist.", "Save");
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addPIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureIOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockPanel1
            // 
            this.dockPanel1.AllowEndUserDocking = false;
            this.dockPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel1.Location = new System.Drawing.Point(0, 24);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Size = new System.Drawing.Size(800, 576);
            this.dockPanel1.TabIndex = 1;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.addPIDToolStripMenuItem,
            this.configureIOToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(800, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Text = "&New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Text = "Save &As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // addPIDToolStripMenuItem
            // 
            this.addPIDToolStripMenuItem.Name = "addPIDToolStripMenuItem";
            this.addPIDToolStripMenuItem.Text = "Add PID Controller";
            this.addPIDToolStripMenuItem.Click += new System.EventHandler(this.addPIDToolStripMenuItem_Click);
            // 
            // configureIOToolStripMenuItem
            // 
            this.configureIOToolStripMenuItem.Name = "configureIOToolStripMenuItem";
            this.configureIOToolStripMenuItem.Text = "Configure IO";
            this.configureIOToolStripMenuItem.Click += new System.EventHandler(this.configureIOToolStripMenuItem_Click);
            // 
            // parentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "parentForm";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
