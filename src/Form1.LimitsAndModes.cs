/*
 * Lets the main form edit limits, switch display modes, plot rows and set the device address. Six
 * limits live in LimitValue as upper/lower pairs: UV in slots 0 and 1, VL in 2 and 3, IR in 4 and
 * 5. CurrentRadioStatus, set by the four radio Click handlers, picks how labels show them:
 * directly (0), as 100 minus the value with upper and lower swapped (1), as log10(100/value) (2),
 * or inverted for UV and IR only (3). Clicking a limit label opens LimitEdit, stores OrientValue
 * in the slot the current mode maps that label to, and redraws that channel's bar at 3 pixels per
 * percent from x = 530. Each accepted limit, mode or address change is followed by WriteConfig,
 * and the Enter handlers on the range boxes replot rows of listViewDisplay into three chart
 * series.
 */
using System.Threading;

namespace 光照上位机
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Moves the selection one row down in both list views, starting from the first selected
        /// row of listViewDisplay. The same index is used on listViewData, so both lists are
        /// expected to hold the same number of rows.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            // Starts at the last index so that with no selection, or with the last row selected,
            // the test below fails and nothing moves; an empty list gives -1 and likewise does
            // nothing.
            int findNum = this.listViewDisplay.Items.Count - 1;
            for (int i = 0; i < this.listViewDisplay.Items.Count; i++)
            {
                if (this.listViewDisplay.Items[i].Selected)
                {
                    findNum = i;
                    break;
                }
            }
            // Example: 5 rows with row 2 selected gives findNum 3, so row 3 becomes selected and
            // row 2 is cleared in both lists.
            if (findNum < (this.listViewDisplay.Items.Count - 1))
            {
                findNum++;
                this.listViewData.Items[findNum].Selected = true;
                this.listViewData.Items[findNum - 1].Selected = false;
                this.listViewDisplay.Items[findNum].Selected = true;
                this.listViewDisplay.Items[findNum - 1].Selected = false;
            }
        }

        /// <summary>
        /// Edits the UV upper limit. labelText and TextText are set before ShowDialog so they are
        /// in place while the dialog runs; on OK the label takes LimitEdit.EditValue and
        /// LimitEdit.OrientValue goes into LimitValue. Cancel changes nothing and skips
        /// WriteConfig.
        /// </summary>
        private void lblUVH_Click(object sender, EventArgs e)
        {
            LimitEdit dialog = new LimitEdit();
            labelText = "UVUL";
            // Only the percent sign is removed, so in mode 2, where labels end in "0D" instead,
            // the text is passed on with that suffix.
            TextText = this.lblUVH.Text.Replace("%", "");
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.lblUVH.Text = LimitEdit.EditValue;
                // Mode 0 shows stored values directly, so the upper label maps to slot 0 and the
                // bar runs from the lower limit to the upper one. Example: slot 0 = 80 and slot 1
                // = 20 give x = 20*3+530 = 590 and width 240-60 = 180; values are rounded to whole
                // pixels by Convert.ToInt16.
                if (CurrentRadioStatus == 0)
                {
                    this.LimitValue[0] = LimitEdit.OrientValue;
                    this.UVLIMIT.Location = new System.Drawing.Point(Convert.ToInt16(this.LimitValue[1] * 3) + 530, 146);

                    int width = Convert.ToInt16(this.LimitValue[0] * 3) - Convert.ToInt16(this.LimitValue[1] * 3);

                    this.UVLIMIT.Size = new System.Drawing.Size(width, 31);
                }
                // Mode 1 shows UV as 100 minus the stored value with upper and lower swapped, so
                // the upper label edits stored slot 1. With 80 and 20 stored, x = (100-80)*3+530 =
                // 590 and width (100-20)*3 - (100-80)*3 = 180.
                if (CurrentRadioStatus == 1)
                {
                    this.LimitValue[1] = LimitEdit.OrientValue;
                    this.UVLIMIT.Location = new System.Drawing.Point(Convert.ToInt16((100 - this.LimitValue[0]) * 3) + 530, 146);

                    int width = Convert.ToInt16((100 - this.LimitValue[1]) * 3) - Convert.ToInt16((100 - this.LimitValue[0]) * 3);

                    this.UVLIMIT.Size = new System.Drawing.Size(width, 31);
                }
                // Mode 2 uses the same swapped mapping but moves no bar; the bars keep their last
                // geometry in that mode.
                if (CurrentRadioStatus == 2)
                {
                    this.LimitValue[1] = LimitEdit.OrientValue;
                }
                // Mode 3 inverts UV exactly as mode 1 does, so this branch repeats it.
                if (CurrentRadioStatus == 3)
                {
                    this.LimitValue[1] = LimitEdit.OrientValue;
                    this.UVLIMIT.Location = new System.Drawing.Point(Convert.ToInt16((100 - this.LimitValue[0]) * 3) + 530, 146);

                    int width = Convert.ToInt16((100 - this.LimitValue[1]) * 3) - Convert.ToInt16((100 - this.LimitValue[0]) * 3);

                    this.UVLIMIT.Size = new System.Drawing.Size(width, 31);
                }
                // Runs after any OK, whatever the mode.
                WriteConfig();
            }
        }

        /// <summary>
        /// Edits the UV lower limit, mirroring lblUVH_Click: mode 0 writes slot 1, while modes 1 to
        /// 3 write slot 0, because in those modes the lower label is derived from the stored upper
        /// limit.
        /// </summary>
        private void lblUVL_Click(object sender, EventArgs e)
        {
            LimitEdit dialog = new LimitEdit();
            labelText = "UVLL";
            TextText = this.lblUVL.Text.Replace("%", "");
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.lblUVL.Text = LimitEdit.EditValue;

                // Only the stored lower slot changes, but the bar is recomputed from both slots on
                // row y = 146.
                if (CurrentRadioStatus == 0)
                {
                    this.LimitValue[1] = LimitEdit.OrientValue;

                    this.UVLIMIT.Location = new System.Drawing.Point(Convert.ToInt16(this.LimitValue[1] * 3) + 530, 146);

                    int width = Convert.ToInt16(this.LimitValue[0] * 3) - Convert.ToInt16(this.LimitValue[1] * 3);

                    this.UVLIMIT.Size = new System.Drawing.Size(width, 31);
                }
                if (CurrentRadioStatus == 1)
                {
                    this.LimitValue[0] = LimitEdit.OrientValue;

                    this.UVLIMIT.Location = new System.Drawing.Point(Convert.ToInt16((100 - this.LimitValue[0]) * 3) + 530, 146);

                    int width = Convert.ToInt16((100 - this.LimitValue[1]) * 3) - Convert.ToInt16((100 - this.LimitValue[0]) * 3);

                    this.UVLIMIT.Size = new System.Drawing.Size(width, 31);
                }
                if (CurrentRadioStatus == 2)
                {
                    this.LimitValue[0] = LimitEdit.OrientValue;
                }
                if (CurrentRadioStatus == 3)
                {
                    this.LimitValue[0] = LimitEdit.OrientValue;
                    this.UVLIMIT.Location = new System.Drawing.Point(Convert.ToInt16((100 - this.LimitValue[0]) * 3) + 530, 146);

                    int width = Convert.ToInt16((100 - this.LimitValue[1]) * 3) - Convert.ToInt16((100 - this.LimitValue[0]) * 3);

                    this.UVLIMIT.Size = new System.Drawing.Size(width, 31);
                }
                WriteConfig();
            }
        }

        /// <summary>
        /// Edits the VL upper limit on row y = 265. Unlike UV and IR, mode 3 leaves VL unconverted,
        /// so mode 3 takes the same path as mode 0 and writes slot 2; modes 1 and 2 write slot 3.
        /// </summary>
        private void lblVLH_Click(object sender, EventArgs e)
        {
            LimitEdit dialog = new LimitEdit();
            labelText = "VLUL";
            TextText = this.lblVLH.Text.Replace("%", "");
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.lblVLH.Text = LimitEdit.EditValue;
                if (CurrentRadioStatus == 0)
                {

                    this.LimitValue[2] = LimitEdit.OrientValue;
                    this.VLLIMIT.Location = new System.Drawing.Point(Convert.ToInt16(this.LimitValue[3] * 3) + 530, 265);
                    int width = Convert.ToInt16(this.LimitValue[2] * 3) - Convert.ToInt16(this.LimitValue[3] * 3);
                    this.VLLIMIT.Size = new System.Drawing.Size(width, 31);
                }
                if (CurrentRadioStatus == 1)
                {
                    this.LimitValue[3] = LimitEdit.OrientValue;

                    this.VLLIMIT.Location = new System.Drawing.Point(Convert.ToInt16((100 - this.LimitValue[2]) * 3) + 530, 265);
                    int width = Convert.ToInt16((100 - this.LimitValue[3]) * 3) - Convert.ToInt16((100 - this.LimitValue[2]) * 3);
                    this.VLLIMIT.Size = new System.Drawing.Size(width, 31);
                }
                if (CurrentRadioStatus == 2)
                {

                    this.LimitValue[3] = LimitEdit.OrientValue;
                }
                // Same formula as mode 0, since mode 3 labels show VL values as stored.
                if (CurrentRadioStatus == 3)
                {
                    this.LimitValue[2] = LimitEdit.OrientValue;
                    this.VLLIMIT.Location = new System.Drawing.Point(Convert.ToInt16(this.LimitValue[3] * 3) + 530, 265);
                    int width = Convert.ToInt16(this.LimitValue[2] * 3) - Convert.ToInt16(this.LimitValue[3] * 3);
                    this.VLLIMIT.Size = new System.Drawing.Size(width, 31);
                }
                WriteConfig();
            }
        }

        /// <summary>
        /// Edits the VL lower limit: slot 3 in modes 0 and 3, slot 2 in modes 1 and 2, with the bar
        /// redrawn in every mode except 2.
        /// </summary>
        private void lblVLL_Click(object sender, EventArgs e)
        {
            LimitEdit dialog = new LimitEdit();
            labelText = "VLLL";
            TextText = this.lblVLL.Text.Replace("%", "");
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.lblVLL.Text = LimitEdit.EditValue;
                if (CurrentRadioStatus == 0)
                {

                    this.LimitValue[3] = LimitEdit.OrientValue;
                    this.VLLIMIT.Location = new System.Drawing.Point(Convert.ToInt16(this.LimitValue[3] * 3) + 530, 265);
                    int width = Convert.ToInt16(this.LimitValue[2] * 3) - Convert.ToInt16(this.LimitValue[3] * 3);
                    this.VLLIMIT.Size = new System.Drawing.Size(width, 31);
                }
                if (CurrentRadioStatus == 1)
                {

                    this.LimitValue[2] = LimitEdit.OrientValue;
                    this.VLLIMIT.Location = new System.Drawing.Point(Convert.ToInt16((100 - this.LimitValue[2]) * 3) + 530, 265);
                    int width = Convert.ToInt16((100 - this.LimitValue[3]) * 3) - Convert.ToInt16((100 - this.LimitValue[2]) * 3);
                    this.VLLIMIT.Size = new System.Drawing.Size(width, 31);

                }
                if (CurrentRadioStatus == 2)
                {

                    this.LimitValue[2] = LimitEdit.OrientValue;

                }
                // Mode 3 treats VL like mode 0, so the lower label maps to slot 3 and the bar uses
                // the direct formula.
                if (CurrentRadioStatus == 3)
                {

                    this.LimitValue[3] = LimitEdit.OrientValue;
                    this.VLLIMIT.Location = new System.Drawing.Point(Convert.ToInt16(this.LimitValue[3] * 3) + 530, 265);
                    int width = Convert.ToInt16(this.LimitValue[2] * 3) - Convert.ToInt16(this.LimitValue[3] * 3);
                    this.VLLIMIT.Size = new System.Drawing.Size(width, 31);

                }
                WriteConfig();
            }
        }

        /// <summary>
        /// Edits the IR upper limit on row y = 384. The slot mapping matches the UV handler: mode 0
        /// writes slot 4, modes 1 to 3 write slot 5, and modes 1 and 3 redraw the bar on the
        /// inverted scale.
        /// </summary>
        private void lblIRH_Click(object sender, EventArgs e)
        {
            LimitEdit dialog = new LimitEdit();
            labelText = "IRUL";
            TextText = this.lblIRH.Text.Replace("%", "");
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.lblIRH.Text = LimitEdit.EditValue;
                if (CurrentRadioStatus == 0)
                {

                    this.LimitValue[4] = LimitEdit.OrientValue;
                    this.IRLIMIT.Location = new System.Drawing.Point(Convert.ToInt16(this.LimitValue[5] * 3) + 530, 384);
                    int width = Convert.ToInt16(this.LimitValue[4] * 3) - Convert.ToInt16(this.LimitValue[5] * 3);
                    this.IRLIMIT.Size = new System.Drawing.Size(width, 31);
                }
                if (CurrentRadioStatus == 1)
                {

                    this.LimitValue[5] = LimitEdit.OrientValue;
                    this.IRLIMIT.Location = new System.Drawing.Point(Convert.ToInt16((100 - this.LimitValue[4]) * 3) + 530, 384);
                    int width = Convert.ToInt16((100 - this.LimitValue[5]) * 3) - Convert.ToInt16((100 - this.LimitValue[4]) * 3);
                    this.IRLIMIT.Size = new System.Drawing.Size(width, 31);
                }
                if (CurrentRadioStatus == 2)
                {

                    this.LimitValue[5] = LimitEdit.OrientValue;
                }
                if (CurrentRadioStatus == 3)
                {

                    this.LimitValue[5] = LimitEdit.OrientValue;
                    this.IRLIMIT.Location = new System.Drawing.Point(Convert.ToInt16((100 - this.LimitValue[4]) * 3) + 530, 384);
                    int width = Convert.ToInt16((100 - this.LimitValue[5]) * 3) - Convert.ToInt16((100 - this.LimitValue[4]) * 3);
                    this.IRLIMIT.Size = new System.Drawing.Size(width, 31);
                }
                WriteConfig();
            }
        }

        /// <summary>
        /// Edits the IR lower limit: slot 5 in mode 0, slot 4 in modes 1 to 3, because there the
        /// displayed lower value comes from the stored upper limit.
        /// </summary>
        private void lblIRL_Click(object sender, EventArgs e)
        {
            LimitEdit dialog = new LimitEdit();
            labelText = "IRLL";
            TextText = this.lblIRL.Text.Replace("%", "");
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.lblIRL.Text = LimitEdit.EditValue;
                if (CurrentRadioStatus == 0)
                {

                    this.LimitValue[5] = LimitEdit.OrientValue;
                    this.IRLIMIT.Location = new System.Drawing.Point(Convert.ToInt16(this.LimitValue[5] * 3) + 530, 384);
                    int width = Convert.ToInt16(this.LimitValue[4] * 3) - Convert.ToInt16(this.LimitValue[5] * 3);
                    this.IRLIMIT.Size = new System.Drawing.Size(width, 31);
                }
                if (CurrentRadioStatus == 1)
                {

                    this.LimitValue[4] = LimitEdit.OrientValue;
                    this.IRLIMIT.Location = new System.Drawing.Point(Convert.ToInt16((100 - this.LimitValue[4]) * 3) + 530, 384);
                    int width = Convert.ToInt16((100 - this.LimitValue[5]) * 3) - Convert.ToInt16((100 - this.LimitValue[4]) * 3);
                    this.IRLIMIT.Size = new System.Drawing.Size(width, 31);
                }
                if (CurrentRadioStatus == 2)
                {

                    this.LimitValue[4] = LimitEdit.OrientValue;
                }
                if (CurrentRadioStatus == 3)
                {

                    this.LimitValue[4] = LimitEdit.OrientValue;
                    this.IRLIMIT.Location = new System.Drawing.Point(Convert.ToInt16((100 - this.LimitValue[4]) * 3) + 530, 384);
                    int width = Convert.ToInt16((100 - this.LimitValue[5]) * 3) - Convert.ToInt16((100 - this.LimitValue[4]) * 3);
                    this.IRLIMIT.Size = new System.Drawing.Size(width, 31);
                }
                WriteConfig();
            }
        }

        /// <summary>
        /// Left empty; mode switching is done by the radio Click handlers further down.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Left empty; selection changes are handled through the MouseUp handlers and
        /// button4_Click.
        /// </summary>
        private void listViewData_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// On Enter, replots rows start..end (1-based, inclusive) of listViewDisplay into chart
        /// series 0 to 2, taken from sub-items 1 to 3. Any parse failure or out-of-range row is
        /// reported by the catch, and points added before it stay plotted.
        /// </summary>
        private void txt_start_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {

                try
                {
                    // Convert.ToInt16 throws on non-numeric text or values outside Int16, which
                    // the catch reports.
                    if (Convert.ToInt16(this.txt_start.Text) > Convert.ToInt16(this.txt_end.Text))
                    {
                        MessageBox.Show(txt_start.Text + ">" + txt_end.Text);
                        return;
                    }
                    if (Convert.ToInt16(this.txt_start.Text) < 1)
                    {
                        MessageBox.Show(txt_start.Text + "<1");
                        return;
                    }

                    // All three series are cleared first so the chart holds only the requested
                    // range.
                    this.chart1.Series[0].Points.Clear();
                    this.chart1.Series[1].Points.Clear();
                    this.chart1.Series[2].Points.Clear();
                    // Converts the 1-based inclusive range to 0-based indexes: start 3, end 5
                    // reads rows 2, 3 and 4.
                    for (int i = Convert.ToInt16(this.txt_start.Text) - 1; i < Convert.ToInt16(this.txt_end.Text); i++)
                    {
                        double value = 0;
                        string text = "";
                        // The percent sign, the " OD" suffix and spaces are stripped before
                        // parsing, so "45%" becomes 45, "1.25 OD" becomes 1.25, and a blank cell
                        // plots as 0.
                        text = this.listViewDisplay.Items[i].SubItems[1].Text.Replace("%", "");
                        text = text.Replace(" OD", "");
                        text = text.Replace(" ", "");
                        if (text == "")
                            value = 0;
                        else
                            value = Convert.ToDouble(text);
                        this.chart1.Series[0].Points.AddY(value);

                        text = this.listViewDisplay.Items[i].SubItems[2].Text.Replace("%", "");
                        text = text.Replace(" OD", "");
                        text = text.Replace(" ", "");
                        if (text == "")
                            value = 0;
                        else
                            value = Convert.ToDouble(text);
                        this.chart1.Series[1].Points.AddY(value);

                        text = this.listViewDisplay.Items[i].SubItems[3].Text.Replace("%", "");
                        text = text.Replace(" OD", "");
                        text = text.Replace(" ", "");
                        if (text == "")
                            value = 0;
                        else
                            value = Convert.ToDouble(text);
                        this.chart1.Series[2].Points.AddY(value);

                    }
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message.ToString());
                }
            }

        }

        private void txt_start_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same replot as txt_start_KeyUp, started from the end box. Here the end is checked
        /// against Index instead of the start against 1, so a start of 0 or below fails on the
        /// first row lookup and is reported by the catch.
        /// </summary>
        private void txt_end_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    if (Convert.ToInt16(this.txt_start.Text) > Convert.ToInt16(this.txt_end.Text))
                    {
                        MessageBox.Show(txt_start.Text + ">" + txt_end.Text);
                        return;
                    }
                    // The bound is Index, while the message shows listViewData's item count.
                    if (Convert.ToInt16(this.txt_end.Text) > this.Index)
                    {
                        MessageBox.Show(txt_end.Text + ">" + Convert.ToString(this.listViewData.Items.Count));
                        return;
                    }
                    this.chart1.Series[0].Points.Clear();
                    this.chart1.Series[1].Points.Clear();
                    this.chart1.Series[2].Points.Clear();
                    for (int i = Convert.ToInt16(this.txt_start.Text) - 1; i < Convert.ToInt16(this.txt_end.Text); i++)
                    {
                        double value = 0;
                        string text = "";
                        text = this.listViewDisplay.Items[i].SubItems[1].Text.Replace("%", "");
                        text = text.Replace(" OD", "");
                        // Also removes "OD" with no space before it, so "1.25OD" parses here.
                        text = text.Replace("OD", "");
                        text = text.Replace(" ", "");
                        if (text == "")
                            value = 0;
                        else
                            value = Convert.ToDouble(text);
                        this.chart1.Series[0].Points.AddY(value);

                        text = this.listViewDisplay.Items[i].SubItems[2].Text.Replace("%", "");
                        text = text.Replace(" OD", "");
                        text = text.Replace("OD", "");
                        text = text.Replace(" ", "");
                        if (text == "")
                            value = 0;
                        else
                            value = Convert.ToDouble(text);
                        this.chart1.Series[1].Points.AddY(value);

                        text = this.listViewDisplay.Items[i].SubItems[3].Text.Replace("%", "");
                        text = text.Replace(" OD", "");
                        text = text.Replace("OD", "");
                        text = text.Replace(" ", "");
                        if (text == "")
                            value = 0;
                        else
                            value = Convert.ToDouble(text);
                        this.chart1.Series[2].Points.AddY(value);

                    }
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message.ToString());
                }

            }

        }

        /// <summary>
        /// After a click on a non-empty list, shows the value and limit controls for all three
        /// channels and sets ColumnFlushFlag to 1; an empty list leaves both unchanged.
        /// </summary>
        private void listViewData_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.listViewData.Items.Count > 0)
            {
                this.ColumnFlushFlag = 1;
                this.UVVALUE.Visible = true; ;
                this.UVLIMIT.Visible = true;
                this.VLVALUE.Visible = true;
                this.VLLIMIT.Visible = true;
                this.IRVALUE.Visible = true;
                this.IRLIMIT.Visible = true;
                this.ColumnFlushFlag = 1;
            }
        }

        /// <summary>
        /// Same as listViewData_MouseUp, for clicks on listViewDisplay.
        /// </summary>
        private void listViewDisplay_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.listViewDisplay.Items.Count > 0)
            {
                this.ColumnFlushFlag = 1;
                this.UVVALUE.Visible = true; ;
                this.UVLIMIT.Visible = true;
                this.VLVALUE.Visible = true;
                this.VLLIMIT.Visible = true;
                this.IRVALUE.Visible = true;
                this.IRLIMIT.Visible = true;
                this.ColumnFlushFlag = 1;
            }
        }

        /// <summary>
        /// On Enter, takes txt_Address as an address from 1 to 255. Out-of-range numbers are
        /// reported and the box reset to "1"; text that Convert.ToInt16 cannot parse or that
        /// exceeds Int16 throws and is reset to "1" in the catch. In both cases Address keeps its
        /// old value and WriteConfig is not called.
        /// </summary>
        private void textBox2_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {

                try
                {
                    if (Convert.ToInt16(this.txt_Address.Text) > 255 || Convert.ToInt16(this.txt_Address.Text) < 1)
                    {
                        MessageBox.Show(txt_Address.Text + "   1~255!!");
                        txt_Address.Text = "1";
                        return;
                    }
                    // The range check above keeps Convert.ToByte from overflowing.
                    this.Address = Convert.ToByte(this.txt_Address.Text);
                    WriteConfig();
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message.ToString());
                    txt_Address.Text = "1";
                }
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Left empty; the mode-2 switch is in radioButton3_Click_1.
        /// </summary>
        private void radioButton3_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Switches to mode 0, where labels show LimitValue as stored. Each mode switch runs one
        /// sequence: disable all four radios, sleep, set CurrentRadioStatus, rewrite the six
        /// labels, set panel2, redraw bars, WriteConfig, re-enable, then ListChangeData and
        /// FindMaxMinAverageValue.
        /// </summary>
        private void radioButton1_Click(object sender, EventArgs e)
        {
            this.radioButton1.Enabled = false;
            this.radioButton2.Enabled = false;
            this.radioButton3.Enabled = false;
            this.radioButton4.Enabled = false;
            // Blocks the UI thread for one second while the radios are disabled; the form does not
            // respond during it.
            Thread.Sleep(1000);
            // Set before WriteConfig and ListChangeData so both run with the new mode.
            CurrentRadioStatus = 0;
            this.lblUVH.Text = Convert.ToString(this.LimitValue[0]) + "%";
            this.lblUVL.Text = Convert.ToString(this.LimitValue[1]) + "%";
            this.lblVLH.Text = Convert.ToString(this.LimitValue[2]) + "%";
            this.lblVLL.Text = Convert.ToString(this.LimitValue[3]) + "%";
            this.lblIRH.Text = Convert.ToString(this.LimitValue[4]) + "%";
            this.lblIRL.Text = Convert.ToString(this.LimitValue[5]) + "%";
            this.panel2.Visible = false;

            // Bars come straight from the stored slots: x = lower*3+530 and width =
            // (upper-lower)*3, on rows 146, 265 and 384.
            this.UVLIMIT.Location = new System.Drawing.Point(Convert.ToInt16(this.LimitValue[1] * 3) + 530, 146);

            int width = Convert.ToInt16(this.LimitValue[0] * 3) - Convert.ToInt16(this.LimitValue[1] * 3);

            this.UVLIMIT.Size = new System.Drawing.Size(width, 31);



            this.VLLIMIT.Location = new System.Drawing.Point(Convert.ToInt16(this.LimitValue[3] * 3) + 530, 265);
            width = Convert.ToInt16(this.LimitValue[2] * 3) - Convert.ToInt16(this.LimitValue[3] * 3);
            this.VLLIMIT.Size = new System.Drawing.Size(width, 31);

            this.IRLIMIT.Location = new System.Drawing.Point(Convert.ToInt16(this.LimitValue[5] * 3) + 530, 384);
            width = Convert.ToInt16(this.LimitValue[4] * 3) - Convert.ToInt16(this.LimitValue[5] * 3);
            this.IRLIMIT.Size = new System.Drawing.Size(width, 31);

            this.WriteConfig();



            this.radioButton1.Enabled = true;
            this.radioButton2.Enabled = true;
            this.radioButton3.Enabled = true;
            this.radioButton4.Enabled = true;




            // ListChangeData receives the new mode, then FindMaxMinAverageValue runs on
            // listViewDisplay; all four mode handlers use this order.
            this.ListChangeData(this.listViewData, CurrentRadioStatus);
            FindMaxMinAverageValue(this.listViewDisplay);
        }

        /// <summary>
        /// Switches to mode 1: each label shows 100 minus the opposite stored limit, so slot 0 = 80
        /// and slot 1 = 20 give lblUVH 80% and lblUVL 20%.
        /// </summary>
        private void radioButton2_Click(object sender, EventArgs e)
        {



            this.radioButton1.Enabled = false;
            this.radioButton2.Enabled = false;
            this.radioButton3.Enabled = false;
            this.radioButton4.Enabled = false;
            Thread.Sleep(1000);
            CurrentRadioStatus = 1;
            this.lblUVH.Text = Convert.ToString(100 - Convert.ToDecimal(this.LimitValue[1])) + "%";
            this.lblUVL.Text = Convert.ToString(100 - Convert.ToDecimal(this.LimitValue[0])) + "%";
            this.lblVLH.Text = Convert.ToString(100 - Convert.ToDecimal(this.LimitValue[3])) + "%";
            this.lblVLL.Text = Convert.ToString(100 - Convert.ToDecimal(this.LimitValue[2])) + "%";
            this.lblIRH.Text = Convert.ToString(100 - Convert.ToDecimal(this.LimitValue[5])) + "%";
            this.lblIRL.Text = Convert.ToString(100 - Convert.ToDecimal(this.LimitValue[4])) + "%";
            this.panel2.Visible = false;

            // Bar geometry is parsed back from the labels just written, so the labels must be set
            // first; with the example above x = 20*3+530 = 590 and width = 80*3 - 20*3 = 180.
            this.UVLIMIT.Location = new System.Drawing.Point(Convert.ToInt16(Convert.ToSingle(this.lblUVL.Text.Replace("%", "")) * 3) + 530, 146);

            int width = Convert.ToInt16(Convert.ToSingle(this.lblUVH.Text.Replace("%", "")) * 3) - Convert.ToInt16(Convert.ToSingle(this.lblUVL.Text.Replace("%", "")) * 3);

            this.UVLIMIT.Size = new System.Drawing.Size(width, 31);



            this.VLLIMIT.Location = new System.Drawing.Point(Convert.ToInt16(Convert.ToSingle(this.lblVLL.Text.Replace("%", "")) * 3) + 530, 265);
            width = Convert.ToInt16(Convert.ToSingle(this.lblVLH.Text.Replace("%", "")) * 3) - Convert.ToInt16(Convert.ToSingle(this.lblVLL.Text.Replace("%", "")) * 3);
            this.VLLIMIT.Size = new System.Drawing.Size(width, 31);

            this.IRLIMIT.Location = new System.Drawing.Point(Convert.ToInt16(Convert.ToSingle(this.lblIRL.Text.Replace("%", "")) * 3) + 530, 384);
            width = Convert.ToInt16(Convert.ToSingle(this.lblIRH.Text.Replace("%", "")) * 3) - Convert.ToInt16(Convert.ToSingle(this.lblIRL.Text.Replace("%", "")) * 3);
            this.IRLIMIT.Size = new System.Drawing.Size(width, 31);

            this.WriteConfig();



            this.radioButton1.Enabled = true;
            this.radioButton2.Enabled = true;
            this.radioButton3.Enabled = true;
            this.radioButton4.Enabled = true;

            this.ListChangeData(this.listViewData, CurrentRadioStatus);
            FindMaxMinAverageValue(this.listViewDisplay);
        }

        /// <summary>
        /// Switches to mode 2: labels show log10(100 / opposite stored limit), formatted to two
        /// decimals and followed by "0D", so a stored limit of 10 gives 1.00 and a stored limit of
        /// 1 gives 2.00.
        /// </summary>
        private void radioButton3_Click_1(object sender, EventArgs e)
        {


            this.radioButton1.Enabled = false;
            this.radioButton2.Enabled = false;
            this.radioButton3.Enabled = false;
            this.radioButton4.Enabled = false;
            Thread.Sleep(1000);
            CurrentRadioStatus = 2;
            this.lblUVH.Text = Math.Log10(100 / this.LimitValue[1]).ToString("0.00") + "0D";
            this.lblUVL.Text = Math.Log10(100 / this.LimitValue[0]).ToString("0.00") + "0D";
            this.lblVLH.Text = Math.Log10(100 / this.LimitValue[3]).ToString("0.00") + "0D";
            this.lblVLL.Text = Math.Log10(100 / this.LimitValue[2]).ToString("0.00") + "0D";
            this.lblIRH.Text = Math.Log10(100 / this.LimitValue[5]).ToString("0.00") + "0D";
            this.lblIRL.Text = Math.Log10(100 / this.LimitValue[4]).ToString("0.00") + "0D";

            // Only mode 2 makes panel2 visible; the other modes hide it. No bar is moved here, so
            // bars keep their last geometry.
            this.panel2.Visible = true;


            this.WriteConfig();



            this.radioButton1.Enabled = true;
            this.radioButton2.Enabled = true;
            this.radioButton3.Enabled = true;
            this.radioButton4.Enabled = true;

            this.ListChangeData(this.listViewData, CurrentRadioStatus);
            FindMaxMinAverageValue(this.listViewDisplay);
        }

        /// <summary>
        /// Switches to mode 3, a mix of the percent modes: UV and IR labels are inverted and
        /// swapped as in mode 1, while VL labels show stored values as in mode 0, matching how the
        /// VL click handlers treat mode 3 like mode 0.
        /// </summary>
        private void radioButton4_Click(object sender, EventArgs e)
        {


            this.radioButton1.Enabled = false;
            this.radioButton2.Enabled = false;
            this.radioButton3.Enabled = false;
            this.radioButton4.Enabled = false;
            Thread.Sleep(1000);
            CurrentRadioStatus = 3;
            this.lblUVH.Text = Convert.ToString(100 - Convert.ToDecimal(this.LimitValue[1])) + "%";
            this.lblUVL.Text = Convert.ToString(100 - Convert.ToDecimal(this.LimitValue[0])) + "%";
            // VL is not inverted in this mode, so these two labels take slots 2 and 3 unchanged.
            this.lblVLH.Text = Convert.ToString(this.LimitValue[2]) + "%";
            this.lblVLL.Text = Convert.ToString(this.LimitValue[3]) + "%";
            this.lblIRH.Text = Convert.ToString(100 - Convert.ToDecimal(this.LimitValue[5])) + "%";
            this.lblIRL.Text = Convert.ToString(100 - Convert.ToDecimal(this.LimitValue[4])) + "%";
            this.panel2.Visible = false;


            // As in mode 1, bar geometry is parsed back from the labels just written, so VL is
            // drawn from its direct values and UV and IR from the inverted ones.
            this.UVLIMIT.Location = new System.Drawing.Point(Convert.ToInt16(Convert.ToSingle(this.lblUVL.Text.Replace("%", "")) * 3) + 530, 146);

            int width = Convert.ToInt16(Convert.ToSingle(this.lblUVH.Text.Replace("%", "")) * 3) - Convert.ToInt16(Convert.ToSingle(this.lblUVL.Text.Replace("%", "")) * 3);

            this.UVLIMIT.Size = new System.Drawing.Size(width, 31);



            this.VLLIMIT.Location = new System.Drawing.Point(Convert.ToInt16(Convert.ToSingle(this.lblVLL.Text.Replace("%", "")) * 3) + 530, 265);
            width = Convert.ToInt16(Convert.ToSingle(this.lblVLH.Text.Replace("%", "")) * 3) - Convert.ToInt16(Convert.ToSingle(this.lblVLL.Text.Replace("%", "")) * 3);
            this.VLLIMIT.Size = new System.Drawing.Size(width, 31);

            this.IRLIMIT.Location = new System.Drawing.Point(Convert.ToInt16(Convert.ToSingle(this.lblIRL.Text.Replace("%", "")) * 3) + 530, 384);
            width = Convert.ToInt16(Convert.ToSingle(this.lblIRH.Text.Replace("%", "")) * 3) - Convert.ToInt16(Convert.ToSingle(this.lblIRL.Text.Replace("%", "")) * 3);
            this.IRLIMIT.Size = new System.Drawing.Size(width, 31);

            this.WriteConfig();



            this.radioButton1.Enabled = true;
            this.radioButton2.Enabled = true;
            this.radioButton3.Enabled = true;
            this.radioButton4.Enabled = true;

            // Runs after the radios are re-enabled, with the new mode passed in.
            this.ListChangeData(this.listViewData, CurrentRadioStatus);
            FindMaxMinAverageValue(this.listViewDisplay);
        }

    }
}
