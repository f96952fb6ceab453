/*
 * Runs the main window of a light transmittance tester. Form1_Load reads config.ini from the
 * startup folder, then replays the click handlers of the checked mode and chart options. The test
 * button either records one reading at once or turns periodic recording on and off. timer1_Tick
 * counts ticks toward each periodic record and beeps while an alarm is pending. RecordTest adds
 * each reading twice: raw transmittance goes to listViewData, which the save menu exports, and the
 * mode-formatted value goes to listViewDisplay and the chart.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace 光照上位机
{
    public partial class Form1 : Form
    {
        //透光率上下限: [0]/[1] UV, [2]/[3] VL, [4]/[5] IR
        float[] LimitValue = new float[6];
        /// <summary>
        /// Display mode, shared with LimitEdit, which converts edited limits back to transmittance
        /// by it; mode 2 is the one shown in OD units.
        /// </summary>
        public static int CurrentRadioStatus;
        /// <summary>
        /// Label and current text of the limit being edited, which LimitEdit reads when it loads.
        /// </summary>
        public static string labelText, TextText;
        string Ini_Path;
        int Index, ColumnFlushFlag, LanguageType, ListUpdataStatus, ListUpdataStatus2;
        /// <summary>
        /// SampleTimerEnable is 1 while periodic recording runs, and SampleTimerCount counts ticks
        /// since the last record.
        /// </summary>
        int SampleTimerCount, SampleTimerEnable, SoundStatus;
        int PortIndexNum, SendTimeOutCount, SendRetryTimes, OpenRetryCount;
        byte Address = 1;
        Color DefaultColor;
        string[] names;
        /// <summary>
        /// Two spaces mark a channel with no reading; OriginalData still has to parse as a number,
        /// because RecordTest converts it even then.
        /// </summary>
        string[] SingleData = { "  ", "  ", "  " };
        string[] OriginalData = { "0", "0", "0" };

        enum stepname
        {
            StepGetPortNames, StepConnect, StepSendDisconnet, StepWaitDisconnetACK, StepSendOpen,
            StepWaitOpenACK, StepSendRead, StepWaitReadACK, StepSendReadBuff, StepWaitReadBuffACK
        }
        stepname UartStemp = stepname.StepGetPortNames;

        byte[] Cmd_Open = { 0xAA, 0x01, 0x00, 0x55 };
        byte[] Cmd_Read = { 0xAA, 0x02, 0x01, 0x55 };
        byte[] Cmd_ReadBuff = { 0xAA, 0x03, 0x01, 0x55 };
        byte[] Cmd_Close = { 0xAA, 0x04, 0, 0, 0, 0, 0, 0x55 };

        [DllImport("User32.dll")]
        static extern int GetWindowThreadProcessId(IntPtr hWnd, out int id);

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            Ini_Path = Path.Combine(Application.StartupPath, "config.ini");
            ReadConfig();
            // 0 when the Chinese menu item is checked, otherwise 1.
            LanguageType = 中文ToolStripMenuItem.Checked ? 0 : 1;
            // The address text must be a whole number from 0 to 255; otherwise Convert.ToByte
            // throws and the rest of loading does not run.
            Address = Convert.ToByte(txt_Address.Text);
            // Kept so the button can get its own color back when periodic recording stops.
            DefaultColor = btnTest.BackColor;
            // A null sender runs the same setup as a real click on whichever mode is checked.
            if (radioButton1.Checked)
                radioButton1_Click(null, null);
            if (radioButton2.Checked)
                radioButton2_Click(null, null);
            if (radioButton3.Checked)
                radioButton3_Click_1(null, null);
            if (radioButton4.Checked)
                radioButton4_Click(null, null);
            if (柱形图ToolStripMenuItem.Checked)
                柱形图ToolStripMenuItem_Click(null, null);
        }

        #region 测试
        private void btnTest_Click(object sender, EventArgs e)
        {
            // With the checkbox clear, every click records one reading at once.
            if (!checkBox1.Checked)
            {
                RecordTest();
                return;
            }
            // Each click flips the state, and button2 and toolStripMenuItem1 stay disabled while
            // recording runs. The count is reset so the first record comes a full interval after
            // start.
            bool start = SampleTimerEnable == 0;
            btnTest.BackColor = start ? Color.LimeGreen : DefaultColor;
            button2.Enabled = !start;
            toolStripMenuItem1.Enabled = !start;
            SampleTimerCount = 0;
            SampleTimerEnable = start ? 1 : 0;
        }

        //把当前读数记为一条记录
        private void RecordTest()
        {
            string Unit = CurrentRadioStatus == 2 ? " OD" : "%";
            string time = DateTime.Now.ToString("HH:mm ss.fff");
            ListViewItem item = new ListViewItem(Convert.ToString(Index + 1));
            ListViewItem item1 = new ListViewItem(Convert.ToString(Index + 1));
            item.UseItemStyleForSubItems = false;
            item1.UseItemStyleForSubItems = false;
            for (int k = 0; k < 3; k++)
            {
                // A missing channel gives empty cells and 0 on the chart, and is never colored
                // red.
                bool none = SingleData[k] == "  ";
                item.SubItems.Add((none ? "" : OriginalData[k]) + "%");
                item1.SubItems.Add(none ? "" : SingleData[k] + Unit);
                chart1.Series[k].Points.AddY(none ? 0 : Convert.ToDouble(SingleData[k]));
                float value = Convert.ToSingle(OriginalData[k]);
                // Even slots hold upper limits and odd slots lower ones, checked against raw
                // transmittance; with UV limits 90 and 10, a raw 95 turns the display cell red.
                if (!none && (value < LimitValue[k * 2 + 1] || value > LimitValue[k * 2]))
                {
                    // Subitem 0 is the row number, so channel k sits at k + 1.
                    item1.SubItems[k + 1].ForeColor = Color.Red;
                }
            }
            item.SubItems.Add(time);
            item1.SubItems.Add(time);
            listViewData.Items.Add(item);
            listViewDisplay.Items.Add(item1);
            Index++;
            for (int i = 0; i < listViewDisplay.Items.Count; i++)
            {
                listViewDisplay.Items[i].Selected = false;
            }
            // Relies on Index matching the display row count, so rows must come only from
            // RecordTest.
            listViewDisplay.Items[Index - 1].Selected = true;
            FindMaxMinAverageValue(listViewDisplay);
            listViewDisplay.EnsureVisible(listViewDisplay.Items.Count - 1);
            ColumnFlushFlag = 0;
        }
        #endregion

        #region 每秒: 柱图, 自动测试, 报警
        private void timer1_Tick(object sender, EventArgs e)
        {
            UpdataColumn(0);
            int seconds;
            // Text that does not parse leaves seconds at 0, so a record is made on every tick;
            // with "5", one is made on every fifth tick.
            int.TryParse(textBox1.Text, out seconds);
            if (SampleTimerEnable == 1 && ++SampleTimerCount >= seconds)
            {
                SampleTimerCount = 0;
                RecordTest();
            }
            // A pending alarm (1) becomes 2 and beeps on every tick while the alarm menu is on.
            if ((SoundStatus == 1 || SoundStatus == 2) && 开ToolStripMenuItem.Checked)
            {
                SoundStatus = 2;
                Console.Beep();
            }
        }
        #endregion

        #region 警告开关, 日志语言, 保存
        private void 开关ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Comparing the sender keeps exactly one of the two items checked, and the choice is
            // saved right away.
            开ToolStripMenuItem.Checked = sender == 开ToolStripMenuItem;
            关ToolStripMenuItem.Checked = sender == 关ToolStripMenuItem;
            WriteConfig();
        }

        private void 中英文ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            中文ToolStripMenuItem.Checked = sender == 中文ToolStripMenuItem;
            英文ToolStripMenuItem.Checked = sender == 英文ToolStripMenuItem;
            LanguageType = 中文ToolStripMenuItem.Checked ? 0 : 1;
            WriteConfig();
        }

        private void 保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exports the raw transmittance list, not the mode-formatted one.
            SaveExcel(listViewData);
        }
        #endregion
    }
}
