/*
 * Drives Form1 against the meter process on its own link, ticking the form's timers by hand. The
 * tests cover the connection text and light as the meter comes and goes, the live reading with its
 * alarm state, stored records, the address check and saved value, and the command sent on closing.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IniOperation;
using Xunit;

namespace LightTester.Tests
{
    public class MeterTests
    {
        static int Light(App app)
        {
            // The light's colour is the top-left pixel of pictureBox1's image, compared as ARGB.
            return ((Bitmap)app.Get<PictureBox>("pictureBox1").Image).GetPixel(0, 0).ToArgb();
        }

        [Fact]
        public void ConnectsToTheMeterAndShowsWhenItGoesAway()
        {
            using (App app = new App())
            {
                // Three ticks with no meter present leave the failure text and the red light.
                app.Tick(() => false, 3);
                Assert.Equal("连接失败", app.Text("label31"));
                Assert.Equal(Color.Red.ToArgb(), Light(app));
                using (Meter meter = new Meter("45.2 70 -"))
                {
                    Assert.True(app.Connected());
                    Assert.Equal(meter.Link, app.Text("label2"));
                    Assert.Equal(Color.Lime.ToArgb(), Light(app));
                }
                // Once the meter process is killed, ticking goes on until the failure text
                // returns.
                Assert.True(app.Tick(() => app.Text("label31") == "连接失败"));
                Assert.Equal(Color.Red.ToArgb(), Light(app));
            }
        }

        [Fact]
        public void ShowsTheLiveReadingInTheChosenModeAndAlarmsOutsideTheLimits()
        {
            using (Meter meter = new Meter("45.2 70 -"))
            using (App app = new App())
            {
                app.Click("radioButton4");
                Assert.True(app.Connected());
                app.Second();
                // In this mode UV shows 100 - 45.2 = 54.8 while VL shows 70 unchanged; IR, given
                // as "-", hides its label.
                Assert.Equal("54.8%", app.Text("lblUVV"));
                Assert.Equal("70%", app.Text("lblVLV"));
                Assert.Equal(165, app.Get<Label>("UVVALUE").Width);
                Assert.True(app.Get<Label>("VLVALUE").Visible);
                Assert.False(app.Get<Label>("IRVALUE").Visible);
                Assert.Equal(3, app.Get<int>("SoundStatus"));

                // A UV reading of 0 moves SoundStatus to 1, one timer1 tick then to 2, and the
                // 45.2 reading brings back 3.
                meter.Read("0 70 -");
                Assert.True(app.Tick(() => app.Get<int>("SoundStatus") == 1));
                app.Second();
                Assert.Equal(2, app.Get<int>("SoundStatus"));
                meter.Read("45.2 70 -");
                Assert.True(app.Tick(() => app.Get<int>("SoundStatus") == 3));
            }
        }

        [Fact]
        public void ReadsTheStoredRecordsInTheChosenMode()
        {
            File.Delete(App.ConfigPath);
            // The limit is written before the form starts, and freshConfig false keeps config.ini
            // so the form reads it.
            OpenIni.WriteIni("Setting", "ConfigStartLimit1", "10", App.ConfigPath);
            using (Meter meter = new Meter("45.2 70 -", 1, "12.3 45.6 78.9", "15 50.2 80", "9.8 47.5 85.1"))
            using (App app = new App(freshConfig: false))
            {
                app.Click("radioButton2");
                Assert.True(app.Connected());
                app.Click("toolStripMenuItem1");
                ListView shown = app.Get<ListView>("listViewDisplay");
                Assert.True(app.Tick(() => shown.Items.Count == 3));
                Assert.Equal(new[] { "12.3%", "45.6%", "78.9%" }, app.Row("listViewData", 0));
                // Records read from the meter show one decimal, 100 - 12.3 = 87.7%, unlike a
                // loaded workbook.
                Assert.Equal(new[] { "87.7%", "54.4%", "21.1%" }, app.Row("listViewDisplay", 0));
                Assert.Equal(Color.Red, shown.Items[2].SubItems[1].ForeColor);
                Assert.NotEqual(Color.Red, shown.Items[0].SubItems[1].ForeColor);
                Assert.Equal(new[] { 87.7, 85, 90.2 }, app.Chart(0));
                Assert.Equal("90.2%", app.Text("lblUVB"));
                Assert.True(shown.Items[2].Selected);
            }
        }

        [Fact]
        public void AMeterWithoutRecordsSaysSo()
        {
            using (Meter meter = new Meter("45.2 70 -"))
            using (App app = new App())
            {
                app.Click("英文ToolStripMenuItem");
                Assert.True(app.Connected());
                app.Click("toolStripMenuItem1");
                // The dialog opens while tmrUart ticks, so the ticks run inside Dialog, which
                // closes it and returns its text.
                Assert.Equal("No data in equipment", App.Dialog(() => app.Tick(() => false, 50)));
                Assert.Empty(app.Get<ListView>("listViewData").Items);
            }
        }

        [Fact]
        public void TheAddressIsKeptSavedAndSentAndAWrongOneGoesBackTo1()
        {
            using (Meter meter = new Meter("45.2 70 -", 5))
            using (App app = new App())
            {
                // 300 lies outside 1 to 255, so a dialog names the range and the box falls back to
                // 1.
                Assert.Equal("300   1~255!!", App.Dialog(() => app.Enter("txt_Address", "300")));
                Assert.Equal("1", app.Text("txt_Address"));
                Assert.True(app.Tick(() => meter.Commands.Contains("Read 1")));
                // The meter was started with address 5, so requests to address 1 reach no
                // connection within 60 ticks.
                Assert.False(app.Tick(() => app.Text("label31") == "连接成功", 60));

                app.Enter("txt_Address", "5");
                // A valid address is saved as ConfigSN in config.ini.
                Assert.Contains("ConfigSN=5", File.ReadAllLines(App.ConfigPath));
                Assert.True(app.Connected());
                Assert.Contains("Read 5", meter.Commands);
            }
        }

        [Fact]
        public void ClosingTheWindowSendsClose()
        {
            using (Meter meter = new Meter("45.2 70 -"))
            {
                // Outside a using block, so the form is closed before waiting for its last
                // command.
                App app = new App();
                Assert.True(app.Connected());
                app.Dispose();
                // Up to 100 polls of 20 ms, about two seconds, for the meter to log Close 0.
                for (int i = 0; i < 100 && !meter.Commands.Contains("Close 0"); i++)
                    Thread.Sleep(20);
                Assert.Contains("Close 0", meter.Commands);
            }
        }
    }
}
