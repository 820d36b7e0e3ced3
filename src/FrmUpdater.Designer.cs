namespace SolraTix.FirmwareUpdater
{
    partial class FrmUpdater
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btConnectDevice = new System.Windows.Forms.Button();
            this.cmbComPorts = new System.Windows.Forms.ComboBox();
            this.cmbFirmware = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btBurn = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btConnectDevice
            // 
            this.btConnectDevice.Location = new System.Drawing.Point(127, 63);
            this.btConnectDevice.Name = "btConnectDevice";
            this.btConnectDevice.Size = new System.Drawing.Size(172, 34);
            this.btConnectDevice.TabIndex = 0;
            this.btConnectDevice.Text = "Refresh COM-list";
            this.btConnectDevice.UseVisualStyleBackColor = true;
            this.btConnectDevice.Click += new System.EventHandler(this.btConnectDevice_Click);
            // 
            // cmbComPorts
            // 
            this.cmbComPorts.FormattingEnabled = true;
            this.cmbComPorts.Location = new System.Drawing.Point(333, 63);
            this.cmbComPorts.Name = "cmbComPorts";
            this.cmbComPorts.Size = new System.Drawing.Size(505, 33);
            this.cmbComPorts.TabIndex = 1;
            // 
            // cmbFirmware
            // 
            this.cmbFirmware.FormattingEnabled = true;
            this.cmbFirmware.Location = new System.Drawing.Point(333, 144);
            this.cmbFirmware.Name = "cmbFirmware";
            this.cmbFirmware.Size = new System.Drawing.Size(206, 33);
            this.cmbFirmware.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label1.Location = new System.Drawing.Point(153, 152);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(146, 25);
            this.label1.TabIndex = 3;
            this.label1.Text = "Firmware version";
            // 
            // btBurn
            // 
            this.btBurn.Location = new System.Drawing.Point(367, 213);
            this.btBurn.Name = "btBurn";
            this.btBurn.Size = new System.Drawing.Size(141, 58);
            this.btBurn.TabIndex = 4;
            this.btBurn.Text = "Burn";
            this.btBurn.UseVisualStyleBackColor = true;
            this.btBurn.Click += new System.EventHandler(this.btBurn_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.DarkSlateGray;
            this.pictureBox1.Image = global::SolraTix.FirmwareUpdater.Properties.Resources.Logo_no_bck_full_v4;
            this.pictureBox1.Location = new System.Drawing.Point(824, 196);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(198, 113);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // FrmUpdater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1034, 320);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btBurn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbFirmware);
            this.Controls.Add(this.cmbComPorts);
            this.Controls.Add(this.btConnectDevice);
            this.Name = "FrmUpdater";
            this.Text = "SolraTix Firmware Updater";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btConnectDevice;
        private System.Windows.Forms.ComboBox cmbComPorts;
        private System.Windows.Forms.ComboBox cmbFirmware;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btBurn;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
