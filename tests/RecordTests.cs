/*
 * Drives the main window through the App and Meter test helpers: feed meter readings, record them,
 * click controls, then assert on list rows, label text, chart points, dialog text and the saved
 * configuration file. Start rebuilds the configuration file from key/value pairs before the window
 * opens, so a test begins from known limits; EditLimit and App.Dialog answer modal dialogs while
 * the click that opens them is running. The display-mode tests trace one pair of records through
 * percent, inverted percent, optical density and mixed views. The last test checks the INI
 * helper's section handling directly.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IniOperation;
using Xunit;

namespace LightTester.Tests
{
    public class RecordTests
    {
        /// <summary>
        /// Three readings with three columns each; column 0 holds 10, 40 and 70, which the range,
        /// selection and delete tests rely on.
        /// </summary>
        static string[] Reading3 = { "10 20 30", "40 50 60", "70 80 90" };

        /// <summary>
        /// Takes key, value pairs, so settings must have even length; an odd count throws at
        /// settings[i + 1].
        /// </summary>
        internal static App Start(params string[] settings)
        {
            // Deleting first means only the pairs written below, plus whatever App fills in, reach
            // the new window.
            File.Delete(App.ConfigPath);
            for (int i = 0; i < settings.Length; i += 2)
                OpenIni.WriteIni("Setting", settings[i], settings[i + 1], App.ConfigPath);
            // freshConfig: false keeps the file just written instead of starting from defaults.
            return new App(freshConfig: false);
        }

        /// <summary>
        /// Rounding to two places lets values such as 100 - 45.2 compare equal to 54.8.
        /// </summary>
        static double[] Rounded(double[] values)
        {
            return values.Select(v => Math.Round(v, 2)).ToArray();
        }

        // Clicks a limit label, types the value into LimitEdit and clicks OK; returns what LimitEdit first showed.
        static string EditLimit(App app, string label, string value)
        {
            string shown = null;
            // Single() fails the test unless LimitEdit holds exactly one TextBox and one Label.
            App.Dialog(() => app.Click(label), dialog =>
            {
                TextBox box = dialog.Controls.OfType<TextBox>().Single();
                // Joins the dialog's label and box, for example "UVUL" and "99.9" give "UVUL
                // 99.9".
                shown = dialog.Controls.OfType<Label>().Single().Text + " " + box.Text;
                box.Text = value;
                ((Button)dialog.AcceptButton).PerformClick();
            });
            return shown;
        }

        [Fact]
        public void TheTestButtonRecordsTheLiveReading()
        {
            using (Meter meter = new Meter("-"))
            using (App app = Start("ConfigStartLimit2", "60"))
            {
                // "-" marks a missing value; listViewData keeps it as a bare "%" and
                // listViewDisplay as an empty cell.
                app.Record(meter, "45.2 70 -");
                // A MouseUp before the second record does not keep the bars on a stored row: after
                // the next record, lblUVV follows the live 35.
                App.Raise(app.Get<ListView>("listViewDisplay"), "MouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                app.Record(meter, "30 50 20");
                ListView shown = app.Get<ListView>("listViewDisplay");
                Assert.Equal(new[] { "45.2%", "70%", "%" }, app.Row("listViewData", 0));
                Assert.Equal(new[] { "45.2%", "70%", "" }, app.Row("listViewDisplay", 0));
                Assert.Equal("2", shown.Items[1].Text);
                // The time cell has the shape two digits, colon, two digits, space, two digits,
                // dot, three digits.
                Assert.Matches(@"^\d\d:\d\d \d\d\.\d{3}$", shown.Items[1].SubItems[4].Text);
                // ConfigStartLimit2=60 is exceeded by 70, so only that cell turns red; 45.2 and
                // the new row's 50 stay inside.
                Assert.Equal(Color.Red, shown.Items[0].SubItems[2].ForeColor);
                Assert.NotEqual(Color.Red, shown.Items[0].SubItems[1].ForeColor);
                Assert.NotEqual(Color.Red, shown.Items[1].SubItems[2].ForeColor);
                Assert.True(shown.Items[1].Selected);
                Assert.False(shown.Items[0].Selected);
                // The missing value is charted as 0, as Chart(2) shows next.
                Assert.Equal(new[] { 45.2, 30 }, app.Chart(0));
                Assert.Equal(new double[] { 0, 20 }, app.Chart(2));
                // Maximum, average and minimum of 45.2 and 30: (45.2 + 30) / 2 = 37.6.
                Assert.Equal(new[] { "45.2%", "37.6%", "30.0%" }, new[] { app.Text("lblUVB"), app.Text("lblUVA"), app.Text("lblUVS") });
                // The average skips the "-" row, so one value of 20 gives 20.0% rather than 10.0%.
                Assert.Equal("20.0%", app.Text("lblIRA"));
                app.Reading(meter, "35 50 20");
                app.Second();
                Assert.Equal("35%", app.Text("lblUVV"));
            }
        }

        [Fact]
        public void AutoTestSamplesEveryIntervalUntilItIsStopped()
        {
            using (Meter meter = new Meter("-"))
            using (App app = new App())
            {
                ListView records = app.Get<ListView>("listViewData");
                Button test = app.Get<Button>("btnTest");
                Color idle = test.BackColor;
                app.Record(meter);
                app.Reading(meter, "45.2 70 -");
                app.Click("checkBox1");
                // With checkBox1 ticked, textBox1 sets the sampling interval; "2" means one record
                // every second Second call.
                app.Get<TextBox>("textBox1").Text = "2";
                app.Click("btnTest");
                // While auto test runs, the button changes colour and button2 and
                // toolStripMenuItem1 are disabled.
                Assert.NotEqual(idle, test.BackColor);
                Assert.False(app.Get<Button>("button2").Enabled);
                Assert.False(app.Get<ToolStripMenuItem>("toolStripMenuItem1").Enabled);
                app.Second();
                Assert.Empty(records.Items);
                app.Second();
                Assert.Single(records.Items);

                // A second click stops sampling, so two more Second calls add nothing.
                app.Click("btnTest");
                Assert.Equal(idle, test.BackColor);
                Assert.True(app.Get<Button>("button2").Enabled);
                app.Second();
                app.Second();
                Assert.Single(records.Items);

                // Restarting and then unticking checkBox1 also stops sampling and re-enables the
                // menu item.
                app.Click("btnTest");
                app.Click("checkBox1");
                Assert.True(app.Get<ToolStripMenuItem>("toolStripMenuItem1").Enabled);
                app.Second();
                app.Second();
                Assert.Single(records.Items);
            }
        }

        [Fact]
        public void TheDisplayModesConvertRecordsLimitsAndStatistics()
        {
            using (Meter meter = new Meter("-"))
            using (App app = Start("ConfigStartLimit0", "90", "ConfigStartLimit1", "20", "ConfigStartLimit3", "80"))
            {
                // Limits are 90 upper and 20 lower for column 0, and 80 for ConfigStartLimit3.
                app.Record(meter, "45.2 70 -", "30 100 20");
                Label band = app.Get<Label>("UVLIMIT");

                app.Click("radioButton2");
                Assert.Equal(Color.Red, app.Get<ListView>("listViewDisplay").Items[0].SubItems[2].ForeColor);
                // Inverted percent shows 100 minus the value: 45.2 gives 54.80% and 70 gives
                // 30.00%; the VL cell is red because 30 falls under 80.
                Assert.Equal(new[] { "54.80%", "30.00%", "" }, app.Row("listViewDisplay", 0));
                Assert.Equal(new[] { "70.00%", "0.00%", "80.00%" }, app.Row("listViewDisplay", 1));
                // Limits invert and swap: the upper label shows 100 - 20 = 80%, the lower shows
                // 100 - 90 = 10%.
                Assert.Equal(new[] { "80%", "10%" }, new[] { app.Text("lblUVH"), app.Text("lblUVL") });
                // The band moves by 3 pixels per percentage point: lower 10 gives x 560 here,
                // lower 20 gives x 590 in mode one, and 80 - 10 = 70 points gives width 210.
                Assert.Equal(new Rectangle(560, 146, 210, 31), band.Bounds);
                Assert.Equal(new[] { 54.8, 70 }, Rounded(app.Chart(0)));
                // The inverted maximum comes from the smallest raw value: 100 - 30 = 70.0%.
                Assert.Equal(new[] { "70.0%", "54.8%" }, new[] { app.Text("lblUVB"), app.Text("lblUVS") });
                Assert.Contains("ConfigRadioStatus=1", File.ReadAllLines(App.ConfigPath));

                app.Click("radioButton3");
                // Optical density is -log10 of the fraction: 45.2% gives 0.34, 70% gives 0.15 and
                // 100% gives 0.00.
                Assert.Equal(new[] { "0.34", "0.15", "" }, app.Row("listViewDisplay", 0));
                Assert.Equal("0.00", app.Row("listViewDisplay", 1)[1]);
                // Upper label shows the density of the 20% lower limit and lower label that of the
                // 90% upper limit; the strings match two-place rounding printed with three places.
                Assert.Equal(new[] { "0.700D", "0.050D" }, new[] { app.Text("lblUVH"), app.Text("lblUVL") });
                Assert.True(app.Get<Panel>("panel2").Visible);
                // The maximum density comes from the smallest transmittance, 30%, which is about
                // 0.52.
                Assert.Equal("0.5", app.Text("lblUVB"));

                app.Click("radioButton4");
                // This mode inverts only columns 1 and 3: 45.2 becomes 54.80%, 70 stays 70.00%,
                // and 20 becomes 80.00%.
                Assert.Equal(new[] { "54.80%", "70.00%", "" }, app.Row("listViewDisplay", 0));
                Assert.Equal("80.00%", app.Row("listViewDisplay", 1)[2]);
                Assert.Equal(new[] { "80%", "99.9%" }, new[] { app.Text("lblUVH"), app.Text("lblVLH") });
                Assert.False(app.Get<Panel>("panel2").Visible);

                app.Click("radioButton1");
                // Back in plain percent, 45.2 shows as 45.20% but 100 shows as 100%.
                Assert.Equal(new[] { "45.20%", "70.00%", "" }, app.Row("listViewDisplay", 0));
                Assert.Equal("100%", app.Row("listViewDisplay", 1)[1]);
                Assert.Equal(new Rectangle(590, 146, 210, 31), band.Bounds);
            }
        }

        [Fact]
        public void ALimitLabelOpensLimitEditAndKeepsWhatItAccepts()
        {
            using (App app = new App())
            {
                // The dialog first shows the default upper limit, 99.9.
                Assert.Equal("UVUL 99.9", EditLimit(app, "lblUVH", "80"));
                Assert.Equal("80%", app.Text("lblUVH"));
                Assert.Equal(80, app.Get<float[]>("LimitValue")[0]);
                // Band width is 3 pixels per point: 80 - 0.1 is about 80 points, 240 pixels.
                Assert.Equal(240, app.Get<Label>("UVLIMIT").Width);
                Assert.Contains("ConfigStartLimit0=80", File.ReadAllLines(App.ConfigPath));

                string refused = null;
                bool stayed = false;
                App.Dialog(() => app.Click("lblUVL"), dialog =>
                {
                    dialog.Controls.OfType<TextBox>().Single().Text = "150";
                    // An out-of-range value raises a message box while LimitEdit stays open;
                    // cancelling then keeps the old 0.1.
                    refused = App.Dialog(() => ((Button)dialog.AcceptButton).PerformClick());
                    stayed = dialog.Visible;
                    ((Button)dialog.CancelButton).PerformClick();
                });
                Assert.Equal("150   0~100!!", refused);
                Assert.True(stayed);
                Assert.Equal("0.1%", app.Text("lblUVL"));
                Assert.Equal(0.1f, app.Get<float[]>("LimitValue")[1]);

                // In OD mode the lower label shows the upper transmittance limit, and stores into it.
                app.Click("radioButton3");
                EditLimit(app, "lblUVL", "1");
                // Typing density 1 stores 10^-1 × 100 = 10% transmittance into the upper limit.
                Assert.Equal(10, app.Get<float[]>("LimitValue")[0], 3);
                Assert.Contains("ConfigStartLimit0=10", File.ReadAllLines(App.ConfigPath));
                app.Click("radioButton1");
                app.Click("radioButton3");
                // Re-entering OD mode recomputes the labels: 10% gives 1.000D and the 0.1% lower
                // limit gives 3.000D.
                Assert.Equal(new[] { "1.000D", "3.000D" }, new[] { app.Text("lblUVL"), app.Text("lblUVH") });
            }
        }

        [Fact]
        public void TheChartShowsTheChosenRangeAndTheChartMenuHidesIt()
        {
            using (Meter meter = new Meter("-"))
            using (App app = new App())
            {
                app.Record(meter, Reading3);
                app.Get<TextBox>("txt_start").Text = "2";
                // The range is one-based and inclusive: records 2 to 3 give 40 and 70.
                app.Enter("txt_end", "3");
                Assert.Equal(new double[] { 40, 70 }, app.Chart(0));
                app.Enter("txt_start", "1");
                Assert.Equal(new double[] { 10, 40, 70 }, app.Chart(0));

                app.Get<TextBox>("txt_end").Text = "2";
                // Each refusal message names the bad value: start above end, start below 1, end
                // above the three records.
                Assert.Equal("3>2", App.Dialog(() => app.Enter("txt_start", "3")));
                Assert.Equal("0<1", App.Dialog(() => app.Enter("txt_start", "0")));
                app.Get<TextBox>("txt_start").Text = "1";
                Assert.Equal("5>3", App.Dialog(() => app.Enter("txt_end", "5")));

                // Column and curve menu items hide and show the chart with its range boxes, and
                // the choice is saved as ConfigColumn.
                app.Click("柱形图ToolStripMenuItem");
                Assert.False(app.Get<Control>("chart1").Visible);
                Assert.False(app.Get<Control>("txt_start").Visible);
                Assert.Contains("ConfigColumn=0", File.ReadAllLines(App.ConfigPath));
                app.Click("曲线图ToolStripMenuItem");
                Assert.True(app.Get<Control>("chart1").Visible);
                Assert.True(app.Get<Control>("txt_end").Visible);
            }
        }

        [Fact]
        public void PreviousAndNextMoveTheSelectionAndAMouseUpShowsItInTheBars()
        {
            using (Meter meter = new Meter("-"))
            using (App app = new App())
            {
                app.Record(meter, Reading3);
                ListView shown = app.Get<ListView>("listViewDisplay");
                // The newest record starts selected, so the first button3 click moves from 2 to 1.
                Func<int> selected = () => shown.SelectedIndices[0];
                app.Click("button3");
                Assert.Equal(1, selected());
                Assert.True(app.Get<ListView>("listViewData").Items[1].Selected);
                // Two more clicks from 1 end on 0, so the selection stops at the first row;
                // button4 moves it back to 1.
                app.Click("button3");
                app.Click("button3");
                Assert.Equal(0, selected());
                app.Click("button4");
                Assert.Equal(1, selected());
                Assert.Single(shown.SelectedIndices);

                App.Raise(shown, "MouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                app.Second();
                Assert.Equal("40%", app.Text("lblUVV"));
                // The bar width follows the selected record, 40% at 3 pixels per point.
                Assert.Equal(120, app.Get<Label>("UVVALUE").Width);
            }
        }

        [Fact]
        public void DeleteRemovesTheSelectedRecordsAndRecountsTheStatistics()
        {
            using (Meter meter = new Meter("-"))
            using (App app = new App())
            {
                app.Record(meter, Reading3);
                ListView shown = app.Get<ListView>("listViewDisplay");
                app.Click("button3");
                // Rows 0 and 2 are selected by hand, so button2 deletes two of the three records.
                shown.Items[1].Selected = false;
                shown.Items[0].Selected = true;
                shown.Items[2].Selected = true;
                app.Click("button2");
                Assert.Single(shown.Items);
                Assert.Equal(new[] { "40%", "50%", "60%" }, app.Row("listViewData", 0));
                // Statistics are recomputed from the one remaining record.
                Assert.Equal("40.0%", app.Text("lblUVB"));
                Assert.Equal(new double[] { 40 }, app.Chart(0));

                app.Click("button2");
                Assert.Empty(app.Get<ListView>("listViewData").Items);
                // With no records every statistic shows 0%.
                Assert.Equal("0%", app.Text("lblUVB"));
                Assert.Equal("0%", app.Text("lblIRS"));

                // In OD mode the records carry " OD".
                app.Click("radioButton3");
                meter.Read("10 50 20");
                // Waits until the live value reads "1.00", the density of 10%.
                Assert.True(app.Tick(() => app.Get<string[]>("SingleData")[0] == "1.00"));
                // Two clicks record two readings; deleting the selected one leaves one chart point
                // at density 1.
                app.Click("btnTest");
                app.Click("btnTest");
                Assert.Equal("1.0", app.Text("lblUVA"));
                app.Click("button2");
                Assert.Equal(new double[] { 1 }, app.Chart(0));
            }
        }

        [Fact]
        public void TheMenusSwitchItemsAlarmAndLanguageAndTheNextStartKeepsThem()
        {
            using (Meter meter = new Meter("-"))
            {
                using (App app = new App())
                {
                    app.Record(meter);
                    // Unchecking this item hides the UV bar while the VL bar stays shown.
                    app.Click("uVToolStripMenuItem");
                    app.Reading(meter, "45.2 70 20");
                    Assert.False(app.Get<Label>("UVVALUE").Visible);
                    Assert.True(app.Get<Label>("VLVALUE").Visible);

                    app.Click("关ToolStripMenuItem");
                    Assert.False(app.Get<ToolStripMenuItem>("开ToolStripMenuItem").Checked);
                    // 0 is below the 0.1 lower limit, so the alarm state becomes 1; with the 关
                    // item checked it stays 1 after a Second call.
                    meter.Read("0 70 20");
                    Assert.True(app.Tick(() => app.Get<int>("SoundStatus") == 1));
                    app.Second();
                    Assert.Equal(1, app.Get<int>("SoundStatus"));
                    // Turning the 开 item on moves the state to 2 on the next Second call.
                    app.Click("开ToolStripMenuItem");
                    app.Second();
                    Assert.Equal(2, app.Get<int>("SoundStatus"));
                    app.Click("关ToolStripMenuItem");

                    app.Click("英文ToolStripMenuItem");
                    Assert.True(app.Tick(() => app.Text("label31") == "Com OK"));
                    Assert.StartsWith("TEL:", App.Dialog(() => app.Click("技术支持ToolStripMenuItem")));
                }
                // A second window on the same file must restore the unchecked UV item, the 关 item
                // and the 英文 item.
                using (App app = new App(freshConfig: false))
                {
                    Assert.False(app.Get<ToolStripMenuItem>("uVToolStripMenuItem").Checked);
                    Assert.True(app.Get<ToolStripMenuItem>("关ToolStripMenuItem").Checked);
                    Assert.True(app.Get<ToolStripMenuItem>("英文ToolStripMenuItem").Checked);
                    app.Tick(() => false, 1);
                    Assert.Equal("Com Fail", app.Text("label31"));
                }
            }
        }

        [Fact]
        public void LimitEditTurnsTheTypedValueIntoTransmittanceInEachMode()
        {
            using (App app = new App())
            {
                // The same array instance is read after each edit, so the assertions see the
                // stored limits.
                float[] limits = app.Get<float[]>("LimitValue");
                app.Click("radioButton2");
                // In inverted mode typing 80 into the upper label stores 100 - 80 = 20 as the
                // lower limit.
                EditLimit(app, "lblUVH", "80");
                Assert.Equal(20, limits[1], 3);

                app.Click("radioButton3");
                // In OD mode lblVLL shows the VL upper limit, whose density near 99.9% is 0.00;
                // typing 1 stores 10%.
                Assert.Equal("VLLL 0.00", EditLimit(app, "lblVLL", "1"));
                Assert.Equal("1.000D", app.Text("lblVLL"));
                Assert.Equal(10, limits[2], 3);

                app.Click("radioButton4");
                // In this mode the VL value is stored as typed, 70, while the IR value is inverted
                // to 100 - 70 = 30.
                EditLimit(app, "lblVLH", "70");
                EditLimit(app, "lblIRL", "70");
                Assert.Equal(70, limits[2], 3);
                Assert.Equal(30, limits[4], 3);
                Assert.Equal("70%", app.Text("lblIRL"));
            }
        }

        [Fact]
        public void OpenIniWritesEachKeyIntoItsOwnSection()
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, new[] { "[Setting]", "ConfigSN=1", "", "[Other]", "ConfigSN=7" });
            // An existing key is replaced in place, and a new key lands at the end of its section,
            // before the blank line.
            OpenIni.WriteIni("Setting", "ConfigSN", "5", path);
            OpenIni.WriteIni("Setting", "ConfigAlarm", "0", path);
            // An unknown section is appended at the end of the file.
            OpenIni.WriteIni("New", "Key", "x", path);
            Assert.Equal(new[] { "[Setting]", "ConfigSN=5", "ConfigAlarm=0", "", "[Other]", "ConfigSN=7", "[New]", "Key=x" }, File.ReadAllLines(path));
            // Section and key names match without regard to case.
            Assert.Equal("7", OpenIni.ReadIni("other", "configsn", "", path));
            Assert.Equal("none", OpenIni.ReadIni("Setting", "Missing", "none", path));
            File.Delete(path);
        }
    }
}
