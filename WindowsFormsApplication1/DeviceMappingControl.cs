/*
 * Shows and edits one DeviceMapping as a single row. Two drop-down lists choose a device catalog
 * and an INIC catalog by alias. A combo box offers the serial port names found when the row is
 * built, and a button asks the owning DeviceMappingList to delete the mapping. The full
 * constructor fills the catalog boxes from two shared FCatEntryLists and subscribes to their
 * change events, so renamed or newly named entries show up in this row. Dispose unsubscribes those
 * handlers, and each selection is written straight into the mapping's string properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

namespace WindowsFormsApplication1
{
    public class DeviceMappingControl : UserControl
    {
        /// <summary>
        /// Set only by the four-argument constructor; with the parameterless one both lists stay
        /// null, and the null check in Dispose then skips unsubscribing.
        /// </summary>
        private readonly FCatEntryList _fcatEntryListDevice;
        private readonly FCatEntryList _fcatEntryListINIC;
        /// <summary>
        /// The mapping that both catalog boxes write their selected alias into; it is exposed
        /// read-only through the DeviceMapping property.
        /// </summary>
        private DeviceMapping _deviceMapping;
        private DeviceMappingList _deviceMappingList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Only the device list is tested for null, because the constructor that sets it also
            // sets the INIC list.
            if (disposing && _fcatEntryListDevice != null)
            {
                // A row that is disposed no longer handles the shared lists' events.
                _fcatEntryListDevice.AliasChanged -= fcatEntryListDeviceAlias_Changed;
                _fcatEntryListDevice.PathChanged -= fcatEntryListDevicePath_Changed;
                _fcatEntryListINIC.AliasChanged -= fcatEntryListINICAlias_Changed;
                _fcatEntryListINIC.PathChanged -= fcatEntryListINICPath_Changed;
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.cbDeviceFCat = new System.Windows.Forms.ComboBox();
            this.cbINICFCat = new System.Windows.Forms.ComboBox();
            this.cbCOMPort = new System.Windows.Forms.ComboBox();
            this.lbInfo = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.btnDeleteDevice = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbDeviceFCat
            // 
            this.cbDeviceFCat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDeviceFCat.FormattingEnabled = true;
            this.cbDeviceFCat.Location = new System.Drawing.Point(479, 8);
            this.cbDeviceFCat.Name = "cbDeviceFCat";
            this.cbDeviceFCat.Size = new System.Drawing.Size(240, 21);
            this.cbDeviceFCat.TabIndex = 10;
            this.cbDeviceFCat.SelectedIndexChanged += new System.EventHandler(this.cbDeviceFCat_SelectedIndexChanged);
            // 
            // cbINICFCat
            // 
            this.cbINICFCat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbINICFCat.FormattingEnabled = true;
            this.cbINICFCat.Location = new System.Drawing.Point(728, 8);
            this.cbINICFCat.Name = "cbINICFCat";
            this.cbINICFCat.Size = new System.Drawing.Size(240, 21);
            this.cbINICFCat.TabIndex = 12;
            this.cbINICFCat.SelectedIndexChanged += new System.EventHandler(this.cbINICFCat_SelectedIndexChanged);
            // 
            // cbCOMPort
            // 
            this.cbCOMPort.FormattingEnabled = true;
            this.cbCOMPort.Location = new System.Drawing.Point(295, 8);
            this.cbCOMPort.Name = "cbCOMPort";
            this.cbCOMPort.Size = new System.Drawing.Size(175, 21);
            this.cbCOMPort.TabIndex = 9;
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbInfo.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lbInfo.Location = new System.Drawing.Point(977, 10);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(31, 17);
            this.lbInfo.TabIndex = 13;
            this.lbInfo.Text = "Info";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Times New Roman", 11F);
            this.label1.Location = new System.Drawing.Point(286, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 17);
            this.label1.TabIndex = 14;
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(37, 9);
            this.tbName.Name = "tbName";
            this.tbName.ReadOnly = true;
            this.tbName.Size = new System.Drawing.Size(240, 20);
            this.tbName.TabIndex = 15;
            // 
            // btnDeleteDevice
            // 
            this.btnDeleteDevice.FlatAppearance.BorderSize = 0;
            this.btnDeleteDevice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteDevice.Font = new System.Drawing.Font("Arial", 21.75F, System.Drawing.FontStyle.Bold);
            this.btnDeleteDevice.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnDeleteDevice.Location = new System.Drawing.Point(-1, -4);
            this.btnDeleteDevice.Name = "btnDeleteDevice";
            this.btnDeleteDevice.Size = new System.Drawing.Size(32, 34);
            this.btnDeleteDevice.TabIndex = 16;
            this.btnDeleteDevice.Text = "-";
            this.btnDeleteDevice.UseVisualStyleBackColor = true;
            this.btnDeleteDevice.Click += new System.EventHandler(this.btnDeleteDevice_Click);
            // 
            // DeviceMappingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDeleteDevice);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.cbINICFCat);
            this.Controls.Add(this.cbDeviceFCat);
            this.Controls.Add(this.cbCOMPort);
            this.Name = "DeviceMappingControl";
            this.Size = new System.Drawing.Size(1034, 37);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

		private System.ComponentModel.IContainer components = null;
        private Label lbInfo;
        private ComboBox cbDeviceFCat;
        private ComboBox cbINICFCat;
        private ComboBox cbCOMPort;
        private Label label1;
        private TextBox tbName;
        private Button btnDeleteDevice;

       
        /// <summary>
        /// The port list is read once here, so ports that appear later are not offered until a new
        /// row is created.
        /// </summary>
        public DeviceMappingControl()
        {
            InitializeComponent();

            string[] comPortList = SerialPort.GetPortNames(); //Holt die verfügbaren COMß
            foreach (String comPort in comPortList)
            {
                cbCOMPort.Items.Add(comPort);
            }
        }
        public DeviceMapping DeviceMapping
            {
	            get { return _deviceMapping;}
            }
           

        /// <summary>
        /// Chaining to this() creates the child controls and fills the COM port box before the
        /// catalog boxes are touched.
        /// </summary>
        public DeviceMappingControl(DeviceMapping deviceMapping,DeviceMappingList deviceMappingList,FCatEntryList fcatEntryListDevice,FCatEntryList fcatEntryListINIC) : this()
        {
            _deviceMapping = deviceMapping;
            _deviceMappingList = deviceMappingList;

            // Both catalog boxes are DropDownList, so setting Text only selects an entry that is
            // already in Items: the catalogs that exist are put in first.
            foreach (FCatEntry fcatEntry in fcatEntryListINIC)
            {
                this.cbINICFCat.Items.Add(fcatEntry.Alias);
            }
            foreach (FCatEntry fcatEntry in fcatEntryListDevice)
            {
                this.cbDeviceFCat.Items.Add(fcatEntry.Alias);
            }
            // A matching Text raises SelectedIndexChanged, which writes the same alias back into
            // the mapping, so _deviceMapping must already be assigned above this line.
            this.cbINICFCat.Text = _deviceMapping.INICFCat;
            this.cbDeviceFCat.Text = _deviceMapping.DeviceFCat;

            
            // set device index
            this._fcatEntryListDevice = fcatEntryListDevice;
            this._fcatEntryListINIC = fcatEntryListINIC;

            // register FCatEntry changed events
            _fcatEntryListDevice.AliasChanged += fcatEntryListDeviceAlias_Changed;
            _fcatEntryListDevice.PathChanged += fcatEntryListDevicePath_Changed;

            // Each list holds a reference to the handler until Dispose unsubscribes it.
            _fcatEntryListINIC.AliasChanged += fcatEntryListINICAlias_Changed;
            _fcatEntryListINIC.PathChanged += fcatEntryListINICPath_Changed;
         }
  
        ~DeviceMappingControl()
        {
           
        }

        /// <summary>
        /// A renamed entry's alias replaces its old one in the box; a new entry's alias is appended.
        /// </summary>
        private void fcatEntryListINICAlias_Changed(object sender, FCatEntryChangedEventArgs e)
        {
            String alias = e.FCatEntry.Alias;
            System.Diagnostics.Debug.Write(alias);
            // Suppose the box holds "A", "B" and "C" and entry "B" is renamed "X": IndexOf("B") is
            // 1, so item 1 becomes "X". An OldValue of null, or one not found in the box, appends
            // the alias instead. With duplicate aliases, IndexOf finds only the first.
            int index = e.OldValue == null ? -1 : this.cbINICFCat.Items.IndexOf(e.OldValue);
            if (index < 0)
                this.cbINICFCat.Items.Add(alias);
            else
            {
                this.cbINICFCat.Items[index] = alias;
                // A selected catalog that is renamed stays chosen under its new alias.
                if (this.cbINICFCat.SelectedIndex == index)
                    _deviceMapping.INICFCat = alias;
            }
        }

        /// <summary>
        /// PathChanged passes FCatEntryChangedEventArgs, and delegate contravariance lets this
        /// handler, which takes the base FCatEntryEventArgs, subscribe to it.
        /// </summary>
        private void fcatEntryListINICPath_Changed(object sender, FCatEntryEventArgs e)
        {
            
        }

        private void fcatEntryListDeviceAlias_Changed(object sender, FCatEntryChangedEventArgs e)
        {
            String alias = e.FCatEntry.Alias;
            System.Diagnostics.Debug.Write(alias);
            int index = e.OldValue == null ? -1 : this.cbDeviceFCat.Items.IndexOf(e.OldValue);
            if (index < 0)
                this.cbDeviceFCat.Items.Add(alias);
            else
            {
                this.cbDeviceFCat.Items[index] = alias;
                // A selected catalog that is renamed stays chosen under its new alias.
                if (this.cbDeviceFCat.SelectedIndex == index)
                    _deviceMapping.DeviceFCat = alias;
            }
        }

        private void fcatEntryListDevicePath_Changed(object sender, FCatEntryEventArgs e)
        {

        }

        private void cbDeviceFCat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items hold only alias strings, so the cast succeeds; with no selection SelectedItem
            // is null and DeviceFCat becomes null.
            _deviceMapping.DeviceFCat = (String)cbDeviceFCat.SelectedItem;
        }

        private void cbINICFCat_SelectedIndexChanged(object sender, EventArgs e)
        {
            _deviceMapping.INICFCat = (String)cbINICFCat.SelectedItem;
        }

        private void btnDeleteDevice_Click(object sender, EventArgs e)
        {
            try
            {
                // If Delete throws, the exception text is shown and the row and its mapping are
                // left as they were.
                this._deviceMappingList.Delete(_deviceMapping);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Deleting not possible" + ex.ToString());
                return;
            }
        }
    }
}
