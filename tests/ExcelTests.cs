/*
 * Checks that loading a workbook in SaveExcel's layout fills the raw list and, as 100 minus each
 * value, the display list, chart and lblUVB, starts no lasting child process, and lets recording
 * continue after the loaded rows. The private LoadExcel is called by reflection.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MiniExcelLibs;
using Xunit;

namespace LightTester.Tests
{
    public class ExcelTests
    {
        // How many processes that the test host started still run.
        static int Children()
        {
            string self = Process.GetCurrentProcess().Id.ToString();
            // After the last ')' of a stat line the split gives an empty field, the state, then
            // the parent id, so f[2] is the parent and zombies (Z) are skipped; IOException covers
            // a process ending between listing and reading.
            return Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(p => p.All(char.IsDigit))
                .Select(p => { try { return File.ReadAllText("/proc/" + p + "/stat").Split(')')[1].Split(' '); } catch (IOException) { return null; } })
                .Count(f => f != null && f[2] == self && f[1] != "Z");
        }

        // A workbook in SaveExcel's layout: headers in row 7, records from row 8, the time in column 18.
        static string Workbook(params string[][] records)
        {
            string path = Path.GetTempFileName() + ".xlsx";
            // Rows 0 to 5 stay null and become blank rows, putting the header in row 7.
            string[][] rows = new string[7][];
            rows[6] = new[] { "SN", "IR1", "VL", "IR2" };
            IEnumerable<Dictionary<string, object>> sheet = rows.Concat(records).Select(r =>
                Enumerable.Range(0, 18).ToDictionary(c => c.ToString(), c => (object)(r == null ? null : c < 4 ? r[c] : c == 17 ? "10:00 00.000" : null)));
            MiniExcel.SaveAs(path, sheet, printHeader: false);
            return path;
        }

        [Fact]
        public void OpeningAWorkbookFillsBothListsInTheChosenMode()
        {
            string path = Workbook(new[] { "1", "12.3%", "45.6%", "78.9%" }, new[] { "2", "15%", "50.2%", "80%" }, new[] { "3", "9.8%", " ", "85.1%" });
            using (App app = RecordTests.Start("ConfigStartLimit1", "10"))
            {
                app.Click("radioButton2");
                int before = Children();
                typeof(光照上位机.Form1).GetMethod("LoadExcel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(app.Form, new object[] { path });
                Assert.Equal(3, app.Get<ListView>("listViewData").Items.Count);
                Assert.Equal(new[] { "9.8%", " ", "85.1%" }, app.Row("listViewData", 2));
                // 9.8 lies under the 10 given as ConfigStartLimit1 and is red, while 12.3 is not.
                Assert.Equal(System.Drawing.Color.Red, app.Get<ListView>("listViewData").Items[2].SubItems[1].ForeColor);
                Assert.NotEqual(System.Drawing.Color.Red, app.Get<ListView>("listViewData").Items[0].SubItems[1].ForeColor);
                Assert.Equal("3", app.Get<ListView>("listViewDisplay").Items[2].Text);
                Assert.Equal("10:00 00.000", app.Get<ListView>("listViewDisplay").Items[2].SubItems[4].Text);
                // Displayed values are 100 minus the stored ones with two decimals, 100 - 12.3 =
                // 87.70, and a blank VL cell stays empty.
                Assert.Equal(new[] { "87.70%", "54.40%", "21.10%" }, app.Row("listViewDisplay", 0));
                Assert.Equal(new[] { "90.20%", "", "14.90%" }, app.Row("listViewDisplay", 2));
                // Rounded because results such as 100 - 9.8 are inexact doubles.
                Assert.Equal(new[] { 87.7, 85, 90.2 }, app.Chart(0).Select(v => System.Math.Round(v, 2)));
                Assert.Equal("90.2%", app.Text("lblUVB"));
                Assert.True(before >= Children(), "the placeholder Excel process is left");

                // Setting txt_end to 3 opens no dialog and leaves the chart unchanged.
                Assert.Null(App.Dialog(() => app.Enter("txt_end", "3")));
                Assert.Equal(new[] { 87.7, 85, 90.2 }, app.Chart(0).Select(v => System.Math.Round(v, 2)));
                app.Click("btnTest");
                foreach (string list in new[] { "listViewData", "listViewDisplay" })
                {
                    ListView shown = app.Get<ListView>(list);
                    Assert.Equal("4", shown.Items[3].Text);
                    // The recorded row 4 sits directly under the loaded rows, with no gap between
                    // their bounds.
                    Assert.Equal(shown.Items[2].Bounds.Bottom, shown.Items[3].Bounds.Top);
                }
                Assert.True(app.Get<ListView>("listViewDisplay").Items[3].Selected);
            }
            File.Delete(path);
        }
    }
}
