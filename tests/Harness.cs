using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Timer = System.Windows.Forms.Timer;
using Xunit;
using 光照上位机;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LightTester.Tests
{
    // Form1 started as Program starts it, its timers stopped so that a test ticks them itself.
    // Under dotnet test the program is the test host: config.ini and the images sit beside it.
    sealed class App : IDisposable
    {
        /// <summary>
        /// Private fields of Form1 and the protected On methods of controls and timers can only be
        /// reached with NonPublic.
        /// </summary>
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        public static readonly string ConfigPath = Path.Combine(Application.StartupPath, "config.ini");
        public readonly Form1 Form;

        public App(bool freshConfig = true)
        {
            // The images are copied from the test output folder, overwriting, before Form1 is
            // built.
            foreach (string image in new[] { "red.png", "green.png" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, image), Path.Combine(Application.StartupPath, image), true);
            // Without config.ini the form starts from its defaults and writes them, as StartTests
            // checks.
            if (freshConfig)
                File.Delete(ConfigPath);
            Form = new Form1();
            Form.Show();
            // The timers are disabled after Show, so whatever the form set while loading is
            // overridden; from here on ticks come only from Tick and Second.
            Get<Timer>("tmrUart").Enabled = false;
            Get<Timer>("timer1").Enabled = false;
        }

        public T Get<T>(string field)
        {
            // A wrong field name makes GetField return null and this line throw; a wrong T fails
            // the cast.
            return (T)typeof(Form1).GetField(field, Members).GetValue(Form);
        }

        public string Text(string control)
        {
            // Menu items are ToolStripItems rather than Controls, so they take the second branch.
            return Get<object>(control) is Control c ? c.Text : Get<ToolStripItem>(control).Text;
        }

        // Raises an event of a control, menu item or timer as the user or the system would: On<Event>(e).
        public static void Raise(object target, string evnt, EventArgs e = null)
        {
            e = e ?? EventArgs.Empty;
            // The On method is looked up by the runtime type of e, e.g. a KeyEventArgs finds
            // OnKeyUp(KeyEventArgs).
            target.GetType().GetMethod("On" + evnt, Members, null, new[] { e.GetType() }, null).Invoke(target, new object[] { e });
        }

        public void Click(string control)
        {
            Raise(Get<object>(control), "Click");
        }

        public void Enter(string textBox, string text)
        {
            // The text is set before KeyUp so that the Enter handler sees the new value.
            Get<TextBox>(textBox).Text = text;
            Raise(Get<TextBox>(textBox), "KeyUp", new KeyEventArgs(Keys.Enter));
        }

        public void Second()
        {
            Raise(Get<Timer>("timer1"), "Tick");
        }

        // Ticks tmrUart at its own pace until the condition holds.
        public bool Tick(Func<bool> until, int ticks = 1500)
        {
            // The condition is checked before each tick, so nothing ticks once it holds. The 20 ms
            // pause gives the meter time to answer, up to about 30 s at the default count.
            for (int i = 0; i < ticks && !until(); i++)
            {
                Raise(Get<Timer>("tmrUart"), "Tick");
                Thread.Sleep(20);
            }
            return until();
        }

        public bool Connected()
        {
            // The connected text of either language counts.
            return Tick(() => Text("label31") == "连接成功" || Text("label31") == "Com OK");
        }

        // Waits until the program has read this reading ("UV VL IR", "-" for none) from the meter, in transmittance mode.
        public void Reading(Meter meter, string values)
        {
            meter.Read(values);
            // A "-" becomes two spaces, e.g. "45.2 70 -" expects { "45.2", "70", "  " }. In OD
            // mode SingleData holds converted values (10 becomes "1.00"), so this wait only
            // matches in transmittance mode.
            string[] expected = values.Split(' ').Select(v => v == "-" ? "  " : v).ToArray();
            Assert.True(Tick(() => Get<string[]>("SingleData").SequenceEqual(expected)));
        }

        // Connects and records each reading with the test button.
        public void Record(Meter meter, params string[] readings)
        {
            // With no readings this only connects.
            Assert.True(Connected());
            foreach (string values in readings)
            {
                Reading(meter, values);
                Click("btnTest");
            }
        }

        public string[] Row(string list, int row)
        {
            // Skip(1) drops the item's own text, which is the record number. Take(3) keeps the UV,
            // VL and IR columns.
            return Get<ListView>(list).Items[row].SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Take(3).Select(s => s.Text).ToArray();
        }

        public double[] Chart(int series)
        {
            return Get<Chart>("chart1").Series[series].Points.Select(p => p.YValues[0]).ToArray();
        }

        // Runs the action; the first modal dialog that it opens is handed to answer (closed when no answer is given).
        // Returns the dialog's message.
        public static string Dialog(Action action, Action<Form> answer = null)
        {
            string message = null;
            // A Windows Forms timer ticks only while messages are pumped, which the modal dialog's
            // own loop does.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // When dialogs are nested, the last open modal form is the innermost one.
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (dialog == null)
                        return;
                    // The timer stops before answer runs, so a dialog that answer opens in turn is
                    // left to a nested Dialog call.
                    timer.Stop();
                    // msgbox_text is read when the dialog type has such a field; otherwise the
                    // dialog's caption is used.
                    message = dialog.GetType().GetField("msgbox_text", Members)?.GetValue(dialog) as string ?? dialog.Text;
                    (answer ?? (f => f.Close()))(dialog);
                };
                timer.Start();
                action();
            }
            // This stays null when no modal dialog opened.
            return message;
        }

        public void Dispose()
        {
            Form.Close();
        }
    }

    // The meter stand-in (stubs/meter) on a link name of the test's own.
    sealed class Meter : IDisposable
    {
        static int count;
        /// <summary>
        /// The process id and the counter keep every link name distinct, even across test
        /// processes.
        /// </summary>
        public readonly string Link = "/dev/ttyUSBtest" + Process.GetCurrentProcess().Id + "_" + ++count;
        public readonly ConcurrentQueue<string> Commands = new ConcurrentQueue<string>();
        readonly string reading = Path.GetTempFileName();
        readonly string records = Path.GetTempFileName();
        readonly Process process;

        public Meter(string values, int address = 1, params string[] stored)
        {
            // The first reading is written before the script starts, so its first answer already
            // has values.
            Read(values);
            // With no stored values the records file is left empty, which is how a meter without
            // records is set up.
            File.WriteAllLines(records, stored);
            // The path climbs four folders up from the test output folder.
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/meter/meter.py");
            process = Process.Start(new ProcessStartInfo("python3",
                $"\"{script}\" --link {Link} --address {address} --reading {reading} --records {records}")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Every printed line is kept, e.g. "Read 5" or "Close 0", for the tests to look for.
            process.OutputDataReceived += (s, e) => Commands.Enqueue(e.Data);
            process.BeginOutputReadLine();
            // This waits up to 5 s for the link; if it never appears, the next connection assert
            // fails.
            for (int i = 0; i < 250 && !File.Exists(Link); i++)
                Thread.Sleep(20);
        }

        public void Read(string values)
        {
            File.WriteAllText(reading, values);
        }

        public void Dispose()
        {
            // kill sends SIGTERM rather than a forced kill, and the loop below waits up to 2 s for
            // the link to disappear.
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            process.WaitForExit();
            for (int i = 0; i < 100 && Directory.GetFiles("/dev", Path.GetFileName(Link)).Length > 0; i++)
                Thread.Sleep(20);
        }
    }
}
