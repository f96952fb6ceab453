/*
 * Keeps the form's settings in an INI file under the "Setting" section and also turns a source
 * ListView of readings into the display list and chart. ReadConfig loads each key into menu check
 * marks, radio buttons, text boxes and the shared LimitValue array, and writes a default back for
 * any key that is missing or blank, so the first run fills the file. WriteConfig writes the
 * current UI state back, and the chart-type and item menu handlers call it right after each
 * change. ListChangeData converts the three reading columns by a DataType mode. It then marks raw
 * readings that fall outside the LimitValue pairs in red; in each pair the even index is the upper
 * limit and the odd index is the lower limit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using IniOperation;

namespace 光照上位机
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Every key is read with an empty default, so an empty result means the key is absent or
        /// blank; the default is then written to the file and used as the value. Values that must
        /// be numeric go through Convert, so a non-numeric entry in the file throws instead of
        /// falling back.
        /// </summary>
        public void ReadConfig()
        {
            string tempvalue = "";
            //读config.ini文件
            for (int i = 0; i < 3; i++)
            {
                // Each pass handles one measured item and uses keys ConfigStartLimit0 to
                // ConfigStartLimit5. For example, i = 1 reads ConfigStartLimit2 into LimitValue[2]
                // (upper, default 99.9) and ConfigStartLimit3 into LimitValue[3] (lower, default
                // 0.1).
                tempvalue = OpenIni.ReadIni("Setting", "ConfigStartLimit" + System.Convert.ToString(i * 2), "", Ini_Path);
                if (tempvalue == "")
                {
                    OpenIni.WriteIni("Setting", "ConfigStartLimit" + System.Convert.ToString(i * 2), "99.9", Ini_Path);
                    tempvalue = "99.9";
                }
                // Convert.ToSingle(string) parses with the current culture, the same culture
                // WriteConfig formats with through Convert.ToString.
                LimitValue[i * 2] = System.Convert.ToSingle(tempvalue);
                tempvalue = OpenIni.ReadIni("Setting", "ConfigStartLimit" + System.Convert.ToString(i * 2 + 1), "", Ini_Path);
                if (tempvalue == "")
                {
                    OpenIni.WriteIni("Setting", "ConfigStartLimit" + System.Convert.ToString(i * 2 + 1), "0.1", Ini_Path);
                    tempvalue = "0.1";
                }
                LimitValue[i * 2 + 1] = System.Convert.ToSingle(tempvalue);
            }
            //警告开关
            tempvalue = OpenIni.ReadIni("Setting", "ConfigAlarm", "", Ini_Path);
            if (tempvalue == "")
            {
                OpenIni.WriteIni("Setting", "ConfigAlarm", "1", Ini_Path);
                tempvalue = "1";
            }
            // Only the integer 1 checks 开; any other integer, such as 0 or 2, checks 关, so exactly
            // one of the pair ends up checked.
            if (System.Convert.ToInt16(tempvalue) == 1)
            {
                开ToolStripMenuItem.Checked = true;
                关ToolStripMenuItem.Checked = false;
            }
            else
            {
                开ToolStripMenuItem.Checked = false;
                关ToolStripMenuItem.Checked = true;
            }
            //日志语言
            tempvalue = OpenIni.ReadIni("Setting", "ConfigLanguage", "", Ini_Path);
            if (tempvalue == "")
            {
                OpenIni.WriteIni("Setting", "ConfigLanguage", "1", Ini_Path);
                tempvalue = "1";
            }
            if (System.Convert.ToInt16(tempvalue) == 1)
            {
                中文ToolStripMenuItem.Checked = true;
                英文ToolStripMenuItem.Checked = false;
            }
            else
            {
                中文ToolStripMenuItem.Checked = false;
                英文ToolStripMenuItem.Checked = true;
            }
            //日志图表
            tempvalue = OpenIni.ReadIni("Setting", "ConfigColumn", "", Ini_Path);
            if (tempvalue == "")
            {
                OpenIni.WriteIni("Setting", "ConfigColumn", "1", Ini_Path);
                tempvalue = "1";
            }
            if (System.Convert.ToInt16(tempvalue) == 1)
            {
                曲线图ToolStripMenuItem.Checked = true;
                柱形图ToolStripMenuItem.Checked = false;
            }
            else
            {
                曲线图ToolStripMenuItem.Checked = false;
                柱形图ToolStripMenuItem.Checked = true;
            }
            //SN
            tempvalue = OpenIni.ReadIni("Setting", "ConfigSN", "", Ini_Path);
            if (tempvalue == "")
            {
                OpenIni.WriteIni("Setting", "ConfigSN", "1", Ini_Path);
                tempvalue = "1";
            }
            // The SN text is put into txt_Address unchanged, with no check on its format.
            this.txt_Address.Text = tempvalue;
            //RadioButton
            tempvalue = OpenIni.ReadIni("Setting", "ConfigRadioStatus", "", Ini_Path);
            if (tempvalue == "")
            {
                OpenIni.WriteIni("Setting", "ConfigRadioStatus", "0", Ini_Path);
                tempvalue = "0";
            }
            // The four tests are independent. A stored value other than "0" to "3" matches none of
            // them and leaves every radio button in its current state.
            if (tempvalue == "0")
            {
                this.radioButton1.Checked = true;
                this.radioButton2.Checked = false;
                this.radioButton3.Checked = false;
                this.radioButton4.Checked = false;
            }
            if (tempvalue == "1")
            {
                this.radioButton1.Checked = false;
                this.radioButton2.Checked = true;
                this.radioButton3.Checked = false;
                this.radioButton4.Checked = false;
            }
            if (tempvalue == "2")
            {
                this.radioButton1.Checked = false;
                this.radioButton2.Checked = false;
                this.radioButton3.Checked = true;
                this.radioButton4.Checked = false;
            }

            if (tempvalue == "3")
            {
                this.radioButton1.Checked = false;
                this.radioButton2.Checked = false;
                this.radioButton3.Checked = false;
                this.radioButton4.Checked = true;
            }

            //AutoTest
            tempvalue = OpenIni.ReadIni("Setting", "ConfigAutoTest", "", Ini_Path);
            if (tempvalue == "")
            {
                OpenIni.WriteIni("Setting", "ConfigAutoTest", "0", Ini_Path);
                tempvalue = "0";
            }
            // Unlike the integer-parsed flags above, only the exact text "0" leaves auto test off.
            // Any other text, such as "1" or "yes", turns checkBox1 on.
            if (tempvalue == "0")
            {
                this.checkBox1.Checked = false;
            }
            else
            {
                this.checkBox1.Checked = true;
            }
            //AutoTestTime
            tempvalue = OpenIni.ReadIni("Setting", "ConfigTimeInterval", "", Ini_Path);
            if (tempvalue == "")
            {
                OpenIni.WriteIni("Setting", "ConfigTimeInterval", "1", Ini_Path);
                tempvalue = "1";
            }
            // The interval is restored as raw text; nothing here checks that it is a number.
            this.textBox1.Text = tempvalue;
            // ConfigItem0, ConfigItem1 and ConfigItem2 map to the uV, vL and iR menu items. Only
            // the check marks are set here; the matching VALUE/LIMIT controls are not shown or
            // hidden, as they are in the click handlers.
            for (int i = 0; i < 3; i++)
            {
                tempvalue = OpenIni.ReadIni("Setting", "ConfigItem" + i, "", Ini_Path);
                if (tempvalue == "")
                {
                    OpenIni.WriteIni("Setting", "ConfigItem" + i, "1", Ini_Path);
                    tempvalue = "1";
                }
                if (System.Convert.ToInt16(tempvalue) == 1)
                {
                    switch (i)
                    {
                        case 0:
                            uVToolStripMenuItem.Checked = true;
                            break;
                        case 1:
                            vLToolStripMenuItem.Checked = true;
                            break;
                        case 2:
                            iRToolStripMenuItem.Checked = true;
                            break;
                    }
                }
                else
                {
                    switch (i)
                    {
                        case 0:
                            uVToolStripMenuItem.Checked = false;
                            break;
                        case 1:
                            vLToolStripMenuItem.Checked = false;
                            break;
                        case 2:
                            iRToolStripMenuItem.Checked = false;
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Writes every key each time, whatever changed, so a call saves the complete current
        /// state. The flags are written as "1" for checked and "0" otherwise, which ReadConfig maps
        /// back to the same check marks.
        /// </summary>
        public void WriteConfig()
        {
            //设置的高低限
            for (int i = 0; i < 6; i++)
            {
                // Saves all six limits in the same order ReadConfig loads them, so LimitValue
                // needs at least six elements.
                OpenIni.WriteIni("Setting", "ConfigStartLimit" + System.Convert.ToString(i), System.Convert.ToString(LimitValue[i]), Ini_Path);
            }
            //警告开关
            if (开ToolStripMenuItem.Checked)
            {
                OpenIni.WriteIni("Setting", "ConfigAlarm", "1", Ini_Path);
            }
            else
            {
                OpenIni.WriteIni("Setting", "ConfigAlarm", "0", Ini_Path);
            }
            //日志语言
            if (中文ToolStripMenuItem.Checked)
            {
                OpenIni.WriteIni("Setting", "ConfigLanguage", "1", Ini_Path);
            }
            else
            {
                OpenIni.WriteIni("Setting", "ConfigLanguage", "0", Ini_Path);
            }
            //日志图表
            if (曲线图ToolStripMenuItem.Checked)
            {
                OpenIni.WriteIni("Setting", "ConfigColumn", "1", Ini_Path);
            }
            else
            {
                OpenIni.WriteIni("Setting", "ConfigColumn", "0", Ini_Path);
            }
            //检测项目
            if (uVToolStripMenuItem.Checked)
            {
                OpenIni.WriteIni("Setting", "ConfigItem0", "1", Ini_Path);
            }
            else
            {
                OpenIni.WriteIni("Setting", "ConfigItem0", "0", Ini_Path);
            }
            if (vLToolStripMenuItem.Checked)
            {
                OpenIni.WriteIni("Setting", "ConfigItem1", "1", Ini_Path);
            }
            else
            {
                OpenIni.WriteIni("Setting", "ConfigItem1", "0", Ini_Path);
            }
            if (iRToolStripMenuItem.Checked)
            {
                OpenIni.WriteIni("Setting", "ConfigItem2", "1", Ini_Path);
            }
            else
            {
                OpenIni.WriteIni("Setting", "ConfigItem2", "0", Ini_Path);
            }
            //SN
            OpenIni.WriteIni("Setting", "ConfigSN", txt_Address.Text, Ini_Path);
            //RadioButton
            OpenIni.WriteIni("Setting", "ConfigRadioStatus", System.Convert.ToString(CurrentRadioStatus), Ini_Path);
            //AutoTestTime
            OpenIni.WriteIni("Setting", "ConfigTimeInterval", textBox1.Text, Ini_Path);
            //AutoTest
            if (this.checkBox1.Checked)
            {
                OpenIni.WriteIni("Setting", "ConfigAutoTest", "1", Ini_Path);
            }
            else
            {
                OpenIni.WriteIni("Setting", "ConfigAutoTest", "0", Ini_Path);
            }
        }

        /// <summary>
        /// Curve mode shows the chart together with the start/end fields and their labels. The two
        /// chart-type items act as an exclusive pair, and WriteConfig stores ConfigColumn = 1.
        /// </summary>
        private void 曲线图ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            柱形图ToolStripMenuItem.Checked = false;
            曲线图ToolStripMenuItem.Checked = true;
            txt_start.Visible = true;
            txt_end.Visible = true;
            label1.Visible = true;
            chart1.Visible = true;
            label3.Visible = true;
            WriteConfig();
        }
        /// <summary>
        /// Bar mode hides the chart and its range controls, and ConfigColumn is saved as 0.
        /// ReadConfig restores only the check marks, not this visibility.
        /// </summary>
        private void 柱形图ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            柱形图ToolStripMenuItem.Checked = true;
            曲线图ToolStripMenuItem.Checked = false;
            txt_start.Visible = false;
            txt_end.Visible = false;
            label1.Visible = false;
            chart1.Visible = false;
            label3.Visible = false;
            WriteConfig();
        }

        /// <summary>
        /// Toggles the item's check mark and shows or hides the UV value and limit controls to
        /// match, then saves at once so ConfigItem0 follows the menu.
        /// </summary>
        private void uVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (uVToolStripMenuItem.Checked)
            {
                uVToolStripMenuItem.Checked = false;
                UVVALUE.Visible = false;
                UVLIMIT.Visible = false;
            }
            else
            {
                uVToolStripMenuItem.Checked = true;
                UVVALUE.Visible = true;
                UVLIMIT.Visible = true;
            }
            WriteConfig();
        }
        /// <summary>
        /// Same toggle for the VL item, saved as ConfigItem1.
        /// </summary>
        private void vLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (vLToolStripMenuItem.Checked)
            {
                vLToolStripMenuItem.Checked = false;
                VLVALUE.Visible = false;
                VLLIMIT.Visible = false;
            }
            else
            {
                vLToolStripMenuItem.Checked = true;
                VLVALUE.Visible = true;
                VLLIMIT.Visible = true;
            }
            WriteConfig();
        }
        /// <summary>
        /// Same toggle for the IR item, saved as ConfigItem2.
        /// </summary>
        private void iRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (iRToolStripMenuItem.Checked)
            {
                iRToolStripMenuItem.Checked = false;
                IRVALUE.Visible = false;
                IRLIMIT.Visible = false;
            }
            else
            {
                iRToolStripMenuItem.Checked = true;
                IRVALUE.Visible = true;
                IRLIMIT.Visible = true;
            }
            WriteConfig();
        }
        private void panel5_Paint(object sender, PaintEventArgs e)
        {

        }

        //自动测试模式
        private void checkBox1_TextChanged(object sender, EventArgs e)
        {
            // Acts only when the box ends up unchecked. It restores the test button's colour,
            // re-enables button2 and toolStripMenuItem1, and zeroes both sampling fields. Checking
            // the box does nothing here.
            if (this.checkBox1.Checked == false)
            {
                btnTest.BackColor = DefaultColor;
                button2.Enabled = true;
                toolStripMenuItem1.Enabled = true;
                SampleTimerCount = 0;
                SampleTimerEnable = 0;
            }
        }

        /// <summary>
        /// Rebuilds listViewDisplay and chart series 0 to 2 from SourceData. Columns 1 to 3 hold
        /// readings and column 4 is copied unchanged. By DataType, 0 shows the value as it is, 1
        /// shows 100 − v, 2 shows log10(100 / v) with no '%' sign, and 3 inverts columns 1 and 3
        /// and keeps column 2. Each row is numbered from 1.
        /// </summary>
        private void ListChangeData(ListView SourceData, int DataType)
        {
            listViewDisplay.Items.Clear();
            //第一步清除图表中数据
            chart1.Series[0].Points.Clear();
            chart1.Series[1].Points.Clear();
            chart1.Series[2].Points.Clear();

            //第二步将原始数据列表数据一个个转存到图表中
            for (int i = 0; i < SourceData.Items.Count; i++)
            {
                // BeginUpdate and EndUpdate bracket each row, so the list redraws once per row
                // instead of once per sub-item.
                listViewDisplay.BeginUpdate();
                ListViewItem aa = new ListViewItem(System.Convert.ToString(i + 1));
                // Index 0 of both arrays is never used, so j lines up with the SubItem index of
                // the source column.
                string[] TempValue = new string[4];
                float[] TempValue_1 = new float[4];
                for (int j = 1; j < 4; j++)
                {
                    // Removes '%', the text "0D" and spaces so the rest parses as a float. A cell
                    // that becomes empty is treated as blank, not zero.
                    TempValue[j] = SourceData.Items[i].SubItems[j].Text.Replace("%", "");
                    TempValue[j] = TempValue[j].Replace("0D", "");
                    TempValue[j] = TempValue[j].Replace(" ", "");
                    TempValue[j] = TempValue[j].Replace(" ", "");
                    // The float is parsed only when text remains. A blank cell keeps
                    // TempValue_1[j] at 0 and takes the blank branches below.
                    if (TempValue[j] != "")
                    {
                        TempValue_1[j] = System.Convert.ToSingle(TempValue[j]);
                    }
                    if (DataType == 0)
                    {
                        if (TempValue[j] == "")
                        {
                            // A blank cell still adds a 0 point, so every series keeps one point
                            // per row and stays aligned with the row numbers.
                            chart1.Series[j - 1].Points.AddY(0);
                            aa.SubItems.Add("");
                        }
                        else
                        {
                            chart1.Series[j - 1].Points.AddY(System.Convert.ToDouble(TempValue_1[j]));
                            // Exactly 100 is shown as "100%" and anything else with two decimals,
                            // so 87.5 gives "87.50%".
                            if (TempValue_1[j] == 100)
                            {
                                TempValue[j] = "100";
                            }
                            else
                            {
                                TempValue[j] = TempValue_1[j].ToString("0.00");
                            }
                            aa.SubItems.Add(TempValue[j] + "%");
                        }
                    }
                    if (DataType == 1)
                    {
                        if (TempValue[j] == "")
                        {
                            chart1.Series[j - 1].Points.AddY(0);
                            aa.SubItems.Add("");
                        }
                        else
                        {
                            // With DataType 1, a reading of 12.5 is charted and shown as 87.50%.
                            TempValue_1[j] = 100 - TempValue_1[j];
                            chart1.Series[j - 1].Points.AddY(System.Convert.ToDouble(TempValue_1[j]));
                            if (TempValue_1[j] == 100)
                            {
                                TempValue[j] = "100";
                            }
                            else
                            {
                                TempValue[j] = TempValue_1[j].ToString("0.00");
                            }
                            aa.SubItems.Add(TempValue[j] + "%");
                        }
                    }
                    if (DataType == 2)
                    {
                        if (TempValue[j] == "")
                        {
                            chart1.Series[j - 1].Points.AddY(0);
                            aa.SubItems.Add("");
                        }
                        else
                        {
                            // 100 / v then log10, so v = 10 gives 1.00, v = 100 gives 0.00 and v =
                            // 1 gives 2.00.
                            TempValue_1[j] = System.Convert.ToSingle(Math.Log10(100 / TempValue_1[j]));
                            // A reading of 0 gives 100 / 0 = infinity, so no chart point is added.
                            // That series then has fewer points than there are rows, while the
                            // list still shows the formatted value.
                            if (!float.IsInfinity(TempValue_1[j]))
                            {
                                chart1.Series[j - 1].Points.AddY(System.Convert.ToDouble(TempValue_1[j]));
                            }
                            TempValue[j] = TempValue_1[j].ToString("0.00");
                            aa.SubItems.Add(TempValue[j]);
                        }
                    }
                    if (DataType == 3)
                    {

                        // Mixed mode: columns 1 and 3 are shown as 100 − v, like DataType 1, and
                        // column 2 is shown as it is, like DataType 0.
                        switch (j)
                        {
                            case 1:
                                {
                                    if (TempValue[j] == "")
                                    {
                                        chart1.Series[j - 1].Points.AddY(0);
                                        aa.SubItems.Add("");
                                    }
                                    else
                                    {
                                        TempValue_1[j] = 100 - TempValue_1[j];
                                        chart1.Series[j - 1].Points.AddY(System.Convert.ToDouble(TempValue_1[j]));
                                        if (TempValue_1[j] == 100)
                                        {
                                            TempValue[j] = "100";
                                        }
                                        else
                                        {
                                            TempValue[j] = TempValue_1[j].ToString("0.00");
                                        }
                                        aa.SubItems.Add(TempValue[j] + "%");
                                    }
                                    break;
                                }
                            case 2:
                                {
                                    if (TempValue[j] == "")
                                    {
                                        chart1.Series[j - 1].Points.AddY(0);
                                        aa.SubItems.Add("");
                                    }
                                    else
                                    {
                                        chart1.Series[j - 1].Points.AddY(System.Convert.ToDouble(TempValue_1[j]));
                                        if (TempValue_1[j] == 100)
                                        {
                                            TempValue[j] = "100";
                                        }
                                        else
                                        {
                                            TempValue[j] = TempValue_1[j].ToString("0.00");
                                        }
                                        aa.SubItems.Add(TempValue[j] + "%");
                                    }
                                    break;
                                }
                            case 3:
                                {
                                    if (TempValue[j] == "")
                                    {
                                        chart1.Series[j - 1].Points.AddY(0);
                                        aa.SubItems.Add("");
                                    }
                                    else
                                    {
                                        TempValue_1[j] = 100 - TempValue_1[j];
                                        chart1.Series[j - 1].Points.AddY(System.Convert.ToDouble(TempValue_1[j]));
                                        if (TempValue_1[j] == 100)
                                        {
                                            TempValue[j] = "100";
                                        }
                                        else
                                        {
                                            TempValue[j] = TempValue_1[j].ToString("0.00");
                                        }
                                        aa.SubItems.Add(TempValue[j] + "%");
                                    }
                                    break;
                                }
                        }
                    }
                }
                // The fifth source column is copied unchanged as the last sub-item.
                aa.SubItems.Add(SourceData.Items[i].SubItems[4].Text);
                // Without this, per-sub-item ForeColor is ignored and the red marking below would
                // not show.
                aa.UseItemStyleForSubItems = false;
                listViewDisplay.Items.Add(aa);
                // The limits are checked against the raw source reading, before any DataType
                // conversion, with only '%' and spaces removed. Item k uses LimitValue[k*2] as its
                // upper limit and LimitValue[k*2+1] as its lower limit.
                for (int k = 0; k < 3; k++)
                {
                    string Raw = SourceData.Items[i].SubItems[k + 1].Text.Replace("%", "").Replace(" ", "");
                    // A cell is red when it is below the lower limit or above the upper one, and
                    // also below 99.5. With the defaults 0.1/99.9, a reading of 0.05 turns red and
                    // 99.95 does not.
                    if ((Raw != "") && ((System.Convert.ToSingle(Raw) < LimitValue[k * 2 + 1])
                        || (System.Convert.ToSingle(Raw) > LimitValue[k * 2]))
                        && (System.Convert.ToSingle(Raw) < 99.5))
                    {
                        try
                        {
                            // Row i is the item just added, because the list was cleared at the
                            // start and rows are added in source order. SubItem k+1 is the
                            // converted cell for source column k+1; any exception here is
                            // swallowed.
                            listViewDisplay.Items[i].SubItems[(k + 1)].ForeColor = System.Drawing.Color.Red;
                        }
                        catch { }
                        
                    }
                }
                listViewDisplay.EndUpdate();

            }

        }
        /// <summary>
        /// Disposes the form's components container only on explicit disposal, then lets the base
        /// Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
