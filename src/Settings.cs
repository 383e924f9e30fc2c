/*
 * Lets the user read and change the UHF reader's output power and frequency band through the
 * static Reader calls. When the form loads, it queries power and frequency, moves the slider and
 * combo boxes to match, and logs each result to TbShow. Each Set button sends the chosen value,
 * waits 200 ms and reads the setting back, so the log shows what the reader now holds. Both places
 * decode a frequency reply the same way: start MHz from the top 11 bits of a two-byte field, a kHz
 * offset from its low 5 bits, and the span from step and channel count.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UHF_Reader.Rfid;
using System.Threading;

namespace UHF_Reader
{
    public class Settings : Form
    {
        private TextBox TbShow;
        private ComboBox CbHop;
        private Button BtSetFre;
        private ComboBox CbFre;
        private TextBox TbPower;
        private Button BtSetPower;
        private Label label2;
        private Label label1;
        private TrackBar trackBarPower;
        private Label label3;
        /// <summary>
        /// Stays null unless components are added to it; Dispose releases it only when it is set.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Settings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A failed read only logs a message and leaves the control at its initial value, for
        /// example the slider at 5 and TbPower showing 5.
        /// </summary>
        private void Settings_Load(object sender, EventArgs e)
        {
            ///获取功率
            byte[] power = new byte[1];                                //存放功率值
            // GetPower fills power[0] through the ref; the one-element array only serves as a byte
            // slot.
            if(Reader.GetPower(ref power[0]))                        //获取功率
            {
                TbPower.Text = System.Convert.ToString(power[0]);
	            // A value outside 5..30 puts the slider at the nearer end; TbPower keeps the value read.
	            trackBarPower.Value = Math.Max(trackBarPower.Minimum, Math.Min(trackBarPower.Maximum, power[0]));
                AddTxt("读取功率成功, 功率为："+power[0] +"dBm");
            }
            else
            {
                AddTxt("读取功率失败");
            }
            // Blocks the UI thread for 200 ms between the power query and the frequency query.
            Thread.Sleep(200);

            byte[] band = new byte[1];				//射频段参数
            byte[] paramFreOrChl = new byte[1];		//频道或频率参数
            byte[] RFC_ST = new byte[2];			//425E(1)宽带射频起始频率
            byte[] RFC_STP = new byte[1];			//宽带射频频率步进值
            byte[] RFC_Count = new byte[1];          //通道数量
            byte[] hop = new byte[1];                //是否采用随机跳频

            if(Reader.GetFrequency(band,paramFreOrChl,RFC_ST,RFC_Count,RFC_STP,hop))   //获取频率参数
            {
                int iFreMainZ = 0;
                int iFreSubZ = 0;
                int iFreMainZ_Max = 0;
                int iFreSubZ_Max = 0;
                string RF_Band;

                // Start MHz is RFC_ST[0] times 8 plus the top 3 bits of RFC_ST[1]; for 0x70, 0xC6
                // that is 896 + 6 = 902.
                iFreMainZ = (RFC_ST[0] << 3) + (RFC_ST[1] >> 5);
                // paramFreOrChl sets the kHz unit for the low 5 bits and for each step: 0 means 50
                // kHz and any other value 125 kHz. With 0xC6 and 125 kHz, the start offset is 6 ×
                // 125 = 750 kHz.
                if (paramFreOrChl[0] == 0) 
                { 
                    iFreSubZ = 50 * (RFC_ST[1] & 0x1F);
                    // The span is unit × step × (count − 1); step 4 with 51 channels at 125 kHz
                    // gives 25000 kHz.
                    iFreSubZ_Max = 50 * RFC_STP[0] * (RFC_Count[0] - 1); 
                
                }
                else 
                { 
                    iFreSubZ = 125 * (RFC_ST[1] & 0x1F);
                    iFreSubZ_Max = 125 * RFC_STP[0] * (RFC_Count[0] - 1);              
                }
                // The start offset plus the span is split back into whole MHz and leftover kHz:
                // 750 + 25000 = 25750 gives 902 + 25 = 927 MHz and 750 kHz, so the text reads
                // 902.750 - 927.750 MHz.
                iFreMainZ_Max =iFreMainZ + (iFreSubZ + iFreSubZ_Max) / 1000;
                iFreSubZ_Max = (iFreSubZ + iFreSubZ_Max) % 1000;
                // The kHz part is zero-padded, so 50 kHz prints as ".050". The band strings
                // below must match this exact text.
                RF_Band = iFreMainZ + "." + iFreSubZ.ToString("000") + " - " + iFreMainZ_Max+ "." + iFreSubZ_Max.ToString("000") + " MHz";


                AddTxt("读取频率成功, \r\n频率为："+RF_Band );
		        // Hop bytes 0 and 1 match the CbHop items Random and Ascending; any other value
		        // selects Descending.
		        if (hop[0] == 0) CbHop.SelectedIndex = 0;
		        else if (hop[0] == 1) CbHop.SelectedIndex = 1;
                else CbHop.SelectedIndex = 2;

                // Bands 0-2 select their combo rows directly. Other bands are recognised only by
                // their decoded range text, and a range that matches none of them leaves CbFre
                // unchanged.
                if (band[0] == 0) { CbFre.SelectedIndex = 0; }
                else if (band[0] == 1) { CbFre.SelectedIndex = 1; }
                else if (band[0] == 2) { CbFre.SelectedIndex = 2; }
                else
                {
                    if (RF_Band == "902.750 - 927.750 MHz") CbFre.SelectedIndex = 3;
                    else if (RF_Band == "922.750 - 927.750 MHz") CbFre.SelectedIndex = 4;
                    else if (RF_Band == "917.300 - 920.900 MHz") CbFre.SelectedIndex = 5;
                    else if (RF_Band == "902.750 - 906.750 MHz") CbFre.SelectedIndex = 6;
                    else if (RF_Band == "915.750 - 927.750 MHz") CbFre.SelectedIndex = 7;
                    else if (RF_Band == "913.000 - 917.000 MHz") CbFre.SelectedIndex = 8;
                }
            }
            else
            {
                AddTxt("读取频率失败");
            }     

        }

        /// <summary>
        /// Sends the slider value rather than the text box, then reads the power back so TbPower
        /// and the slider show what the reader reports.
        /// </summary>
        private void BtSetPower_Click(object sender, EventArgs e)
        {
            byte[] power = new byte[1];                           //存放功率值

            // The slider range of 5..30 always fits in a byte.
            byte btPower = (byte)trackBarPower.Value;

            if (Reader.SetPower(btPower))                        //设置功率
            {
                AddTxt("设置功率成功");

                Thread.Sleep(200);

                if (Reader.GetPower(ref power[0]))                        //获取功率
                {
                    TbPower.Text = System.Convert.ToString(power[0]);
	                trackBarPower.Value = Math.Max(trackBarPower.Minimum, Math.Min(trackBarPower.Maximum, power[0]));
                    AddTxt("读取功率成功, 功率为："+power[0] +"dBm");
                }
                else
                {
                    AddTxt("读取功率失败");
                }
            }
            else
            {
                AddTxt("设置功率失败");
            }
        }

        private void BtSetFre_Click(object sender, EventArgs e)
        {
            int index = CbFre.SelectedIndex;
            // The cast happens before the check, so -1 becomes 255, but the check below returns
            // before anything is sent.
            byte hop = (byte)CbHop.SelectedIndex;
            // With no band or no hop order selected nothing is sent.
            if (index < 0 || CbHop.SelectedIndex < 0)
            {
                AddTxt("设置频率失败");
                return;
            }
            // These defaults are replaced by the switch, since CbFre holds nine items and every
            // index from 0 to 8 has a case.
            byte RF_Band = 4;
            byte[] RF_ST = new byte[2];
	        byte RF_FreOrChl = 1;
	        byte RF_Count = 21;
	        byte RF_STP = 2;
            byte[] band = new byte[1];

            byte[] paramFreOrChl = new byte[1];       //频道或频率参数
            byte[] RFC_STP = new byte[1];			 //宽带射频频率步进值
            byte[] RFC_Count = new byte[1];           //通道数量
            byte[] hop_q = new byte[1];               //是否采用随机跳频

            // Indexes 0-2 select a built-in band and send zeroed range fields. Indexes 3-8 use
            // band 0x04 with an explicit sub-step size, start, channel count and step. These
            // rows must stay in the same order as the CbFre items.
            switch (index)
            {
                case 0: RF_Band = 0x00; RF_FreOrChl = 0x00; RF_Count = 0x00; RF_STP = 0x00; RF_ST[0] = 0x00; RF_ST[1] = 0x00; break;
                case 1: RF_Band = 0x01; RF_FreOrChl = 0x00; RF_Count = 0x00; RF_STP = 0x00; RF_ST[0] = 0x00; RF_ST[1] = 0x00; break;
                case 2: RF_Band = 0x02; RF_FreOrChl = 0x00; RF_Count = 0x00; RF_STP = 0x00; RF_ST[0] = 0x00; RF_ST[1] = 0x00; break;

                // Case 5 worked through: 0x72, 0xA6 decode to 917 MHz plus 6 × 50 = 300 kHz, and 7
                // channels at step 12 add 50 × 12 × 6 = 3600 kHz. That gives 917.300 - 920.900
                // MHz, the text that Settings_Load maps back to index 5.
                case 3: RF_Band = 0x04; RF_FreOrChl = 0x01; RF_Count = 0x33; RF_STP = 0x04; RF_ST[0] = 0x70; RF_ST[1] = 0xC6; break;
                case 4: RF_Band = 0x04; RF_FreOrChl = 0x01; RF_Count = 0x0B; RF_STP = 0x04; RF_ST[0] = 0x73; RF_ST[1] = 0x46; break;
                case 5: RF_Band = 0x04; RF_FreOrChl = 0x00; RF_Count = 0x07; RF_STP = 0x0C; RF_ST[0] = 0x72; RF_ST[1] = 0xA6; break;
                case 6: RF_Band = 0x04; RF_FreOrChl = 0x01; RF_Count = 0x09; RF_STP = 0x04; RF_ST[0] = 0x70; RF_ST[1] = 0xC6; break;
                case 7: RF_Band = 0x04; RF_FreOrChl = 0x01; RF_Count = 0x19; RF_STP = 0x04; RF_ST[0] = 0x72; RF_ST[1] = 0x66; break;
                case 8: RF_Band = 0x04; RF_FreOrChl = 0x01; RF_Count = 0x09; RF_STP = 0x04; RF_ST[0] = 0x72; RF_ST[1] = 0x20; break;
            }

            if (Reader.SetFrequency(RF_Band,RF_FreOrChl,RF_ST,RF_Count,RF_STP,hop))    //设置频率
            {
                AddTxt("设置频率成功");

                Thread.Sleep(200);

                // The read-back writes into RF_ST and overwrites the bytes just sent; only its
                // decoded range reaches the log.
                if (Reader.GetFrequency(band,paramFreOrChl,RF_ST,RFC_Count,RFC_STP,hop_q))
                {
                    int iFreMainZ = 0;
                    int iFreSubZ = 0;
                    int iFreMainZ_Max = 0;
                    int iFreSubZ_Max = 0;
                    string RF_Bands;

                    // This is the same decode as in Settings_Load, so any change to the formula
                    // has to be made in both places.
                    iFreMainZ = (RF_ST[0] << 3) + (RF_ST[1] >> 5);
                    if (paramFreOrChl[0] == 0) 
                    { 
                        iFreSubZ = 50 * (RF_ST[1] & 0x1F);
                        iFreSubZ_Max = 50 * RFC_STP[0] * (RFC_Count[0] - 1); 
                
                    }
                    else 
                    { 
                        iFreSubZ = 125 * (RF_ST[1] & 0x1F);
                        iFreSubZ_Max = 125 * RFC_STP[0] * (RFC_Count[0] - 1);
                    }
                    iFreMainZ_Max =iFreMainZ + (iFreSubZ + iFreSubZ_Max) / 1000;
                    iFreSubZ_Max = (iFreSubZ + iFreSubZ_Max) % 1000;
                    RF_Bands = iFreMainZ + "." + iFreSubZ.ToString("000") + " - " + iFreMainZ_Max+ "." + iFreSubZ_Max.ToString("000") + " MHz";


                    AddTxt("读取频率成功, \r\n频率为：" + RF_Bands); 
                }
                else
                {
                    AddTxt("读取频率失败");
                }        
            }
            else
            {
                AddTxt("设置频率失败");
            }           
        }

        /// <summary>
        /// 更改功率的滚动条
        /// </summary>
        private void trackBarPower_Scroll(object sender, EventArgs e)
        {
            // Mirrors the slider into TbPower while it is dragged; nothing reaches the reader
            // until BtSetPower is clicked.
            TbPower.Text = System.Convert.ToString(trackBarPower.Value);
        }

        /// <summary>
        /// Puts each message on its own line; TbShow is read-only, so this method is the only
        /// writer.
        /// </summary>
        private void AddTxt(string txt)
        {
            TbShow.AppendText(txt + "\r\n");
        }

        /// <summary>
        /// Releases the components container when it exists before the base form cleans up its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the Load, Scroll and both Click handlers. The item order
        /// of CbHop fixes the hop byte that is sent (Random 0, Ascending 1, Descending 2), and the
        /// order of CbFre must match the switch in BtSetFre_Click. TbPower starts at "5" to agree
        /// with the slider's initial value.
        /// </summary>
        private void InitializeComponent()
        {
            this.TbShow = new System.Windows.Forms.TextBox();
            this.CbHop = new System.Windows.Forms.ComboBox();
            this.BtSetFre = new System.Windows.Forms.Button();
            this.CbFre = new System.Windows.Forms.ComboBox();
            this.TbPower = new System.Windows.Forms.TextBox();
            this.BtSetPower = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.trackBarPower = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPower)).BeginInit();
            this.SuspendLayout();
            // 
            // TbShow
            // 
            this.TbShow.Location = new System.Drawing.Point(99, 197);
            this.TbShow.Multiline = true;
            this.TbShow.Name = "TbShow";
            this.TbShow.ReadOnly = true;
            this.TbShow.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TbShow.Size = new System.Drawing.Size(248, 56);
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
            this.CbHop.Location = new System.Drawing.Point(99, 171);
            this.CbHop.Name = "CbHop";
            this.CbHop.Size = new System.Drawing.Size(167, 20);
            this.CbHop.TabIndex = 21;
            // 
            // BtSetFre
            // 
            this.BtSetFre.Location = new System.Drawing.Point(272, 143);
            this.BtSetFre.Name = "BtSetFre";
            this.BtSetFre.Size = new System.Drawing.Size(75, 23);
            this.BtSetFre.TabIndex = 20;
            this.BtSetFre.Text = "设置频率";
            this.BtSetFre.UseVisualStyleBackColor = true;
            this.BtSetFre.Click += new System.EventHandler(this.BtSetFre_Click);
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
            this.CbFre.Location = new System.Drawing.Point(99, 145);
            this.CbFre.Name = "CbFre";
            this.CbFre.Size = new System.Drawing.Size(167, 20);
            this.CbFre.TabIndex = 19;
            // 
            // TbPower
            // 
            this.TbPower.Location = new System.Drawing.Point(99, 92);
            this.TbPower.Name = "TbPower";
            this.TbPower.ReadOnly = true;
            this.TbPower.Size = new System.Drawing.Size(75, 21);
            this.TbPower.TabIndex = 18;
            this.TbPower.Text = "5";
            // 
            // BtSetPower
            // 
            this.BtSetPower.Location = new System.Drawing.Point(272, 90);
            this.BtSetPower.Name = "BtSetPower";
            this.BtSetPower.Size = new System.Drawing.Size(75, 23);
            this.BtSetPower.TabIndex = 17;
            this.BtSetPower.Text = "设置功率";
            this.BtSetPower.UseVisualStyleBackColor = true;
            this.BtSetPower.Click += new System.EventHandler(this.BtSetPower_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(312, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 15;
            this.label2.Text = "30dBm";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(97, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 16;
            this.label1.Text = "5dBm";
            // 
            // trackBarPower
            // 
            this.trackBarPower.LargeChange = 1;
            this.trackBarPower.Location = new System.Drawing.Point(99, 11);
            this.trackBarPower.Maximum = 30;
            this.trackBarPower.Minimum = 5;
            this.trackBarPower.Name = "trackBarPower";
            this.trackBarPower.Size = new System.Drawing.Size(248, 45);
            this.trackBarPower.TabIndex = 14;
            this.trackBarPower.Value = 5;
            this.trackBarPower.Scroll += new System.EventHandler(this.trackBarPower_Scroll);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(178, 98);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 12);
            this.label3.TabIndex = 23;
            this.label3.Text = "dBm";
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 264);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TbShow);
            this.Controls.Add(this.CbHop);
            this.Controls.Add(this.BtSetFre);
            this.Controls.Add(this.CbFre);
            this.Controls.Add(this.TbPower);
            this.Controls.Add(this.BtSetPower);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.trackBarPower);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.Settings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPower)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
