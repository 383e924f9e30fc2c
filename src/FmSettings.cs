/*
 * Settings window that reads and changes a UHF reader's output power, frequency band with hopping
 * order, and beeper through the static Rfid.Reader calls. On load it applies the configured UI
 * culture, relabels controls from Resource1, then queries power and frequency and sets the track
 * bar and both combo boxes to match. Each set button sends one command, pauses 200 ms on the UI
 * thread, and reads the value back so the log shows what the reader actually holds; the beeper
 * buttons instead follow the set with SaveReg. TbShow, fed through AddToShow, collects every
 * success and most failure messages.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace UHF_Reader
{
    public partial class FmSettings : Form
    {
        /// <summary>
        /// Culture name read from the configuration in initLanguage; it is used only to set the UI
        /// thread's culture.
        /// </summary>
        String language = "";

        public FmSettings()
        {
            InitializeComponent();            
        }
        /// <summary>
        /// Runs once when the form loads. The language must be set before initControls and before
        /// any message text is fetched, because the Resource1 strings are resolved against the
        /// thread's current UI culture.
        /// </summary>
        private void Settings_Load(object sender, EventArgs e)
        {
            initLanguage();
            initControls();

            //查找功率
            Byte btAntPower = 0;
            // GetPower fills btAntPower through the ref argument; when it returns false the power
            // controls keep their designer defaults of 5.
            if (Rfid.Reader.GetPower(ref btAntPower) == true)
            {
                TbPower.Text = Convert.ToString(btAntPower);
                // A reported power outside the track bar's 5 to 30 range puts the bar at the
                // nearer end; TbPower still shows the reported value.
                trackBarPower.Value = Math.Max(trackBarPower.Minimum, Math.Min(trackBarPower.Maximum, btAntPower));
                AddToShow(Resources.Resource1.txtReadPowerSucceed+ btAntPower.ToString() + " dBm");
            }
            else
            {
                AddToShow(Resources.Resource1.txtReadPowerFail);
            }
            //wait for the reader
            Thread.Sleep(200);

            //获取频率范围
            Byte[] Band = new Byte[1];
            // StartFre carries two bytes: the first times 8 plus the top three bits of the second
            // give whole MHz, and the low five bits count kHz steps.
            Byte[] StartFre = new Byte[2];
            // Each output of GetFrequency is a one-element array so the call can fill it; only
            // element 0 is read.
            Byte[] StepUnit = new Byte[1];
            Byte[] Cnt = new Byte[1];
            Byte[] Space = new Byte[1];
            Byte[] cHoppingMode = new Byte[1];
            // On success the reader's settings are turned into a readable range and used to
            // preselect the band and hopping lists; on failure both combo boxes stay unselected.
            if (Rfid.Reader.GetFrequency(Band, StepUnit, StartFre, Cnt, Space, cHoppingMode) == true)
            {
                int int_StartFreM = 0;
                int int_StartFreK = 0;
                int int_Span = 0;
                int int_EndFreM = 0;
                int int_EndFreK = 0;
                // With StartFre {112, 198}: 112 * 8 = 896 and 198 >> 5 = 6 give 902 MHz; 198 &
                // 0x1F = 6 steps, which at 125 kHz is 750 kHz, so the start is 902.750.
                int_StartFreM = StartFre[0] * 8 + (StartFre[1] >> 5);
                // StepUnit 0 selects 50 kHz steps, any other value 125 kHz.
                if (StepUnit[0] == 0)
                {
                    int_StartFreK = 50 * (StartFre[1] & 0x1F);
                    int_Span = 50 * Space[0] * (Cnt[0] - 1);
                }
                else
                {
                    int_StartFreK = 125 * (StartFre[1] & 0x1F);
                    // The span is unit * Space * (Cnt - 1); with Cnt 51 and Space 4 at 125 kHz
                    // that is 25000 kHz.
                    int_Span = 125 * Space[0] * (Cnt[0] - 1);
                }
                // Whole MHz carried out of the kHz sum go onto the start MHz and the remainder is
                // kept: 750 + 25000 = 25750 kHz gives 902 + 25 = 927 MHz and 750 kHz.
                int_EndFreM = int_StartFreM + (int_StartFreK + int_Span) / 1000;
                int_EndFreK = (int_StartFreK + int_Span) % 1000;
                // The kHz parts are padded to three digits, and the range matches below rely on
                // this exact text.
                String strFre = int_StartFreM.ToString() + "." + int_StartFreK.ToString("000") + " - " + int_EndFreM.ToString() + "." + int_EndFreK.ToString("000") + " MHz";
                AddToShow(Resources.Resource1.txtReadFrequencySucceed + strFre);
                
                // Hopping code 0 selects Random, 1 Ascending, and every other code falls to
                // Descending, following the order of CbHop's items.
                if (cHoppingMode[0] == 0)
                    CbHop.SelectedIndex = 0;
                else if (cHoppingMode[0] == 0x1)
                    CbHop.SelectedIndex = 1;
                else
                    CbHop.SelectedIndex = 2;

                // Band codes 0 to 2 map straight to the first three entries; for any other code
                // the entry is found by comparing the decoded range text with the ranges
                // BtSetFre_Click sends, and a range matching none leaves CbFre unselected.
                if (Band[0] == 0)
                    CbFre.SelectedIndex = 0;
                else if (Band[0] == 1)
                    CbFre.SelectedIndex = 1;
                else if (Band[0] == 2)
                    CbFre.SelectedIndex = 2;
                else if (strFre == "902.750 - 927.750 MHz")
                    CbFre.SelectedIndex = 3;
                else if (strFre == "922.750 - 927.750 MHz")
                    CbFre.SelectedIndex = 4;
                else if (strFre == "917.300 - 920.900 MHz")
                    CbFre.SelectedIndex = 5;
                else if (strFre == "902.750 - 906.750 MHz")
                    CbFre.SelectedIndex = 6;
                else if (strFre == "915.750 - 927.750 MHz")
                    CbFre.SelectedIndex = 7;
                else if (strFre == "913.000 - 917.000 MHz")
                    CbFre.SelectedIndex = 8;
            }
            else
            {
                AddToShow(Resources.Resource1.txtReadFrequencyFail);
            }
        }

        /// <summary>
        /// Sends the track bar's value, which the bar keeps between 5 and 30, as the power, then
        /// reads it back so TbPower and the bar show what the reader reports rather than what was
        /// requested.
        /// </summary>
        private void BtSetPower_Click(object sender, EventArgs e)
        {
            Byte btAntPower = 0;
            if (Rfid.Reader.SetPower((Byte)(trackBarPower.Value)) == true)
            {
                AddToShow(Resources.Resource1.txtSetPowerSucceed);
                //wait for the reader
                Thread.Sleep(200);
                //查找功率
                if (Rfid.Reader.GetPower(ref btAntPower) == true)
                {
                    TbPower.Text = Convert.ToString(btAntPower);
                    trackBarPower.Value = Math.Max(trackBarPower.Minimum, Math.Min(trackBarPower.Maximum, btAntPower));
                    AddToShow(Resources.Resource1.txtReadPowerSucceed + btAntPower.ToString() + " dBm");
                }
                else
                {
                    AddToShow(Resources.Resource1.txtReadPowerFail);
                }
            }
            else
            {
                AddToShow(Resources.Resource1.txtSetPowerFail);
            }
        }

        /// <summary>
        /// Builds the reader's frequency parameters from the selected CbFre entry and sends the
        /// CbHop index as the hopping code 0, 1 or 2, then reads the settings back and logs the
        /// decoded range.
        /// </summary>
        private void BtSetFre_Click(object sender, EventArgs e)
        {
            int band = CbFre.SelectedIndex;
            // The cast happens before the check below; an index of -1 would become 255 here, but
            // that value is never sent because of the early return.
            Byte hopping = (Byte)CbHop.SelectedIndex;
            // With no band or no hopping order selected nothing is sent.
            if (band < 0 || CbHop.SelectedIndex < 0)
            {
                AddToShow(Resources.Resource1.txtSetFrequencyFail);
                return;
            }
            
            // These initial values are replaced in every case of the switch, which covers all nine
            // CbFre indexes 0 to 8.
            Byte cBand = 4;
            Byte[] StartFre = new Byte[2];
            Byte StepUnit = 1;
            Byte Cnt = 21;
            Byte Space = 2;
            Byte[] curBand = new Byte[1];
            Byte[] curStepUnit = new Byte[1];
            Byte[] curCnt = new Byte[1];
            Byte[] curSpace = new Byte[1];
            Byte[] curHopping = new Byte[1];

            // The case numbers must follow the order of the items in the designer's CbFre list,
            // since the index alone picks the parameters.
            switch (band)
            {
                //China 920-925 MHz
                case 0x0:
                    // The first three entries differ only in the band code; step unit, channel
                    // count, spacing and start are all sent as zero.
                    cBand = 0x00;
                    StepUnit = 0;
                    Cnt = 0;
                    Space = 0;
                    StartFre[0] = 0;
                    StartFre[1] = 0;
                    break;
                //China 840-845 MHz
                case 0x1:
                    cBand = 0x01;
                    StepUnit = 0;
                    Cnt = 0;
                    Space = 0;
                    StartFre[0] = 0;
                    StartFre[1] = 0;
                    break;
                //Europe band
                case 0x2:
                    cBand = 0x02;
                    StepUnit = 0;
                    Cnt = 0;
                    Space = 0;
                    StartFre[0] = 0;
                    StartFre[1] = 0;
                    break;
                //902.750 - 927.750 MHz
                case 0x3:
                    // Band code 4 is used for every explicit range: StartFre {112, 198} decodes to
                    // 902.750 MHz, and 51 channels 4 * 125 kHz apart reach 927.750 MHz.
                    cBand = 0x04;
                    StepUnit = 1;
                    Cnt = 51;
                    Space = 4;
                    StartFre[0] = 112;
                    StartFre[1] = 198;
                    break;
                // 922.750 - 927.750 MHz
                case 0x04:
                    cBand = 0x04;
                    StepUnit = 1;
                    Cnt = 11;
                    Space = 4;
                    StartFre[0] = 115;
                    StartFre[1] = 70;
                    break;
                // 917.300 - 920.900 MHz
                case 0x05:
                    // The only explicit range on 50 kHz steps: {114, 166} gives 912 + 5 = 917 MHz
                    // and 6 * 50 = 300 kHz, and 7 channels 12 * 50 = 600 kHz apart end 3600 kHz
                    // higher, at 920.900 MHz.
                    cBand = 0x04;
                    StepUnit = 0;
                    Cnt = 7;
                    Space = 12;
                    StartFre[0] = 114;
                    StartFre[1] = 166;
                    break;
                //902.750 - 906.750 MHz
                case 0x06:
                    cBand = 0x04;
                    StepUnit = 1;
                    Cnt = 9;
                    Space = 4;
                    StartFre[0] = 112;
                    StartFre[1] = 198;
                    break;
                //915.750 - 927.750 MHz
                case 0x07:
                    cBand = 0x04;
                    StepUnit = 1;
                    Cnt = 25;
                    Space = 4;
                    StartFre[0] = 114;
                    StartFre[1] = 102;
                    break;
                //913.000 - 917.000 MHz
                case 0x08:
                    // {114, 32} is 912 + 1 = 913 MHz with no kHz steps, and 9 channels 500 kHz
                    // apart add 4000 kHz, ending at 917.000 MHz.
                    cBand = 0x04;
                    StepUnit = 1;
                    Cnt = 9;
                    Space = 4;
                    StartFre[0] = 114;
                    StartFre[1] = 32;
                    break;
            }
            // Only when the reader accepts the settings does the form pause and read them back; on
            // failure nothing else is sent.
            if (Rfid.Reader.SetFrequency(cBand, StepUnit, StartFre, Cnt, Space, hopping) == true)
            {
                AddToShow(Resources.Resource1.txtSetFrequencySucceed);
                //wait for the reader
                Thread.Sleep(200);
                //获取频率范围
                if (Rfid.Reader.GetFrequency(curBand, curStepUnit, StartFre, curCnt, curSpace, curHopping) == true)
                {
                    // The read-back writes into the same StartFre array that was sent, so the
                    // logged range is decoded from the reader's reply, using the reported step
                    // unit, spacing and count rather than the ones chosen above.
                    int int_StartFreM = 0;
                    int int_StartFreK = 0;
                    int int_Span = 0;
                    int int_EndFreM = 0;
                    int int_EndFreK = 0;
                    int_StartFreM = StartFre[0] * 8 + (StartFre[1] >> 5);
                    if (curStepUnit[0] == 0)
                    {
                        int_StartFreK = 50 * (StartFre[1] & 0x1F);
                        int_Span = 50 * curSpace[0] * (curCnt[0] - 1);
                    }
                    else
                    {
                        int_StartFreK = 125 * (StartFre[1] & 0x1F);
                        int_Span = 125 * curSpace[0] * (curCnt[0] - 1);
                    }
                    int_EndFreM = int_StartFreM + (int_StartFreK + int_Span) / 1000;
                    int_EndFreK = (int_StartFreK + int_Span) % 1000;
                    String strFre = int_StartFreM.ToString() + "." + int_StartFreK.ToString("000") + " - " + int_EndFreM.ToString() + "." + int_EndFreK.ToString("000") + " MHz";
                    AddToShow(Resources.Resource1.txtReadFrequencySucceed + strFre);
                }
                else
                {
                    AddToShow(Resources.Resource1.txtReadFrequencyFail);
                }
            }
            else
            {
                AddToShow(Resources.Resource1.txtSetFrequencyFail);
            }
        }

        /// <summary>
        /// Only mirrors the bar's value into TbPower; nothing reaches the reader until the set
        /// button is pressed.
        /// </summary>
        private void trackBarPower_Scroll(object sender, EventArgs e)
        {
            TbPower.Text = Convert.ToString(trackBarPower.Value);
        }        

        /// <summary>
        /// SaveReg is called only after SetBeep succeeds; either failure shows a message box and
        /// skips the log line, so TbShow records only the full success.
        /// </summary>
        private void BtCloseBeep_Click(object sender, EventArgs e)
        {
            if (Rfid.Reader.SetBeep(false) == false)
            {
                MessageBox.Show(Resources.Resource1.txtDisableBeepFail);
                return;
            }
            //wait for the reader
            Thread.Sleep(200);
            if (Rfid.Reader.SaveReg() == false)
            {
                MessageBox.Show(Resources.Resource1.txtSaveBeepFail);
                return;
            }
            AddToShow(Resources.Resource1.txtDisableBeepSucceed);
        }

        /// <summary>
        /// Same sequence as BtCloseBeep_Click, with SetBeep(true) and the enable messages.
        /// </summary>
        private void BtOpenBeep_Click(object sender, EventArgs e)
        {
            if (Rfid.Reader.SetBeep(true) == false)
            {
                MessageBox.Show(Resources.Resource1.txtEnableBeepFail);
                return;
            }
            //wait for the reader
            Thread.Sleep(200);
            if (Rfid.Reader.SaveReg() == false)
            {
                MessageBox.Show(Resources.Resource1.txtSaveBeepFail);
                return;
            }
            AddToShow(Resources.Resource1.txtEnableBeepSucceed);
        }

        /// <summary>
        /// Each message becomes one line ending in CR LF in the read-only log box.
        /// </summary>
        public void AddToShow(String str)
        {
            this.TbShow.AppendText(str + "\r\n");
        }

        /// <summary>
        /// Replaces designer captions with Resource1 strings for the current culture; label1,
        /// label2 and the CbFre and CbHop items keep their designer text.
        /// </summary>
        private void initControls()
        {
            groupBoxPower.Text = Resources.Resource1.groupBoxPower;
            groupBoxFrequency.Text = Resources.Resource1.groupBoxFrequency;
            groupBoxBeep.Text = Resources.Resource1.groupBoxBeep;

            labeldBm.Text = Resources.Resource1.labeldBm;
            btnSetPower.Text = Resources.Resource1.btnSetPower;
            btnSetFre.Text = Resources.Resource1.btnSetFre;
            btnCloseBeep.Text = Resources.Resource1.btnCloseBeep;
            btnOpenBeep.Text = Resources.Resource1.btnOpenBeep;
        }
        /// <summary>
        /// A culture name that CultureInfo does not recognise throws here, inside the Load handler,
        /// before any control is relabelled.
        /// </summary>
        private void initLanguage()
        {
            language = Tools.ConfigTools.getLanguage();
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(language);
        }
    }
}
