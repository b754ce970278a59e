/*
 * Opens Form1 on the test thread and pumps its events by hand. WaitFor calls DoEvents, and a modal
 * dialog's own loop ticks the timer too, so AnswerDialogs can close a box while the click that
 * opened it is still in its handler. With a device, socat's standard error is gathered under a
 * lock for DeviceReport. Parallel runs are switched off for the assembly, as every test shares the
 * working directory's COM entries.
 */
using System.Linq;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ft232comm.Tests
{
    // Shows Form1 as Program does and drives it: a timer answers each modal dialog that opens,
    // noting a message box as "caption: text" and giving an open-file dialog this.FileToOpen.
    // With a device, the bootloader stand-in waits on COM7 (socat) before the form starts.
    internal sealed class FormDriver : System.IDisposable
    {
        public readonly Form1 Form;
        public readonly System.Collections.Generic.List<string> Dialogs = new System.Collections.Generic.List<string>();
        public string FileToOpen;
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private readonly System.Diagnostics.Process socat;
        private readonly System.Collections.Generic.List<string> report = new System.Collections.Generic.List<string>();

        public FormDriver(bool device = false)
        {
            if (device)
            {
                this.socat = new System.Diagnostics.Process();
                // raw and echo=0 pass bytes unaltered; wait-slave holds socat until the pty is
                // opened, so device.exe starts only once the form opens the port.
                this.socat.StartInfo = new System.Diagnostics.ProcessStartInfo("socat", "PTY,link=COM7,raw,echo=0,wait-slave \"EXEC:mono device.exe\"");
                this.socat.StartInfo.UseShellExecute = false;
                this.socat.StartInfo.RedirectStandardError = true;
                this.socat.ErrorDataReceived += (sender, e) =>
                {
                    // Output events arrive on a pool thread while DeviceReport reads on the test
                    // thread, hence the shared lock.
                    lock (this.report)
                    {
                        if (e.Data != null)
                        {
                            this.report.Add(e.Data);
                        }
                    }
                };
                this.socat.Start();
                this.socat.BeginErrorReadLine();
                // The link must exist before Form1 loads, as its load lists COM entries in the
                // working directory. The result is ignored, so after ten seconds the form starts
                // anyway.
                this.WaitFor(() => System.IO.File.Exists("COM7"));
            }
            this.Form = new Form1();
            // The timer ticks only while events are pumped: in WaitFor, in DoEvents or in a modal
            // dialog's loop.
            this.timer.Interval = 50;
            this.timer.Tick += this.AnswerDialogs;
            this.timer.Start();
            this.Form.Show();
            System.Windows.Forms.Application.DoEvents();
        }

        // What the device wrote to standard error: erase, each record programmed, exit.
        public string[] DeviceReport()
        {
            lock (this.report)
            {
                return this.report.ToArray();
            }
        }

        public void Connect()
        {
            this.Find<System.Windows.Forms.ComboBox>("comboBox_port").SelectedItem = "COM7";
            this.Click("btnConnect");
            // Connecting counts only once the status shows Update mode; a timeout fails the
            // calling test.
            Xunit.Assert.True(this.WaitFor(() => this.Status("label_IAPStatus") == "Update mode"));
        }

        public static string WriteH16(params string[] lines)
        {
            string path = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllLines(path, lines);
            return path;
        }

        public T Find<T>(string name) where T : System.Windows.Forms.Control
        {
            return (T)this.Form.Controls.Find(name, true)[0];
        }

        public string Status(string name)
        {
            return this.Find<System.Windows.Forms.StatusStrip>("statusStrip1").Items[name].Text;
        }

        public void Click(string button)
        {
            this.Find<System.Windows.Forms.Button>(button).PerformClick();
        }

        public bool WaitFor(System.Func<bool> condition, int milliseconds = 10000)
        {
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            // A condition already true returns at once without pumping; otherwise events are
            // pumped every 10 ms until the limit, 10 s by default, then false is returned.
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }

        private void AnswerDialogs(object sender, System.EventArgs e)
        {
            // OpenForms is copied first, because clicking a dialog's button closes it and changes
            // the collection.
            foreach (System.Windows.Forms.Form dialog in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList())
            {
                if (dialog == this.Form || !dialog.Visible)
                {
                    continue;
                }
                System.Collections.Generic.List<System.Windows.Forms.Control> controls = All(dialog).ToList();
                // An Open button marks a file dialog; any other visible dialog is handled as a
                // message box.
                System.Windows.Forms.Button open = controls.OfType<System.Windows.Forms.Button>().FirstOrDefault(b => b.Text == "Open");
                if (open != null)
                {
                    // The path goes into the first combo box with empty text; First throws if
                    // there is none.
                    controls.OfType<System.Windows.Forms.ComboBox>().First(c => c.Text == "").Text = this.FileToOpen;
                    open.PerformClick();
                }
                else
                {
                    // The text comes by reflection from the non-public msgbox_text field; with an
                    // empty caption the entry reads ": Success".
                    object text = dialog.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog);
                    this.Dialogs.Add(dialog.Text + ": " + text);
                    controls.OfType<System.Windows.Forms.Button>().First().PerformClick();
                }
            }
        }

        private static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control parent)
        {
            foreach (System.Windows.Forms.Control child in parent.Controls)
            {
                yield return child;
                foreach (System.Windows.Forms.Control grandchild in All(child))
                {
                    yield return grandchild;
                }
            }
        }

        // Closes the port and lets the form's reader finish, then ends the device.
        public void Dispose()
        {
            if (this.Find<System.Windows.Forms.Button>("btnConnect").Text == "Disconnect")
            {
                // Earlier disconnection boxes are counted so that only the box raised by this
                // click ends the wait.
                int disconnections = this.Dialogs.Count(d => d == ": Disconnection");
                this.Click("btnConnect");
                this.WaitFor(() => this.Dialogs.Count(d => d == ": Disconnection") > disconnections);
            }
            if (this.socat != null)
            {
                if (!this.socat.HasExited)
                {
                    // Kill is called only on a live process; WaitForExit then ensures socat is
                    // gone before its link is deleted.
                    this.socat.Kill();
                }
                this.socat.WaitForExit();
                System.IO.File.Delete("COM7");
            }
            // The timer stops only after the disconnection wait, since that box still had to be
            // answered.
            this.timer.Stop();
            this.Form.Close();
            this.Form.Dispose();
        }
    }
}
