/*
 * Firmware update dialog for the reader. On load it applies the configured UI culture, relabels
 * the controls from resources, and lists HID or serial devices depending on which radio button is
 * checked. The update button checks the device and file, sizes the progress bar to the file
 * length, and disconnects any open reader. It then sends the update request and the 4-byte value
 * through Reader on the UI thread and hands the file path to a background thread. That thread
 * sends the file length, streams the file in 1024-byte packets, posts progress and log text back
 * to the form with BeginInvoke, and finishes with Reader.EndUpdate.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using UHF_Reader.Tools;
using UHF_Reader.Rfid;
using UHF_Reader.Resources;
using System.Globalization;

namespace UHF_Reader
{
    public partial class FmUpdate : Form
    {
        /// <summary>
        /// Delegate shapes used with BeginInvoke so the worker thread can push progress steps and
        /// log lines onto the UI thread.
        /// </summary>
        public delegate void PbBar(int step);
        public delegate void AddShow(String txt);
        /// <summary>
        /// Culture name read at load and applied again on the worker thread, which otherwise would
        /// not use the culture set on the UI thread by initLanguage.
        /// </summary>
        private string language = "";

        public FmUpdate()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Culture is set first so that initControls and any search failure message use resource
        /// strings in the chosen language.
        /// </summary>
        private void FmUpdate_Load(object sender, EventArgs e)
        {
            initLanguage();

            initControls();
            searchDevices();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            searchDevices();
        }

        private void BtScan_Click(object sender, EventArgs e)
        {
            if (OpenFileDialogBin.ShowDialog() == DialogResult.OK)
            {
                tbBin.Text = OpenFileDialogBin.FileName;
            }
        }

        private void BtUpdate_Click(object sender, EventArgs e)
        {
            // searchDevices selects index 0 whenever it adds items, so once this check passes
            // SelectedItem is expected to be set.
            if (cbBoxDevices.Items.Count == 0)
            {
                MessageBox.Show(Resources.Resource1.txtSearchDeviceFail);
                return;
            }
            string port = cbBoxDevices.SelectedItem.ToString();
            if (port == "")
            {
                MessageBox.Show(Resources.Resource1.txtChooseDevice);
                return;
            }
            // Any current reader connection is closed before StartUpdate is given the chosen port.
            if (Reader.IsConnected)
            {
                Reader.Disconnect();
            }
            string path = tbBin.Text.Trim();
            if (path.Length == 0)
            {
                MessageBox.Show(Resources.Resource1.txtChooseBinFile);
                return;
            }
            if (!System.IO.File.Exists(path))
            {
                MessageBox.Show(Resources.Resource1.txtFileNoFound);
                return;
            }
            //根据文件大小初始化进度条
            int len = 0;

            FileInfo finfo = new FileInfo(path);
            // Maximum is the byte count because each progress step adds the bytes of one sent
            // packet; a 2500-byte file gives Maximum 2500, reached by steps of 1024, 1024 and 452.
            len = (int)finfo.Length;
            PBUpdate.Maximum = len;
            PBUpdate.Value = 0;
            PBUpdate.Refresh();

            // The same 4-byte buffer given to StartUpdate is then sent with SendRN.
            byte[] rn = new byte[4];
            if (!Reader.StartUpdate(port, rn))
            {
                MessageBox.Show(Resources.Resource1.txtSendUpdateInformFail);
                return;
            }
            AddTxt(Resources.Resource1.txtSendUpdateInformSucceed);
            Thread.Sleep(10);
            if (!Reader.SendRN(rn))
            {
                MessageBox.Show(Resources.Resource1.txtSendRN32Fail);
                return;
            }
            AddTxt(Resources.Resource1.txtSendRN32Succeed);
            Thread th = new Thread(new ParameterizedThreadStart(UpdateSendPackThread));
            th.IsBackground = true;
            // Background thread keeps the form responsive during the transfer and does not keep
            // the process alive on exit.
            th.Start(path);
        }

        private void UpdateSendPackThread(object obj)
        {
            string path = (string)obj;
            FileInfo fi = new FileInfo(path);
            // The file is split into count full 1024-byte packets plus a remainder; for 2500
            // bytes, count is 2 and left is 452, and the last packet goes out with index 2.
            byte[] pack = new byte[1024];
            int len = (int)fi.Length;
            int count = len / 1024;
            int left = len % 1024;
            int index = 0;
            PbBar add = new PbBar(UpdateProgressBarByStep);
            AddShow show = new AddShow(AddTxt);

            FileStream fsRead = new FileStream(path, FileMode.Open, FileAccess.Read);
            BinaryReader fread = new BinaryReader(fsRead);
            byte[] FileLen = new byte[4];
            // Length is packed most significant byte first; 2500 (0x000009C4) becomes 00 00 09 C4.
            FileLen[0] = (byte)(len >> 24);
            FileLen[1] = (byte)(len >> 16);
            FileLen[2] = (byte)(len >> 8);
            FileLen[3] = (byte)len;

            //指定UI线程语言
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);

            //传送文件长度
            Thread.Sleep(500);
            // Each failure path closes the reader and stream, then reports through BeginInvoke,
            // because this thread cannot touch tbShow directly.
            if (!Reader.StartTrans(FileLen))
            {
                fread.Close();
                fsRead.Close();
                this.BeginInvoke(show, Resource1.txtSendFileLengthFail);
                return;
            }
            this.BeginInvoke(show, Resource1.txtSendFileLengthSucceed);
            Thread.Sleep(10);
            //传送数据包
            for (index = 0; index < count; index++)
            {
                fread.Read(pack, 0, 1024);
                // The packet index is sent as a byte, so numbers run 0 to 255 and then restart at
                // 0; the second argument is 0 for full packets and 1 only for the final one.
                if (!Reader.TranPackage((byte)index, 0, 1024, pack))
                {
                    fread.Close();
                    fsRead.Close();
                    this.BeginInvoke(show, Resource1.txtSendPackage + index.ToString() + Resource1.txtFail);
                    return;
                }
                this.BeginInvoke(add, 1024);
                this.BeginInvoke(show, Resource1.txtSendPackage + index.ToString() + Resource1.txtSucceed);
            }
            // The final packet is sent even when left is 0, as a zero-length packet flagged 1, so
            // the device always receives a closing packet.
            fread.Read(pack, 0, left);
            if (!Reader.TranPackage((byte)index, 1, left, pack))
            {
                fread.Close();
                fsRead.Close();
                this.BeginInvoke(show, Resource1.txtSendPackage + index.ToString() + Resource1.txtFail);
                return;
            }
            this.BeginInvoke(add, left);
            this.BeginInvoke(show, Resource1.txtSendPackage + index.ToString() + Resource1.txtSucceed);
            fread.Close();
            fsRead.Close();
            //结束传送
            if (Reader.EndUpdate())
            {
                this.BeginInvoke(show, Resource1.txtUpdateSucceed);
            }
            else
            {
                this.BeginInvoke(show, Resource1.txtUpdateFail);
            }
        }

        private void UpdateProgressBarByStep(int step)
        {
            // Runs on the UI thread; the steps sum to the file length, so Value ends exactly at
            // Maximum.
            PBUpdate.Value += step;
            PBUpdate.Refresh();
        }
        public void AddTxt(String txt)
        {
            tbShow.AppendText(txt + "\r\n");
        }

        private void searchDevices()
        {
            try
            {
                // Fixed 32-slot arrays are filled by the search calls, which return how many
                // entries are valid; only that many are copied into the list.
                string[] portNames = new string[32];
                string[] selectedPortNames = new string[32];
                cbBoxDevices.Items.Clear();

                if (rbnHID.Checked)
                {
                    int validNumbers = Reader.SearchHIDs(ref portNames);
                    if (validNumbers != 0)
                    {
                        for (int index = 0; index < validNumbers; index++)
                        {
                            cbBoxDevices.Items.Add(portNames[index]);
                        }
                    }
                }
                else
                {
                    int validNumbers = Reader.SearchComs(ref selectedPortNames);
                    if (validNumbers != 0)
                    {
                        for (int index = 0; index < validNumbers; index++)
                        {
                            cbBoxDevices.Items.Add(selectedPortNames[index]);
                        }
                    }

                }

                if (cbBoxDevices.Items.Count != 0)
                {
                    cbBoxDevices.SelectedIndex = 0;
                }
                else
                {
                    // An empty result and any exception during the search both show the same
                    // message.
                    MessageBox.Show(Resource1.txtSearchDeviceFail);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resource1.txtSearchDeviceFail);
            }
        }

        private void initControls()
        {
            // Designer texts are replaced with resource strings for the culture set in
            // initLanguage.
            this.btnRefresh.Text = Resource1.btnRefresh;
            this.labelBin.Text = Resource1.labelBin;
            this.labelProgress.Text = Resource1.labelProgress;
            this.btnScan.Text = Resource1.btnScan;
            this.btnUpdate.Text = Resource1.btnUpdate;
        }

        private void initLanguage()
        {
            // Only the UI thread's culture is set here; the name is kept in language for the
            // worker thread.
            language = ConfigTools.getLanguage();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
        }
    }
}
