using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using UHF_Reader.Tools;
using Xunit;

// Reader is static and the stand-in's links are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UHF_Reader.Tests
{
    /// <summary>
    /// Runs stubs/reader_device.py on the tests' own link paths for one test, and gives the
    /// windows a configure.xml beside the test host, where ConfigTools looks for it.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public const string Serial = "/dev/ttyUSB9";
        public const string Hid = "/dev/hidraw9";
        public readonly string Image = Path.GetTempFileName();
        private readonly Process process;
        private readonly List<string> lines = new List<string>();

        public StandIn(int power = 20)
        {
            ConfigTools.CreateXML();
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "reader_device.py")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            ProcessStartInfo start = new ProcessStartInfo("python3", string.Format("-u \"{0}\" --serial {1} --hid {2} --image \"{3}\" --power {4}",
                Path.Combine(root, "stubs", "reader_device.py"), Serial, Hid, Image, power));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            process.OutputDataReceived += (sender, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            Ui.WaitFor(() => Printed("reader ready"));
        }

        /// <summary>
        /// True once the stand-in has printed a line starting with text. Its lines come in on
        /// another thread, so one written just before an answer is waited for up to a second.
        /// </summary>
        public bool Printed(string text)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (true)
            {
                lock (lines)
                {
                    if (lines.Exists(line => line.StartsWith(text)))
                    {
                        return true;
                    }
                }
                if (watch.ElapsedMilliseconds > 1000)
                {
                    return false;
                }
                Thread.Sleep(20);
            }
        }

        public void Signal(string name)
        {
            Process.Start("kill", "-" + name + " " + process.Id).WaitForExit();
        }

        public void Dispose()
        {
            Signal("TERM");
            process.WaitForExit(5000);
            File.Delete(Image);
        }
    }

    static class Ui
    {
        public static T Show<T>() where T : Form, new()
        {
            T form = new T();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Click(Form form, string name)
        {
            Get<Button>(form, name).PerformClick();
        }

        public static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < 20000, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
