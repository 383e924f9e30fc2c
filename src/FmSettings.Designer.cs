namespace UHF_Reader
{
    partial class FmSettings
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

        private void InitializeComponent()
        {
            this.TbShow = new System.Windows.Forms.TextBox();
            this.CbHop = new System.Windows.Forms.ComboBox();
            this.btnSetFre = new System.Windows.Forms.Button();
            this.CbFre = new System.Windows.Forms.ComboBox();
            this.TbPower = new System.Windows.Forms.TextBox();
            this.btnSetPower = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.trackBarPower = new System.Windows.Forms.TrackBar();
            this.labeldBm = new System.Windows.Forms.Label();
            this.btnOpenBeep = new System.Windows.Forms.Button();
            this.btnCloseBeep = new System.Windows.Forms.Button();
            this.groupBoxPower = new System.Windows.Forms.GroupBox();
            this.groupBoxFrequency = new System.Windows.Forms.GroupBox();
            this.groupBoxBeep = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPower)).BeginInit();
            this.groupBoxPower.SuspendLayout();
            this.groupBoxFrequency.SuspendLayout();
            this.groupBoxBeep.SuspendLayout();
            this.SuspendLayout();
            // 
            // TbShow
            // 
            this.TbShow.Location = new System.Drawing.Point(49, 294);
            this.TbShow.Multiline = true;
            this.TbShow.Name = "TbShow";
            this.TbShow.ReadOnly = true;
            this.TbShow.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TbShow.Size = new System.Drawing.Size(348, 77);
            this.TbShow.TabIndex = 22;
            // 
            // CbHop
            // 
            this.CbHop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbHop.FormattingEnabled = true;
            this.CbHop.Items.AddRange(new object[] {
            "Random",
            "Ascending",
            "Descending"});
            this.CbHop.Location = new System.Drawing.Point(40, 55);
            this.CbHop.Name = "CbHop";
            this.CbHop.Size = new System.Drawing.Size(167, 20);
            this.CbHop.TabIndex = 21;
            // 
            // btnSetFre
            // 
            this.btnSetFre.Location = new System.Drawing.Point(213, 27);
            this.btnSetFre.Name = "btnSetFre";
            this.btnSetFre.Size = new System.Drawing.Size(95, 23);
            this.btnSetFre.TabIndex = 20;
            this.btnSetFre.Text = "设置频率";
            this.btnSetFre.UseVisualStyleBackColor = true;
            this.btnSetFre.Click += new System.EventHandler(this.BtSetFre_Click);
            // 
            // CbFre
            // 
            this.CbFre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbFre.FormattingEnabled = true;
            this.CbFre.Items.AddRange(new object[] {
            "China 920-925 MHz",
            "China 840-845 MHz",
            "ETSI 865-868 MHz",
            "FCC 902-928 MHz",
            "Taiwan 922-928 MHz",
            "Korea 917-921 MHz",
            "Brazil 902-907 MHz",
            "Brazil 915-928 MHz",
            "913-917 MHz"});
            this.CbFre.Location = new System.Drawing.Point(40, 29);
            this.CbFre.Name = "CbFre";
            this.CbFre.Size = new System.Drawing.Size(167, 20);
            this.CbFre.TabIndex = 19;
            // 
            // TbPower
            // 
            this.TbPower.Location = new System.Drawing.Point(40, 69);
            this.TbPower.Name = "TbPower";
            this.TbPower.ReadOnly = true;
            this.TbPower.Size = new System.Drawing.Size(75, 21);
            this.TbPower.TabIndex = 18;
            this.TbPower.Text = "5";
            // 
            // btnSetPower
            // 
            this.btnSetPower.Location = new System.Drawing.Point(213, 68);
            this.btnSetPower.Name = "btnSetPower";
            this.btnSetPower.Size = new System.Drawing.Size(95, 23);
            this.btnSetPower.TabIndex = 17;
            this.btnSetPower.Text = "设置功率";
            this.btnSetPower.UseVisualStyleBackColor = true;
            this.btnSetPower.Click += new System.EventHandler(this.BtSetPower_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(253, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 15;
            this.label2.Text = "30dBm";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 16;
            this.label1.Text = "5dBm";
            // 
            // trackBarPower
            // 
            this.trackBarPower.LargeChange = 1;
            this.trackBarPower.Location = new System.Drawing.Point(40, 20);
            this.trackBarPower.Maximum = 30;
            this.trackBarPower.Minimum = 5;
            this.trackBarPower.Name = "trackBarPower";
            this.trackBarPower.Size = new System.Drawing.Size(268, 45);
            this.trackBarPower.TabIndex = 14;
            this.trackBarPower.Value = 5;
            this.trackBarPower.Scroll += new System.EventHandler(this.trackBarPower_Scroll);
            // 
            // labeldBm
            // 
            this.labeldBm.AutoSize = true;
            this.labeldBm.Location = new System.Drawing.Point(119, 73);
            this.labeldBm.Name = "labeldBm";
            this.labeldBm.Size = new System.Drawing.Size(23, 12);
            this.labeldBm.TabIndex = 23;
            this.labeldBm.Text = "dBm";
            // 
            // btnOpenBeep
            // 
            this.btnOpenBeep.Location = new System.Drawing.Point(213, 32);
            this.btnOpenBeep.Name = "btnOpenBeep";
            this.btnOpenBeep.Size = new System.Drawing.Size(95, 23);
            this.btnOpenBeep.TabIndex = 25;
            this.btnOpenBeep.Text = "打开蜂鸣器";
            this.btnOpenBeep.UseVisualStyleBackColor = true;
            this.btnOpenBeep.Click += new System.EventHandler(this.BtOpenBeep_Click);
            // 
            // btnCloseBeep
            // 
            this.btnCloseBeep.Location = new System.Drawing.Point(40, 32);
            this.btnCloseBeep.Name = "btnCloseBeep";
            this.btnCloseBeep.Size = new System.Drawing.Size(95, 23);
            this.btnCloseBeep.TabIndex = 24;
            this.btnCloseBeep.Text = "关闭蜂鸣器";
            this.btnCloseBeep.UseVisualStyleBackColor = true;
            this.btnCloseBeep.Click += new System.EventHandler(this.BtCloseBeep_Click);
            // 
            // groupBoxPower
            // 
            this.groupBoxPower.Controls.Add(this.trackBarPower);
            this.groupBoxPower.Controls.Add(this.label1);
            this.groupBoxPower.Controls.Add(this.label2);
            this.groupBoxPower.Controls.Add(this.labeldBm);
            this.groupBoxPower.Controls.Add(this.btnSetPower);
            this.groupBoxPower.Controls.Add(this.TbPower);
            this.groupBoxPower.Location = new System.Drawing.Point(49, 12);
            this.groupBoxPower.Name = "groupBoxPower";
            this.groupBoxPower.Size = new System.Drawing.Size(348, 103);
            this.groupBoxPower.TabIndex = 26;
            this.groupBoxPower.TabStop = false;
            this.groupBoxPower.Text = "功率";
            // 
            // groupBoxFrequency
            // 
            this.groupBoxFrequency.Controls.Add(this.CbFre);
            this.groupBoxFrequency.Controls.Add(this.btnSetFre);
            this.groupBoxFrequency.Controls.Add(this.CbHop);
            this.groupBoxFrequency.Location = new System.Drawing.Point(49, 121);
            this.groupBoxFrequency.Name = "groupBoxFrequency";
            this.groupBoxFrequency.Size = new System.Drawing.Size(348, 89);
            this.groupBoxFrequency.TabIndex = 27;
            this.groupBoxFrequency.TabStop = false;
            this.groupBoxFrequency.Text = "频率";
            // 
            // groupBoxBeep
            // 
            this.groupBoxBeep.Controls.Add(this.btnCloseBeep);
            this.groupBoxBeep.Controls.Add(this.btnOpenBeep);
            this.groupBoxBeep.Location = new System.Drawing.Point(49, 216);
            this.groupBoxBeep.Name = "groupBoxBeep";
            this.groupBoxBeep.Size = new System.Drawing.Size(348, 72);
            this.groupBoxBeep.TabIndex = 28;
            this.groupBoxBeep.TabStop = false;
            this.groupBoxBeep.Text = "蜂鸣器";
            // 
            // FmSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 387);
            this.Controls.Add(this.groupBoxBeep);
            this.Controls.Add(this.groupBoxFrequency);
            this.Controls.Add(this.groupBoxPower);
            this.Controls.Add(this.TbShow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.Settings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPower)).EndInit();
            this.groupBoxPower.ResumeLayout(false);
            this.groupBoxPower.PerformLayout();
            this.groupBoxFrequency.ResumeLayout(false);
            this.groupBoxBeep.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox TbShow;
        private System.Windows.Forms.ComboBox CbHop;
        private System.Windows.Forms.Button btnSetFre;
        private System.Windows.Forms.ComboBox CbFre;
        private System.Windows.Forms.TextBox TbPower;
        private System.Windows.Forms.Button btnSetPower;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TrackBar trackBarPower;
        private System.Windows.Forms.Label labeldBm;
        private System.Windows.Forms.Button btnOpenBeep;
        private System.Windows.Forms.Button btnCloseBeep;
        private System.Windows.Forms.GroupBox groupBoxPower;
        private System.Windows.Forms.GroupBox groupBoxFrequency;
        private System.Windows.Forms.GroupBox groupBoxBeep;
    }
}
