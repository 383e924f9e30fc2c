namespace UHF_Reader
{
    partial class FmUpdate
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnUpdate = new System.Windows.Forms.Button();
            this.PBUpdate = new System.Windows.Forms.ProgressBar();
            this.labelProgress = new System.Windows.Forms.Label();
            this.btnScan = new System.Windows.Forms.Button();
            this.tbBin = new System.Windows.Forms.TextBox();
            this.labelBin = new System.Windows.Forms.Label();
            this.OpenFileDialogBin = new System.Windows.Forms.OpenFileDialog();
            this.labelPort = new System.Windows.Forms.Label();
            this.cbBoxDevices = new System.Windows.Forms.ComboBox();
            this.tbShow = new System.Windows.Forms.TextBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.rbnCOM = new System.Windows.Forms.RadioButton();
            this.rbnHID = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();

            this.btnUpdate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnUpdate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnUpdate.Location = new System.Drawing.Point(512, 125);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(72, 23);
            this.btnUpdate.TabIndex = 139;
            this.btnUpdate.Text = "升级";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.BtUpdate_Click);

            this.PBUpdate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PBUpdate.Location = new System.Drawing.Point(76, 125);
            this.PBUpdate.Name = "PBUpdate";
            this.PBUpdate.Size = new System.Drawing.Size(430, 23);
            this.PBUpdate.TabIndex = 142;

            this.labelProgress.AutoSize = true;
            this.labelProgress.BackColor = System.Drawing.Color.Transparent;
            this.labelProgress.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelProgress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelProgress.Location = new System.Drawing.Point(22, 130);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(29, 12);
            this.labelProgress.TabIndex = 141;
            this.labelProgress.Text = "进度";

            this.btnScan.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnScan.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnScan.Location = new System.Drawing.Point(512, 90);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(72, 23);
            this.btnScan.TabIndex = 138;
            this.btnScan.Text = "浏览";
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new System.EventHandler(this.BtScan_Click);
            
            this.tbBin.Location = new System.Drawing.Point(76, 91);
            this.tbBin.Name = "tbBin";
            this.tbBin.Size = new System.Drawing.Size(430, 21);
            this.tbBin.TabIndex = 137;

            this.labelBin.AutoSize = true;
            this.labelBin.BackColor = System.Drawing.Color.Transparent;
            this.labelBin.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelBin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelBin.Location = new System.Drawing.Point(22, 95);
            this.labelBin.Name = "labelBin";
            this.labelBin.Size = new System.Drawing.Size(53, 12);
            this.labelBin.TabIndex = 140;
            this.labelBin.Text = "Bin File";

            this.OpenFileDialogBin.DefaultExt = "bin";
            this.OpenFileDialogBin.FileName = ".bin";
            this.OpenFileDialogBin.Filter = "bin文件 (*.bin)|*.bin";


            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(22, 63);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(29, 12);
            this.labelPort.TabIndex = 144;
            this.labelPort.Text = "Port";

            this.cbBoxDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBoxDevices.FormattingEnabled = true;
            this.cbBoxDevices.Location = new System.Drawing.Point(76, 59);
            this.cbBoxDevices.Name = "cbBoxDevices";
            this.cbBoxDevices.Size = new System.Drawing.Size(508, 20);
            this.cbBoxDevices.TabIndex = 143;

            this.tbShow.Location = new System.Drawing.Point(17, 154);
            this.tbShow.Multiline = true;
            this.tbShow.Name = "tbShow";
            this.tbShow.ReadOnly = true;
            this.tbShow.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbShow.Size = new System.Drawing.Size(567, 104);
            this.tbShow.TabIndex = 145;

            this.btnRefresh.Location = new System.Drawing.Point(509, 23);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 148;
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);

            this.rbnCOM.AutoSize = true;
            this.rbnCOM.Checked = true;
            this.rbnCOM.Location = new System.Drawing.Point(208, 26);
            this.rbnCOM.Name = "rbnCOM";
            this.rbnCOM.Size = new System.Drawing.Size(83, 16);
            this.rbnCOM.TabIndex = 147;
            this.rbnCOM.TabStop = true;
            this.rbnCOM.Text = "Serialport";
            this.rbnCOM.UseVisualStyleBackColor = true;

            this.rbnHID.AutoSize = true;
            this.rbnHID.Location = new System.Drawing.Point(76, 26);
            this.rbnHID.Name = "rbnHID";
            this.rbnHID.Size = new System.Drawing.Size(41, 16);
            this.rbnHID.TabIndex = 146;
            this.rbnHID.Text = "HID";
            this.rbnHID.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(601, 276);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.rbnCOM);
            this.Controls.Add(this.rbnHID);
            this.Controls.Add(this.tbShow);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.cbBoxDevices);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.PBUpdate);
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.btnScan);
            this.Controls.Add(this.tbBin);
            this.Controls.Add(this.labelBin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FmUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "固件升级";
            this.Load += new System.EventHandler(this.FmUpdate_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.ProgressBar PBUpdate;
        private System.Windows.Forms.Label labelProgress;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.TextBox tbBin;
        private System.Windows.Forms.Label labelBin;
        private System.Windows.Forms.OpenFileDialog OpenFileDialogBin;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.ComboBox cbBoxDevices;
        private System.Windows.Forms.TextBox tbShow;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.RadioButton rbnCOM;
        private System.Windows.Forms.RadioButton rbnHID;
    }
}
