/*
 * Checks what the first start writes to the configuration file and that a second start reads mode
 * and limits back from it. Between the two windows the test edits the file directly, so the second
 * start must take the radio button and lower limit from the file.
 */
using System.IO;
using System.Windows.Forms;
using IniOperation;
using Xunit;
using 光照上位机;

namespace LightTester.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartWritesTheDefaultsAndTheNextRestoresTheSavedModeAndLimit()
        {
            using (App app = new App())
            {
                string[] config = File.ReadAllLines(App.ConfigPath);
                Assert.Contains("ConfigStartLimit0=99.9", config);
                Assert.Contains("ConfigStartLimit1=0.1", config);
                Assert.Contains("ConfigRadioStatus=0", config);
                Assert.Equal("99.9%", app.Text("lblUVH"));
                Assert.Equal("0.1%", app.Text("lblIRL"));
                Assert.True(app.Get<RadioButton>("radioButton1").Checked);
                Assert.Equal(0, Form1.CurrentRadioStatus);
            }
            // Edits the file between starts, so the second window shows inverted percent with a
            // 20% lower limit.
            OpenIni.WriteIni("Setting", "ConfigRadioStatus", "1", App.ConfigPath);
            OpenIni.WriteIni("Setting", "ConfigStartLimit1", "20", App.ConfigPath);
            using (App app = new App(freshConfig: false))
            {
                Assert.True(app.Get<RadioButton>("radioButton2").Checked);
                Assert.Equal(1, Form1.CurrentRadioStatus);
                // In inverted mode the upper label shows 100 - 20 = 80% and the lower one 100 -
                // 99.9 = 0.1%.
                Assert.Equal("80%", app.Text("lblUVH"));
                Assert.Equal("0.1%", app.Text("lblUVL"));
            }
        }
    }
}
