/*
 * Main window that lists serial ports and then HID devices, connects the static Reader to the
 * chosen one, and logs each outcome as a line in a read-only text box. On load it first sets the
 * thread's UI culture from the configured language, then copies the Resource1 texts onto the label
 * and buttons, then fills the port list, so the texts are read after the culture is set. The
 * settings and firmware windows open modally over this one and are disposed once they close.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using UHF_Reader.Tools;
using UHF_Reader.Rfid;
using UHF_Reader.Resources;

namespace UHF_Reader
{
    public partial class FmMain : Form
    {
        public FmMain()
        {
            InitializeComponent();
        }

        private void FmMain_Load(object sender, EventArgs e)
        {
            initLanguage();
            initControls();
            searchPorts();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            searchPorts();
        }

        private void BtConnect_Click(object sender, EventArgs e)
        {
            // With nothing selected the port is "" and the connection fails.
            string port = Convert.ToString(cbBoxPorts.SelectedItem);
            // The short circuit skips Reader.Connect for an empty name; on any failure
            // Reader.Connect has already disconnected, so the failure branch leaves no port open.
            if (port != "" && Reader.Connect(port))
            {
                AddToShow(Resource1.txtConnectSucceed + port);
            }
            else
            {
                AddToShow(Resource1.txtConnectFail + port);
            }
        }

        private void BtDisconnect_Click(object sender, EventArgs e)
        {
            // Disconnect only closes whatever is open and nulls both handles, so clicking it while
            // unconnected still logs the message.
            Reader.Disconnect();
            AddToShow(Resource1.txtDisconnect);
        }

        private void BtSettings_Click(object sender, EventArgs e)
        {
            // ShowDialog only hides the form on close, so the using block is what disposes it.
            using (FmSettings settings = new FmSettings())
            {
                settings.ShowDialog(this);
            }
        }

        private void BtFirmware_Click(object sender, EventArgs e)
        {
            using (FmUpdate update = new FmUpdate())
            {
                update.ShowDialog(this);
            }
        }

        public void AddToShow(String str)
        {
            // Each message ends with CRLF, so it sits on its own line and the log text always ends
            // with the last message plus "\r\n".
            tbShow.AppendText(str + "\r\n");
        }

        /// <summary>
        /// Lists the serial ports, then the HID devices, and selects the first.
        /// </summary>
        private void searchPorts()
        {
            // Each array caps its kind at 32 names: FillNames copies at most the array length and
            // returns that count, so with 3 serial ports count is 3 and slots 3 to 31 stay null
            // and are never added.
            string[] comNames = new string[32];
            string[] hidNames = new string[32];
            // Clearing first keeps a refresh from listing each port twice.
            cbBoxPorts.Items.Clear();
            addPorts(comNames, Reader.SearchComs(ref comNames));
            addPorts(hidNames, Reader.SearchHIDs(ref hidNames));
            if (cbBoxPorts.Items.Count != 0)
            {
                // This is the first serial port if any was found, else the first HID device; with
                // none, SelectedItem stays null.
                cbBoxPorts.SelectedIndex = 0;
            }
        }

        private void addPorts(string[] portNames, int count)
        {
            for (int index = 0; index < count; index++)
            {
                cbBoxPorts.Items.Add(portNames[index]);
            }
        }

        private void initControls()
        {
            this.labelPort.Text = Resource1.labelPort;
            this.btnRefresh.Text = Resource1.btnRefresh;
            this.btnConnect.Text = Resource1.btnConnect;
            this.btnDisconnect.Text = Resource1.btnDisconnect;
            this.btnSettings.Text = Resource1.btnSettings;
            this.btnFirmware.Text = Resource1.btnFirmware;
        }

        private void initLanguage()
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(ConfigTools.getLanguage());
        }
    }
}
