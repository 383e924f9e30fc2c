/*
 * xUnit tests that drive the real windows and the static Reader against the reader process StandIn
 * starts on fixed serial and hidraw link paths. Each test gets a new class instance and so a new
 * StandIn; Dispose closes Reader before stopping that process, so no test starts with a handle
 * left open. Ui reads the windows' private control fields by name, so renaming a designer field
 * breaks these tests. Assertions check both the window texts and the lines the process prints
 * about what it received.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UHF_Reader.Resources;
using UHF_Reader.Rfid;
using UHF_Reader.Tools;
using Xunit;

namespace UHF_Reader.Tests
{
    public class ReaderJobsTests : IDisposable
    {
        /// <summary>
        /// Not readonly, because the settings test replaces it with a process started at another
        /// power.
        /// </summary>
        private StandIn standIn = new StandIn();

        public void Dispose()
        {
            // Reader is static, so its port would stay open into the next test unless closed here.
            Reader.Disconnect();
            standIn.Dispose();
        }

        private FmSettings OpenSettings()
        {
            // The settings window reads the reader as it opens, as the assertions right after Show
            // rely on, so the connection must exist first.
            Assert.True(Reader.Connect(StandIn.Serial));
            return Ui.Show<FmSettings>();
        }

        [Fact]
        public void MainWindowListsPortsConnectsAndFailsWhereNoReaderAnswers()
        {
            using (FmMain main = Ui.Show<FmMain>())
            {
                ComboBox ports = Ui.Get<ComboBox>(main, "cbBoxPorts");
                TextBox log = Ui.Get<TextBox>(main, "tbShow");
                // Both appear because searchPorts adds the serial names and then the hidraw names.
                Assert.Contains(StandIn.Serial, ports.Items.Cast<string>());
                Assert.Contains(StandIn.Hid, ports.Items.Cast<string>());

                ports.SelectedItem = StandIn.Serial;
                Ui.Click(main, "btnConnect");
                // Success means the reader answered the power query that Reader.Connect sends
                // after opening.
                Assert.True(Reader.IsConnected);
                Assert.EndsWith(Resource1.txtConnectSucceed + StandIn.Serial + "\r\n", log.Text);

                Ui.Click(main, "btnDisconnect");
                Assert.False(Reader.IsConnected);

                // A stopped reader leaves the port open but silent.
                standIn.Signal("STOP");
                // While stopped, the power query waits the 1000 ms read timeout and fails, and
                // Reader.Connect closes the port again.
                Ui.Click(main, "btnConnect");
                // Resuming here lets later calls and the TERM sent by Dispose be handled.
                standIn.Signal("CONT");
                Assert.False(Reader.IsConnected);
                Assert.EndsWith(Resource1.txtConnectFail + StandIn.Serial + "\r\n", log.Text);
            }
        }

        [Fact]
        public void SettingsWindowShowsTheReadersPowerBandAndHopping()
        {
            using (FmSettings settings = OpenSettings())
            {
                Assert.Equal("20", Ui.Get<TextBox>(settings, "TbPower").Text);
                Assert.Equal(20, Ui.Get<TrackBar>(settings, "trackBarPower").Value);
                Assert.Equal("FCC 902-928 MHz", Ui.Get<ComboBox>(settings, "CbFre").Text);
                Assert.Equal("Random", Ui.Get<ComboBox>(settings, "CbHop").Text);
                Assert.EndsWith(Resource1.txtReadFrequencySucceed + "902.750 - 927.750 MHz\r\n", Ui.Get<TextBox>(settings, "TbShow").Text);
            }

            // A power beyond the track bar's range still opens the window.
            standIn.Dispose();
            // The power is passed to the process as --power.
            standIn = new StandIn(33);
            using (FmSettings settings = OpenSettings())
            {
                Assert.Equal("33", Ui.Get<TextBox>(settings, "TbPower").Text);
                // The bar stops at its upper value of 30 while the text box keeps the reported 33.
                Assert.Equal(30, Ui.Get<TrackBar>(settings, "trackBarPower").Value);
                Assert.EndsWith(Resource1.txtReadFrequencySucceed + "902.750 - 927.750 MHz\r\n", Ui.Get<TextBox>(settings, "TbShow").Text);
            }
        }

        [Fact]
        public void SetPowerSendsTheTrackBarValueAndReadsItBack()
        {
            using (FmSettings settings = OpenSettings())
            {
                // Setting Value directly skips any drag; the click then sends it and the window
                // reads the power back.
                Ui.Get<TrackBar>(settings, "trackBarPower").Value = 27;
                Ui.Click(settings, "btnSetPower");
                Assert.True(standIn.Printed("power set: 27"));
                Assert.Equal("27", Ui.Get<TextBox>(settings, "TbPower").Text);
                Assert.EndsWith(Resource1.txtReadPowerSucceed + "27 dBm\r\n", Ui.Get<TextBox>(settings, "TbShow").Text);
            }
        }

        [Fact]
        public void SetFrequencySendsTheBandRowAndHoppingAndReadsTheRangeBack()
        {
            // Band code 3 is no row of the list, so the window opens with no band selected.
            Assert.True(Reader.Connect(StandIn.Serial));
            // Band code 3 is stored in the reader by a direct call before the window reads it.
            Assert.True(Reader.SetFrequency(3, 0, new Byte[2], 0, 0, 0));
            using (FmSettings settings = Ui.Show<FmSettings>())
            {
                Assert.Equal(-1, Ui.Get<ComboBox>(settings, "CbFre").SelectedIndex);
                Ui.Click(settings, "btnSetFre");
                // The direct call above printed a line starting with [3, so this prefix only
                // catches a band 4 frame sent from the empty selection.
                Assert.False(standIn.Printed("frequency set: [4"));
                Assert.EndsWith(Resource1.txtSetFrequencyFail + "\r\n", Ui.Get<TextBox>(settings, "TbShow").Text);

                Ui.Get<ComboBox>(settings, "CbFre").SelectedIndex = 5;
                Ui.Get<ComboBox>(settings, "CbHop").SelectedIndex = 1;
                Ui.Click(settings, "btnSetFre");
                // Traced by the Reader.GetFrequency layout: 114 * 8 + (166 >> 5) = 917 MHz plus
                // (166 & 0x1F) = 6 sub-steps of 50 kHz gives 917.300; 7 channels 12 * 50 kHz apart
                // end at 917.300 + 6 * 0.600 = 920.900.
                Assert.True(standIn.Printed("frequency set: [4, 0, 114, 166, 7, 12, 1]"));
                Assert.EndsWith(Resource1.txtReadFrequencySucceed + "917.300 - 920.900 MHz\r\n", Ui.Get<TextBox>(settings, "TbShow").Text);
            }
        }

        [Fact]
        public void BeeperOffThenOnIsSavedInTheReader()
        {
            using (FmSettings settings = OpenSettings())
            {
                TextBox log = Ui.Get<TextBox>(settings, "TbShow");
                Ui.Click(settings, "btnCloseBeep");
                // Each beeper click ends in a save, shown by the printed state. Its frequency
                // traces to the range checked in the settings test: 112 * 8 + (198 >> 5) = 902 MHz
                // plus 6 sub-steps of 125 kHz is 902.750, and 51 channels 4 * 125 kHz apart end at
                // 902.750 + 50 * 0.500 = 927.750.
                Assert.True(standIn.Printed("saved: {'power': 20, 'frequency': [4, 1, 112, 198, 51, 4, 0], 'beeper': 0}"));
                Assert.EndsWith(Resource1.txtDisableBeepSucceed + "\r\n", log.Text);
                Ui.Click(settings, "btnOpenBeep");
                Assert.True(standIn.Printed("saved: {'power': 20, 'frequency': [4, 1, 112, 198, 51, 4, 0], 'beeper': 1}"));
                Assert.EndsWith(Resource1.txtEnableBeepSucceed + "\r\n", log.Text);
            }
        }

        [Theory]
        [InlineData(false, StandIn.Serial)]
        [InlineData(true, StandIn.Hid)]
        public void FirmwareUpdateSendsTheImageInPackets(bool hid, string port)
        {
            byte[] image = new byte[2500];
            // A fixed seed gives the same image bytes on every run.
            new Random(7).NextBytes(image);
            string bin = Path.Combine(Path.GetTempPath(), "firmware-test.bin");
            File.WriteAllBytes(bin, image);
            // The image is also open for reading elsewhere, which the update must allow.
            using (new FileStream(bin, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (FmUpdate update = Ui.Show<FmUpdate>())
            {
                TextBox log = Ui.Get<TextBox>(update, "tbShow");
                // The device kind is chosen before Refresh so the list holds serial names or
                // hidraw names to match.
                Ui.Get<RadioButton>(update, "rbnHID").Checked = hid;
                Ui.Click(update, "btnRefresh");
                Ui.Get<ComboBox>(update, "cbBoxDevices").SelectedItem = port;
                // A trailing space, as a pasted path may have, is trimmed.
                Ui.Get<TextBox>(update, "tbBin").Text = bin + " ";
                Ui.Click(update, "btnUpdate");
                // WaitFor keeps pumping window messages for up to 20 seconds; waiting on either
                // text lets a failure end the wait at once.
                Ui.WaitFor(() => log.Text.Contains(Resource1.txtUpdateSucceed) || log.Text.Contains(Resource1.txtFail));

                Assert.EndsWith(Resource1.txtUpdateSucceed + "\r\n", log.Text);
                ProgressBar progress = Ui.Get<ProgressBar>(update, "PBUpdate");
                Assert.Equal(progress.Maximum, progress.Value);
                // The reader process writes what it received to standIn.Image, so this compares
                // every byte sent.
                Assert.Equal(image, File.ReadAllBytes(standIn.Image));
            }
            File.Delete(bin);
        }

        [Fact]
        public void ReaderCallsFailWhenRefusedSilentOrNotConnected()
        {
            Byte power = 0;
            Assert.True(Reader.Connect(StandIn.Serial));
            // The reader refuses 40, so Request gets no successful answer and the later read still
            // finds 20.
            Assert.False(Reader.SetPower(40));
            Assert.True(Reader.GetPower(ref power));
            Assert.Equal(20, power);
            Reader.Disconnect();
            // With nothing open, Request returns null before sending anything.
            Assert.False(Reader.GetPower(ref power));

            // A silent HID device times out instead of blocking.
            standIn.Signal("STOP");
            // Over HID the read polls for 1000 ms, then throws TimeoutException, which makes
            // Request return null and Connect close the device.
            Assert.False(Reader.Connect(StandIn.Hid));
            standIn.Signal("CONT");
            Assert.False(Reader.IsConnected);
        }

        [Fact]
        public void WindowsShowTheLanguageOfConfigureXml()
        {
            // The language is written to the configuration before any window exists, because
            // FmMain reads it in its Load handler.
            ConfigTools.setLanguage("zh-CN");
            using (FmMain main = Ui.Show<FmMain>())
            using (FmSettings settings = Ui.Show<FmSettings>())
            {
                Assert.Equal("连接", Ui.Get<Button>(main, "btnConnect").Text);
                Assert.Equal("功率", Ui.Get<GroupBox>(settings, "groupBoxPower").Text);
                // No Connect here, so the settings window's first log line is its power-read
                // failure, in Chinese.
                Assert.StartsWith("读取功率失败", Ui.Get<TextBox>(settings, "TbShow").Text);
            }
            // Restoring en-US leaves the configuration in English for the tests that follow.
            ConfigTools.setLanguage("en-US");
            using (FmSettings settings = Ui.Show<FmSettings>())
            {
                Assert.Equal("Power", Ui.Get<GroupBox>(settings, "groupBoxPower").Text);
            }
        }
    }
}
