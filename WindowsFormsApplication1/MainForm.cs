/*
 * Keeps a list of device mappings and two catalog lists, and shows one row control per mapping in
 * a top-down scrolling panel. Rows are never created or removed directly. The plus button and a
 * row's own delete act on the mapping list, and the form adds or removes rows only in its handlers
 * for the list's added and removed events. Catalog files come in through a file dialog or through
 * the internal two-argument AddFCatEntry, which sets the new entry's path and alias and raises the
 * change notifications itself.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Main window: the device list, one DeviceMappingControl a row, and the two catalog lists
    /// that every row picks from.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Internal so the tests can drive the lists directly. The same three instances go to every
        /// row, so catalogs added after a row exists still reach it.
        /// </summary>
        internal readonly DeviceMappingList _deviceMappingList = new DeviceMappingList();
        internal readonly FCatEntryList _fcatEntryListDevice = new FCatEntryList();
        internal readonly FCatEntryList _fcatEntryListINIC = new FCatEntryList();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnAddDevice = new System.Windows.Forms.Button();
            this.btnAddDeviceFCat = new System.Windows.Forms.Button();
            this.btnAddINICFCat = new System.Windows.Forms.Button();
            this.flpDevices = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnAddDevice);
            this.pnlButtons.Controls.Add(this.btnAddDeviceFCat);
            this.pnlButtons.Controls.Add(this.btnAddINICFCat);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(1064, 40);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnAddDevice
            // 
            this.btnAddDevice.FlatAppearance.BorderSize = 0;
            this.btnAddDevice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddDevice.Font = new System.Drawing.Font("Arial", 21.75F, System.Drawing.FontStyle.Bold);
            this.btnAddDevice.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnAddDevice.Location = new System.Drawing.Point(2, 2);
            this.btnAddDevice.Name = "btnAddDevice";
            this.btnAddDevice.Size = new System.Drawing.Size(32, 34);
            this.btnAddDevice.TabIndex = 1;
            this.btnAddDevice.Text = "+";
            this.btnAddDevice.UseVisualStyleBackColor = true;
            this.btnAddDevice.Click += new System.EventHandler(this.btnAddDevice_Click);
            // 
            // btnAddDeviceFCat
            // 
            this.btnAddDeviceFCat.Location = new System.Drawing.Point(482, 8);
            this.btnAddDeviceFCat.Name = "btnAddDeviceFCat";
            this.btnAddDeviceFCat.Size = new System.Drawing.Size(240, 23);
            this.btnAddDeviceFCat.TabIndex = 2;
            this.btnAddDeviceFCat.Text = "Add device FCat...";
            this.btnAddDeviceFCat.UseVisualStyleBackColor = true;
            this.btnAddDeviceFCat.Click += new System.EventHandler(this.btnAddDeviceFCat_Click);
            // 
            // btnAddINICFCat
            // 
            this.btnAddINICFCat.Location = new System.Drawing.Point(731, 8);
            this.btnAddINICFCat.Name = "btnAddINICFCat";
            this.btnAddINICFCat.Size = new System.Drawing.Size(240, 23);
            this.btnAddINICFCat.TabIndex = 3;
            this.btnAddINICFCat.Text = "Add INIC FCat...";
            this.btnAddINICFCat.UseVisualStyleBackColor = true;
            this.btnAddINICFCat.Click += new System.EventHandler(this.btnAddINICFCat_Click);
            // 
            // flpDevices
            // 
            this.flpDevices.AutoScroll = true;
            this.flpDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpDevices.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpDevices.Name = "flpDevices";
            this.flpDevices.TabIndex = 4;
            this.flpDevices.WrapContents = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1064, 400);
            this.Controls.Add(this.flpDevices);
            this.Controls.Add(this.pnlButtons);
            this.Name = "MainForm";
            this.Text = "Device Mapping";
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private Panel pnlButtons;
        private Button btnAddDevice;
        private Button btnAddDeviceFCat;
        private Button btnAddINICFCat;
        private FlowLayoutPanel flpDevices;

        public MainForm()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent so that flpDevices exists before any handler
            // can add a row to it.
            _deviceMappingList.DeviceMappingAdded += deviceMappingList_DeviceMappingAdded;
            _deviceMappingList.DeviceMappingRemoved += deviceMappingList_DeviceMappingRemoved;
        }

        private void btnAddDevice_Click(object sender, EventArgs e)
        {
            _deviceMappingList.AddNew();
        }

        private void deviceMappingList_DeviceMappingAdded(object sender, DeviceMappingEventArgs e)
        {
            flpDevices.Controls.Add(new DeviceMappingControl(e.DeviceMapping, _deviceMappingList, _fcatEntryListDevice, _fcatEntryListINIC));
        }

        /// <summary>
        /// Takes out the row of the removed mapping. The row's own delete button is still inside its
        /// Click when this runs, so the row is disposed only after that click has returned.
        /// </summary>
        private void deviceMappingList_DeviceMappingRemoved(object sender, DeviceMappingEventArgs e)
        {
            // Every child of flpDevices is cast to DeviceMappingControl. A mapping with no row
            // falls through and nothing happens.
            foreach (DeviceMappingControl row in flpDevices.Controls)
            {
                if (row.DeviceMapping == e.DeviceMapping)
                {
                    flpDevices.Controls.Remove(row);
                    // Dispose is queued with BeginInvoke and runs the next time the message loop
                    // turns. The row's click handler is still on the stack here, so disposing now
                    // would destroy the control that is raising the event.
                    BeginInvoke(new MethodInvoker(row.Dispose));
                    return;
                }
            }
        }

        private void btnAddDeviceFCat_Click(object sender, EventArgs e)
        {
            AddFCatEntry(_fcatEntryListDevice);
        }

        private void btnAddINICFCat_Click(object sender, EventArgs e)
        {
            AddFCatEntry(_fcatEntryListINIC);
        }

        /// <summary>
        /// Asks for a catalog file and adds it to the list; cancelling adds nothing.
        /// </summary>
        private void AddFCatEntry(FCatEntryList fcatEntryList)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    AddFCatEntry(fcatEntryList, dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Assigning Path or Alias raises no event by itself, so each assignment is followed by its
        /// On...Changed call with the value it replaced. The alias is the file name without its
        /// last extension: "/catalogs/Inic.v2.xml" gives "Inic.v2".
        /// </summary>
        internal void AddFCatEntry(FCatEntryList fcatEntryList, string fileName)
        {
            FCatEntry fcatEntry = fcatEntryList.AddNew();
            string oldPath = fcatEntry.Path;
            fcatEntry.Path = fileName;
            fcatEntryList.OnPathChanged(fcatEntry, oldPath);
            string oldAlias = fcatEntry.Alias;
            fcatEntry.Alias = Path.GetFileNameWithoutExtension(fileName);
            fcatEntryList.OnAliasChanged(fcatEntry, oldAlias);
        }
    }
}
