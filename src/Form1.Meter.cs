/*
 * Drives a serial-port instrument from a WinForms form and shows its three-channel readings (the
 * UV, VL and IR columns) in two parallel list views, a chart, summary labels and horizontal bar
 * controls. A timer handler, tmrUart_Tick, runs a state machine over UartStemp. It scans ports and
 * opens one, sends an open command, then alternates read commands with reply parsing, and on
 * request downloads a 128-record device buffer into both lists. listViewData keeps values as read,
 * listViewDisplay keeps them converted per CurrentRadioStatus, and the shared Index counter rises
 * with each downloaded row and falls with each deleted one. The delete and navigation buttons edit
 * both lists by position, then refresh the statistics and chart from listViewDisplay.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;

namespace 光照上位机
{
    public partial class Form1 : Form
    {      
        #region 打开表格数据文件
        /// <summary>
        /// Lets the user pick an existing Excel file, because the dialog refuses invalid names and
        /// missing paths or files. It then empties both result lists together and hands the path to
        /// LoadExcel; cancelling the dialog leaves the lists untouched.
        /// </summary>
        private void 打开ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Excel文件(*.xls;*.xlsx)|*.xls;*.xlsx|所有文件|*.*";
            dlg.InitialDirectory = Application.StartupPath;
            dlg.ValidateNames = true;//检验用户输入的文件名
            dlg.CheckPathExists = true;//检验用户输入的文件路径是否存在
            dlg.CheckFileExists = true;//检验用户输入的文件是否存在
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string selectedFile = dlg.FileName;
                listViewData.Items.Clear();
                listViewDisplay.Items.Clear();
                LoadExcel(selectedFile);
            }
            else
            {
            }
        }
        #endregion
        #region 技术支持
        /// <summary>
        /// Shows the support contact text in Chinese when the Chinese menu item is checked,
        /// otherwise in English.
        /// </summary>
        private void 技术支持ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (中文ToolStripMenuItem.Checked == true)
            {
                MessageBox.Show("电话: 000-0000-0000\nQQ: 10000000\n邮箱:support@vendor.example");
            }
            else
            {
                MessageBox.Show("TEL: 000-0000-0000\nQQ: 10000000\nEmail:support@vendor.example");
            }
        }
        #endregion
        #region 版权所有
        private void 版权所有ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (中文ToolStripMenuItem.Checked == true)
            {
                MessageBox.Show("透光率测试仪\n版本:V1.0\nwww.vendor.example\n版权所有：示例仪器有限公司");
            }
            else
            {
                MessageBox.Show("Light transmittance tester\nVersion:V1.0\nwww.vendor.example\nCopyright：Example Instruments Co. Ltd");
            }
        }
        #endregion
        #region 删除记录事件
        /// <summary>
        /// Deletes the rows selected in listViewDisplay and the rows at the same positions in
        /// listViewData. It then refreshes the statistics and chart, or zeroes the summary labels
        /// when no rows are left.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // With no selection there is nothing to delete, and the button stays enabled.
            if (listViewDisplay.SelectedItems.Count == 0)
            {
                return;
            }
            button2.Enabled = false;
            listViewData.BeginUpdate();
            listViewDisplay.BeginUpdate();
            // Mirrors the selection into listViewData by position, which relies on the two lists
            // holding the same rows in the same order. listViewData must have at least as many
            // rows as listViewDisplay, or the index throws.
            for(int i=0;i<listViewDisplay.Items.Count;i++)
            {
                listViewData.Items[i].Selected = listViewDisplay.Items[i].Selected;
            }
            // Removes from the last selected item backwards, so each removal leaves the earlier
            // entries of SelectedItems at their positions. With rows 2 and 5 selected, row 5 goes
            // first from both lists, then row 2.
            for (int i = (listViewDisplay.SelectedItems.Count); i!=0;i-- )
            {
                listViewData.Items.Remove(listViewData.SelectedItems[i-1]);
                listViewDisplay.Items.Remove(listViewDisplay.SelectedItems[i - 1]);
                // Index drops by one per removed row, so it keeps matching the row count used for
                // numbering and for selecting the last row.
                Index--;
            }
            listViewData.EndUpdate();
            listViewDisplay.EndUpdate();

            // When the list is empty, all nine summary labels return to 0% rather than keeping
            // figures from deleted rows.
            if (listViewDisplay.Items.Count == 0)
            {
                button2.Enabled = true;
                lblUVB.Text = "0%";                
                lblUVA.Text = "0%";                
                lblUVS.Text = "0%";
                lblVLB.Text = "0%";                
                lblVLA.Text = "0%";
                lblVLS.Text = "0%";
                lblIRB.Text = "0%";                
                lblIRA.Text = "0%";                
                lblIRS.Text = "0%";
            }
            else
            {
                // Clears any leftover selection, then selects the row at Index - 1, which is the
                // last row while Index equals the row count.
                for (int i = 0; i < listViewDisplay.Items.Count; i++)
                {
                    listViewDisplay.Items[i].Selected = false;
                }
                listViewDisplay.Items[Index - 1].Selected = true;
                // Statistics and chart are rebuilt from the remaining display rows only.
                FindMaxMinAverageValue(listViewDisplay);
                UpdataChart(listViewDisplay);
                button2.Enabled = true;                
                // Scrolls to the last row when more than one row remains.
                if (listViewDisplay.Items.Count > 1)
                {
                    listViewDisplay.EnsureVisible(listViewDisplay.Items.Count - 1);
                }
            }
        }
        #endregion
        #region 寻找最大值 最小值 平均值
        /// <summary>
        /// Fills the max, average and min labels for each of the three value columns (subitems 1 to
        /// 3) of the given list. Each cell is stripped of "%", "OD" and spaces, and blank cells are
        /// skipped so they add nothing to the sum, count, max or min. A parse failure aborts the
        /// whole method silently: labels for that column and later ones stay unchanged, while
        /// earlier columns keep their new values.
        /// </summary>
        private void FindMaxMinAverageValue(ListView listview)
        {
            // These starting values are replaced at the start of each column pass below.
            float MaxL = -100;
            float MinL = 200.0f;
            float AvegL = 0;
            float SumL = 0;
            float Temp = 0;
            string temp = "";
            try
            {
                if (listview.Items.Count == 0)
                {
                    return;
                }
                // j selects the subitem: 1 feeds the UV labels, 2 the VL labels and 3 the IR
                // labels.
                for (int j = 1; j < 4; j++)
                {
                    // Max is seeded at 0 and min at 100. A column with no non-blank cells
                    // therefore shows 0.0 as max and average and 100.0 as min.
                    MaxL = 0;
                    MinL = 100.0f;
                    SumL = 0;//清零
                    int Num = 0;
                    for (int i = 0; i < listview.Items.Count; i++)
                    {      
                        // The figures come from the cell text, so they follow whatever
                        // mode-converted strings the rows hold.
                        temp = listview.Items[i].SubItems[j].Text;
                        temp = temp.Replace("%", "");
                        temp = temp.Replace("OD", "");
                        temp = temp.Replace(" ", "");
                        if (temp != "")
                        {
                            Temp = Convert.ToSingle(temp);
                            SumL += Temp;
                            Num++;
                            if (Temp < MinL)
                            {
                                MinL = Temp;
                            }
                            if (Temp > MaxL)
                            {
                                MaxL = Temp;
                            }
                        }
                        
                    }
                    // Rounds the average to one decimal. The sum is multiplied by 10, divided by
                    // the count and rounded by Convert.ToInt32 (ties go to the even integer), then
                    // divided by 10. For 10.0, 10.5 and 11.0, the sum 31.5 gives 315 / 3 = 105, so
                    // the average is 10.5. Math.Max keeps a zero count from dividing by zero.
                    AvegL = Convert.ToInt32(SumL * 10 / Math.Max(Num, 1));
                    AvegL = Convert.ToSingle(AvegL / 10);
                    string UintName = "%";
                    // In mode 2 the cells carry an OD suffix instead of %, so the labels get no
                    // unit.
                    if (CurrentRadioStatus == 2)
                    {
                        UintName = "";
                    }
                    switch (j)
                    {
                        case 1:
                            lblUVB.Text = MaxL.ToString("0.0") + UintName;                            
                            lblUVA.Text = AvegL.ToString("0.0") + UintName;
                            lblUVS.Text = MinL.ToString("0.0") + UintName;
                            break;
                        case 2:
                            lblVLB.Text = MaxL.ToString("0.0") + UintName;                            
                            lblVLA.Text = AvegL.ToString("0.0") + UintName;
                            lblVLS.Text = MinL.ToString("0.0") + UintName;
                            break;
                        case 3:
                            lblIRB.Text = MaxL.ToString("0.0") + UintName;
                            
                            lblIRA.Text = AvegL.ToString("0.0") + UintName;                            
                            lblIRS.Text = MinL.ToString("0.0") + UintName;
                            break;
                    }
                }
            }
            catch
            {

            }
        }
        #endregion
        #region 更新chart
        /// <summary>
        /// Rebuilds the three chart series from the value columns of the given list, one point per
        /// row. Cells are stripped of "%", "OD" and spaces. A blank cell is plotted as 0, so point
        /// positions stay aligned with row positions. A non-numeric cell throws out of this method,
        /// since it has no try block.
        /// </summary>
        private void UpdataChart(ListView listview)
        {
            chart1.Series[0].Points.Clear();
            chart1.Series[1].Points.Clear();
            chart1.Series[2].Points.Clear();
            for (int i = 0; i < listview.Items.Count; i++)
            {
                string str1 = "";
                string str2 = "";
                string str3 = "";
                str1 = listview.Items[i].SubItems[1].Text.Replace("%", "");
                str2 = listview.Items[i].SubItems[2].Text.Replace("%", "");
                str3 = listview.Items[i].SubItems[3].Text.Replace("%", "");
                str1 = str1.Replace("OD", "");
                str2 = str2.Replace("OD", "");
                str3 = str3.Replace("OD", "");
                str1 = str1.Replace(" ", "");
                str2 = str2.Replace(" ", "");
                str3 = str3.Replace(" ", "");
                if (str1 == "")
                {
                    chart1.Series[0].Points.AddY(0);
                }
                else
                {
                    this.chart1.Series[0].Points.AddY(Convert.ToDouble(str1));
                }
                if (str2 == "")
                {
                    chart1.Series[1].Points.AddY(0);
                }
                else
                {
                    this.chart1.Series[1].Points.AddY(Convert.ToDouble(str2));
                }
                if (str3 == "")
                {
                    chart1.Series[2].Points.AddY(0);
                }
                else
                {
                    this.chart1.Series[2].Points.AddY(Convert.ToDouble(str3));
                }

            }
        }
        #endregion
        #region 更新柱形图
        /// <summary>
        /// Sizes the three bar controls and fills their value labels. When ColumnFlushFlag is 0 it
        /// uses the latest live reading in OriginalData and SingleData; otherwise it uses the first
        /// selected row of listViewDisplay. Any exception, such as no row being selected, is
        /// swallowed, and the bars keep their previous size.
        /// </summary>
        private void UpdataColumn(int name)
        {
            int MaxColumn = 0;
            try
            {
                #region 数据分析显示柱图
                if(ColumnFlushFlag==0)
                {
                    string Unit = "%";
                    // The label unit follows the display mode: " OD" in mode 2, "%" otherwise.
                    if (CurrentRadioStatus == 2)
                    {
                        Unit = " OD";
                    }
                    string tempValue;
                    // For UV and IR, modes 1 and 3 size the bar by 100 minus the raw value, while
                    // VL is inverted only in mode 1. This matches how tmrUart_Tick fills
                    // SingleData for each channel. In mode 2 the bar uses the raw value while the
                    // label shows the converted one.
                    if ((CurrentRadioStatus == 1)||(CurrentRadioStatus==3))
                    {
                        tempValue = Convert.ToString(100 - Convert.ToDecimal(OriginalData[0]));
                    }
                    else
                    {
                        tempValue = OriginalData[0];
                    }
                    lblUVV.Text = SingleData[0] + Unit;
                    // Bar width is three pixels per unit, rounded, at a fixed height of 25. A
                    // value of 25.3 gives 75.9 + 0.5 = 76.4, which Convert.ToInt16 turns into 76
                    // pixels.
                    MaxColumn = Convert.ToInt16(Convert.ToSingle(Convert.ToSingle(tempValue) * 3.0 + 0.500000));
                    UVVALUE.Size = new System.Drawing.Size(MaxColumn, 25);
                    if (CurrentRadioStatus == 1)
                    {
                        tempValue = Convert.ToString(100 - Convert.ToDecimal(OriginalData[1]));
                    }
                    else
                    {
                        tempValue = OriginalData[1];
                    }
                    lblVLV.Text = SingleData[1] + Unit;
                    MaxColumn = Convert.ToInt16(Convert.ToSingle(Convert.ToSingle(tempValue) * 3.0 + 0.500000));
                    VLVALUE.Size = new System.Drawing.Size(MaxColumn, 25);
                    if ((CurrentRadioStatus == 1) || (CurrentRadioStatus == 3))
                    {
                        tempValue = Convert.ToString(100 - Convert.ToDecimal(OriginalData[2]));
                    }
                    else
                    {
                        tempValue = OriginalData[2];
                    }
                    lblIRV.Text = SingleData[2] + Unit;
                    MaxColumn = Convert.ToInt16(Convert.ToSingle(Convert.ToSingle(tempValue) * 3.0 + 0.500000));
                    IRVALUE.Size = new System.Drawing.Size(MaxColumn, 25);
                }
                else//检测时候柱图
                {
                    // In the detection view, each value comes from the first selected display row.
                    // Units and spaces are stripped, a blank cell counts as 0, and the same
                    // three-pixels-per-unit width applies.
                    string str1 = "";
                    lblUVV.Text = listViewDisplay.SelectedItems[0].SubItems[1].Text;
                    str1 = lblUVV.Text.Replace("%", "");
                    str1 = str1.Replace(" OD", "");
                    str1 = str1.Replace("OD", "");
                    str1 = str1.Replace(" ", "");
                    if (str1 == "")
                    {
                        str1 = "0";
                    }
                    MaxColumn = Convert.ToInt16(Convert.ToSingle(Convert.ToSingle(str1) * 3.0 + 0.500000));
                    UVVALUE.Size = new System.Drawing.Size(MaxColumn, 25);

                    lblVLV.Text = listViewDisplay.SelectedItems[0].SubItems[2].Text;
                    str1 = lblVLV.Text.Replace("%", "");
                    str1 = str1.Replace(" OD", "");
                    str1 = str1.Replace("OD", "");
                    str1 = str1.Replace(" ", "");
                    if (str1 == "")
                    {
                        str1 = "0";
                    }
                    MaxColumn = Convert.ToInt16(Convert.ToSingle(Convert.ToSingle(str1) * 3.0 + 0.500000));
                    VLVALUE.Size = new System.Drawing.Size(MaxColumn, 25);
                    lblIRV.Text = listViewDisplay.SelectedItems[0].SubItems[3].Text;
                    str1 = lblIRV.Text.Replace("%", "");
                    str1 = str1.Replace(" OD", "");
                    str1 = str1.Replace("OD", "");
                    str1 = str1.Replace(" ", "");
                    if (str1 == "")
                    {
                        str1 = "0";
                    }
                    MaxColumn = Convert.ToInt16(Convert.ToSingle(Convert.ToSingle(str1) * 3.0 + 0.500000));
                    IRVALUE.Size = new System.Drawing.Size(MaxColumn, 25);
                }
                #endregion
            }
            catch
            {
            }
            if(label31.Text=="连接成功" || label31.Text == "Com OK")
            {
            }       
        }
        #endregion
        #region 时间进度
        /// <summary>
        /// Runs one step of the serial state machine per timer tick, with all timeouts counted in
        /// ticks. The normal path is port scan, connect, send open and wait for the open reply,
        /// then a loop of sending a read and waiting for the reading reply. When
        /// toolStripMenuItem1_Click sets ListUpdataStatus2, the device buffer is downloaded after
        /// the next good reading and the loop then resumes. Repeated failures move on to the next
        /// port or rescan the port list.
        /// </summary>
        private void tmrUart_Tick(object sender, EventArgs e)
        {

            // n holds the number of bytes waiting in the receive buffer. AlarmFlag becomes 1 when
            // any channel of this reading is outside its limits.
            int n = 0;
            int AlarmFlag = 0;
            switch (UartStemp)
            {
                // Marks the link as failed, hides the bars when the live view is active, shows the
                // red status image and rescans the port names. With no ports found, it stays in
                // this state and rescans on the next tick.
                case stepname.StepGetPortNames:
                    if(LanguageType==0)
                    {
                        label31.Text = "连接失败";
                    }
                    else
                    {
                        label31.Text = "Com Fail";
                    }
                    if (ColumnFlushFlag == 0)
                    {
                        UVVALUE.Visible = false;
                        UVLIMIT.Visible = false;
                        VLVALUE.Visible = false;
                        VLLIMIT.Visible = false;
                        IRVALUE.Visible = false;
                        IRLIMIT.Visible = false;
                    }
                    pictureBox1.Image = Image.FromFile(System.IO.Path.Combine(Application.StartupPath, "red.png"));
                    names = System.IO.Ports.SerialPort.GetPortNames();
                    if(names.Length>0)
                    {
                        PortIndexNum = 0;
                        UartStemp = stepname.StepConnect;
                    }
                    break;
                // Tries the port at PortIndexNum. A failed open moves to the next name on the
                // following tick; a successful one starts the open handshake with both counters
                // cleared. Once every name has been tried, the machine goes back to rescanning.
                case stepname.StepConnect:
                    if ((PortIndexNum >= names.Length)||(names.Length==0))
                    {
                        PortIndexNum = 0;
                        UartStemp = stepname.StepGetPortNames;
                    }
                    else
                    {                        
                        if(Open_Serial_Device(names[PortIndexNum])==1)
                        {
                            PortIndexNum++;
                        }
                        else
                        {
                            UartStemp = stepname.StepSendOpen;
                            SendTimeOutCount = 0;
                            SendRetryTimes = 0;                            
                        }
                        if ((PortIndexNum >= names.Length)||(names.Length==0))
                        {
                            PortIndexNum = 0;
                            UartStemp = stepname.StepGetPortNames;                            
                            if (PortIndexNum >= names.Length)
                            {
                                OpenRetryCount++;
                            }
                        }
                    }
                    break;
                // Discards any unread input and sends the close command if the port is open.
                // Errors are ignored, so the state always advances to the wait.
                case stepname.StepSendDisconnet:
                    try
                    {
                        label2.Text = names[PortIndexNum];
                        n = serialPort1.BytesToRead;
                        if (n != 0)
                        {
                            byte[] ReadBuffServer;
                            ReadBuffServer = new byte[n];
                            serialPort1.Read(ReadBuffServer, 0, n);
                        }
                        if (serialPort1.IsOpen)
                        {
                            serialPort1.Write(Cmd_Close, 0, Cmd_Close.Length);
                        }
                    }
                    catch
                    {

                    }
                    
                    UartStemp = stepname.StepWaitDisconnetACK;
                    break;

                // After three ticks from a zero count, the state moves on to sending the open
                // command, whether or not anything arrived.
                case stepname.StepWaitDisconnetACK:
                    SendTimeOutCount++;
                    if (SendTimeOutCount > 2)
                    {
                        SendTimeOutCount = 0;
                        SendRetryTimes = 0;
                        UartStemp = stepname.StepSendOpen;
                    }
                    break;
                // label2 shows the port in use. Stale input is drained before writing, so the
                // reply read in the next state does not begin with leftover bytes.
                case stepname.StepSendOpen:
                    try
                    {
                        label2.Text = names[PortIndexNum];
                        n = serialPort1.BytesToRead;
                        if (n != 0)
                        {
                            byte[] ReadBuffServer;
                            ReadBuffServer = new byte[n];
                            serialPort1.Read(ReadBuffServer, 0, n);
                        }
                        if (serialPort1.IsOpen)
                        {
                            serialPort1.Write(Cmd_Open, 0, Cmd_Open.Length);
                        }
                    }
                    catch
                    {

                    }
                    UartStemp = stepname.StepWaitOpenACK;
                    break;

                // Waits until at least four bytes have arrived, consumes them and checks that they
                // begin with 79, 75, 13, 10; a match goes straight to reading. Without a match,
                // the state moves to reading anyway after 21 ticks. A device that never answers
                // the open command is then judged only by its read replies.
                case stepname.StepWaitOpenACK:
                    try
                    {
                        n = serialPort1.BytesToRead;
                        if (n >= 4)
                        {
                            byte[] ReadBuffServer;
                            ReadBuffServer = new byte[n];
                            serialPort1.Read(ReadBuffServer, 0, n);
                            if ((ReadBuffServer[0] == 79) && (ReadBuffServer[1] == 75) && (ReadBuffServer[2] == 13) && (ReadBuffServer[3] == 10))
                            {
                                UartStemp = stepname.StepSendRead;
                                SendTimeOutCount = 0;
                                SendRetryTimes = 0;
                            }

                        }
                    }
                    catch
                    {
                    }
                    SendTimeOutCount++;
                    if (SendTimeOutCount > 20)
                    {
                        SendTimeOutCount = 0;
                        SendRetryTimes = 0;
                        UartStemp = stepname.StepSendRead;
                    }
                    break;
                // Drains stale input, writes Address into byte 2 of the read command, and sends
                // it.
                case stepname.StepSendRead:
                    try
                    {
                        n = serialPort1.BytesToRead;
                        if (n != 0)
                        {
                            byte[] ReadBuffServer;
                            ReadBuffServer = new byte[n];
                            serialPort1.Read(ReadBuffServer, 0, n);
                        }
                        if (serialPort1.IsOpen == true)
                        {
                            Cmd_Read[2] = Address;
                            serialPort1.Write(Cmd_Read, 0, Cmd_Read.Length);
                        }
                    }
                    catch
                    {
                    }
                    UartStemp = stepname.StepWaitReadACK;
                    break;

                // A reading reply needs at least eight bytes. Bytes 0 to 5 hold three channel
                // values, low byte first, and bytes 6 and 7 must be 13 and 10. Any extra bytes
                // read with them are dropped.
                case stepname.StepWaitReadACK:
                    try
                    {
                        n = serialPort1.BytesToRead;
                        if (n >= 8)
                        {
                            byte[] ReadBuffServer;
                            ReadBuffServer = new byte[n];
                            serialPort1.Read(ReadBuffServer, 0, n);
                            if ((ReadBuffServer[6] == 13) && (ReadBuffServer[7] == 10))
                            {
                                Int32 Hbit = 0;
                                Int32 Lbit = 0;
                                Single Value = 0;
                                double Value2 = 0;
                                // A valid frame clears the count of failed open rounds.
                                OpenRetryCount = 0;                                
                                // A channel whose two bytes are both 0 counts as absent: its
                                // display value is blanked and, in the live view, its bar and
                                // limit marker are hidden.
                                if ((ReadBuffServer[1] != 0x00) || (ReadBuffServer[0] != 0x00))
                                {
                                    if(uVToolStripMenuItem.Checked==true)
                                    {
                                        UVVALUE.Visible = true;
                                        UVLIMIT.Visible = true;
                                    }
                                    // Each byte arrives inverted, so the value in tenths is (255 -
                                    // high) * 256 + (255 - low). For a low byte of 5 and a high
                                    // byte of 255, the value is 0 * 256 + 250 = 250, that is 25.0.
                                    // Mode 1 then shows (1000 - 250) / 10 = 75, and mode 2 shows
                                    // log10(1000 / 250) = 0.60.
                                    Hbit = 255 - ReadBuffServer[1];
                                    Lbit = 255 - ReadBuffServer[0];
                                    Value = (Single)(Hbit * 256 + Lbit);
                                    Single value1;
                                    value1 = Convert.ToSingle(Convert.ToDecimal(Value) / 10);
                                    // LimitValue holds an upper and a lower limit per channel:
                                    // indexes 0 and 1 for UV, 2 and 3 for VL, 4 and 5 for IR.
                                    // Readings at or above 99.5 never raise the alarm.
                                    if (((value1 > LimitValue[0] || value1 < LimitValue[1]))&&(value1<99.5))
                                    {
                                        // SoundStatus restarts at 1 only when it is 0 or 3 and
                                        // above. A status of 1 or 2 is left as is by repeated
                                        // out-of-range readings.
                                        if(SoundStatus>=3 || SoundStatus==0)
                                        {
                                            SoundStatus = 1;
                                        }
                                        AlarmFlag = 1;
                                    }
                                    // OriginalData keeps the unconverted value that UpdataColumn
                                    // sizes bars from. SingleData keeps the form shown for the
                                    // current mode.
                                    OriginalData[0] = Convert.ToString(Value / 10);
                                    if (CurrentRadioStatus==0)
                                    {
                                        SingleData[0] = Convert.ToString(Value / 10);
                                    }
                                    if ((CurrentRadioStatus == 1)||(CurrentRadioStatus==3))
                                    {
                                        SingleData[0] = Convert.ToString((1000 - Value)/10);
                                    }
                                    if(CurrentRadioStatus==2)
                                    {
                                        Value2 = Math.Log10(1000 / Value);
                                        SingleData[0] = Value2.ToString("0.00");
                                    }
                                }
                                else
                                {
                                    SingleData[0] = "  ";
                                    if (ColumnFlushFlag == 0)
                                    {
                                        UVVALUE.Visible = false;
                                        UVLIMIT.Visible = false;
                                    }
                                }
                                if ((ReadBuffServer[3] != 0x00) || (ReadBuffServer[2] != 0x00))
                                {
                                    if (vLToolStripMenuItem.Checked == true)
                                    {
                                        VLVALUE.Visible = true;
                                        VLLIMIT.Visible = true;
                                    }
                                    Value2 = 0;                                    
                                    Hbit = 255 - ReadBuffServer[3];
                                    Lbit = 255 - ReadBuffServer[2];
                                    Value = (Single)(Hbit * 256 + Lbit);
                                    Single value2;
                                    value2 = Convert.ToSingle(Convert.ToDouble(Value) / 10);
                                    if (((value2 > LimitValue[2] || value2  < LimitValue[3]))&&(value2<99.5))
                                    {
                                        if (SoundStatus >= 3 || SoundStatus == 0)
                                        {
                                            SoundStatus = 1;
                                        }
                                        AlarmFlag = 1;
                                    }
                                    OriginalData[1] = Convert.ToString(Value / 10);
                                    // VL differs from UV and IR here: mode 3 shows it unconverted,
                                    // and only mode 1 inverts it.
                                    if ((CurrentRadioStatus == 0)||(CurrentRadioStatus==3))
                                    {
                                        SingleData[1] = Convert.ToString(Value/10);
                                    }
                                    if (CurrentRadioStatus == 1)
                                    {
                                        SingleData[1] = Convert.ToString((1000 - Value) / 10);
                                    }
                                    if (CurrentRadioStatus == 2)
                                    {                                        
                                        Value2 = Math.Log10(1000 / Value);                                        
                                        SingleData[1] = Value2.ToString("0.00");
                                    } 
                                }
                                else
                                {
                                    SingleData[1] = "  ";
                                    if (ColumnFlushFlag == 0)
                                    {
                                        VLVALUE.Visible = false;
                                        VLLIMIT.Visible = false;
                                    }
                                }
                                if ((ReadBuffServer[5] != 0x00) || (ReadBuffServer[4] != 0x00))
                                {
                                    if (iRToolStripMenuItem.Checked == true)
                                    {
                                        IRVALUE.Visible = true;
                                        IRLIMIT.Visible = true;
                                    }
                                    Value2 = 0;                                    
                                    Hbit = 255 - ReadBuffServer[5];
                                    Lbit = 255 - ReadBuffServer[4];
                                    Value = (Single)(Hbit * 256 + Lbit);
                                    Single value3;
                                    value3 = Convert.ToSingle(Convert.ToDouble(Value) / 10);
                                    if (((value3 > LimitValue[4] || value3 < LimitValue[5]))&&(value3<99.5))
                                    {
                                        if (SoundStatus >= 3 || SoundStatus == 0)
                                        {
                                            SoundStatus = 1;
                                        }
                                        AlarmFlag = 1;
                                    }
                                    OriginalData[2] = Convert.ToString(Value / 10);
                                    if (CurrentRadioStatus == 0)
                                    {
                                        SingleData[2] = Convert.ToString(Value / 10);
                                    }
                                    if ((CurrentRadioStatus == 1)||(CurrentRadioStatus==3))
                                    {
                                        SingleData[2] = Convert.ToString((1000 - Value) / 10);
                                    }
                                    if(CurrentRadioStatus==2)
                                    {                                        
                                        Value2 = Math.Log10(1000 / Value);                                        
                                        SingleData[2] = Value2.ToString("0.00");                                        
                                    }                                    
                                }
                                else
                                {
                                    SingleData[2] = "  ";
                                    if (ColumnFlushFlag == 0)
                                    {
                                        IRVALUE.Visible = false;
                                        IRLIMIT.Visible = false;
                                    }
                                }
                                // When no channel is out of limits, a status of 2 or below becomes
                                // 3.
                                if(AlarmFlag==0)
                                {
                                    if(SoundStatus<=2)
                                    {
                                        SoundStatus = 3;
                                    }
                                }
                                // The link label and the green image confirm a valid reply, in the
                                // active language.
                                if(LanguageType==0)
                                {
                                    label31.Text = "连接成功";
                                }
                                else
                                {
                                    label31.Text = "Com OK";
                                }                                
                                pictureBox1.Image = Image.FromFile(System.IO.Path.Combine(Application.StartupPath, "green.png"));
                                // The buffer download starts only between readings, after a valid
                                // reply. The request flag is cleared so the download runs once.
                                if (ListUpdataStatus2 == 1)
                                {
                                    ListUpdataStatus2 = 0;
                                    UartStemp = stepname.StepSendReadBuff;
                                }
                                else
                                {
                                    UartStemp = stepname.StepSendRead;
                                }
                                SendTimeOutCount = 0;
                                SendRetryTimes = 0;
                            }
                        }
                    }
                    catch
                    {
                    }
                    // Counts ticks without a valid reply. After more than 15 ticks the read is
                    // resent. On the third such timeout, the next port index is tried through the
                    // connect state, which closes the current port before opening another.
                    SendTimeOutCount++;
                    if (SendTimeOutCount > 15)
                    {
                        SendTimeOutCount = 0;
                        SendRetryTimes++;
                        if (SendRetryTimes <= 2)
                        {
                            UartStemp = stepname.StepSendRead;
                        }
                        else
                        {
                            SendRetryTimes = 0;
                            PortIndexNum++;
                            UartStemp = stepname.StepConnect;
                        }
                    }
                    break;
                // Clears the request flag, drains stale input, puts Address into byte 2 of the
                // buffer command and sends it, then starts a fresh timeout count.
                case stepname.StepSendReadBuff:
                    ListUpdataStatus2 = 0;
                    try
                    {
                        n = serialPort1.BytesToRead;
                        if (n != 0)
                        {
                            byte[] ReadBuffServer;
                            ReadBuffServer = new byte[n];
                            serialPort1.Read(ReadBuffServer, 0, n);
                        }
                        if (serialPort1.IsOpen == true)
                        {
                            Cmd_ReadBuff[2] = Address;
                            serialPort1.Write(Cmd_ReadBuff, 0, Cmd_ReadBuff.Length);
                        }
                    }
                    catch
                    {

                    }
                    UartStemp = stepname.StepWaitReadBuffACK;                   
                    SendTimeOutCount = 0;
                    break;
                // A buffer reply needs at least 515 bytes: 128 four-byte records in bytes 0 to
                // 511, then 13 and 10 at bytes 513 and 514. Until that many bytes arrive, the
                // state keeps waiting.
                case stepname.StepWaitReadBuffACK:
                    try
                    {
                        n = serialPort1.BytesToRead;
                        if (n >= 515)
                        {
                            byte[] ReadBuffServer;
                            int Count = 0;
                            ReadBuffServer = new byte[n];
                            serialPort1.Read(ReadBuffServer, 0, n);
                            Count = 0;
                            for (int i = 0; i < 512; i++)
                            {
                                Count = Count + ReadBuffServer[i];
                            }
                            Count = Count & 0xff;
                            if ((ReadBuffServer[513] == 13) && (ReadBuffServer[514] == 10))
                            {
                                listViewData.BeginUpdate();
                                listViewDisplay.BeginUpdate();
                                for (int i = 0; i < 128; i++)
                                {

                                    // A record of four 255 bytes ends the data. If it is the first
                                    // record, a no-data message is shown in the active language.
                                    if ((ReadBuffServer[i * 4] == 255) && (ReadBuffServer[i * 4 + 1] == 255) && (ReadBuffServer[i * 4 + 2] == 255) && (ReadBuffServer[i * 4 + 3] == 255))
                                    {
                                        if (i == 0)
                                        {
                                            if(LanguageType==0)
                                            {
                                                MessageBox.Show("设备中无数据");
                                            }
                                            else
                                            {
                                                MessageBox.Show("No data in equipment");
                                            }
                                        }
                                        break;
                                    }
                                    string UV = "";
                                    string VL = "";
                                    string IR = "";
                                    // Each four-byte record packs three 10-bit values in tenths,
                                    // low byte first: UV is bits 0-9, VL bits 10-19 and IR bits
                                    // 20-29. For the bytes 0xF4, 0x81, 0x05, 0x19, UV is (1 << 8)
                                    // + 244 = 500, VL is (5 << 6) + (0x80 >> 2) = 352 and IR is
                                    // (25 << 4) + 0 = 400. That gives 50, 35.2 and 40.
                                    IR = Convert.ToString(Convert.ToSingle((((ReadBuffServer[i * 4 + 3] & 0x3f) << 4) + ((ReadBuffServer[i * 4 + 2] & 0xf0) >> 4))) / 10);
                                    VL = Convert.ToString(Convert.ToSingle((((ReadBuffServer[i * 4 + 2] & 0x0f) << 6) + ((ReadBuffServer[i * 4 + 1] & 0xfc) >> 2))) / 10);
                                    UV = Convert.ToString(Convert.ToSingle((((ReadBuffServer[i * 4 + 1] & 0x03) << 8) + (ReadBuffServer[i * 4 + 0] & 0xff))) / 10);

                                    try
                                    {
                                        // Chart points are appended to the existing series in the
                                        // current mode's form. Mode 0 plots values as read, mode 1
                                        // plots 100 minus the value, and mode 2 plots log10(100 /
                                        // value). Mode 3 inverts UV and IR but not VL.
                                        if (CurrentRadioStatus == 0)
                                        {
                                            this.chart1.Series[0].Points.AddY(Convert.ToDouble(UV));
                                            this.chart1.Series[1].Points.AddY(Convert.ToDouble(VL));
                                            this.chart1.Series[2].Points.AddY(Convert.ToDouble(IR));
                                        }
                                        if (CurrentRadioStatus == 1)
                                        {
                                            this.chart1.Series[0].Points.AddY(100 - Convert.ToDouble(UV));
                                            this.chart1.Series[1].Points.AddY(100 - Convert.ToDouble(VL));
                                            this.chart1.Series[2].Points.AddY(100 - Convert.ToDouble(IR));
                                        }
                                        if (CurrentRadioStatus == 2)
                                        {
                                            this.chart1.Series[0].Points.AddY(Math.Log10(100 / Convert.ToDouble(UV)));
                                            this.chart1.Series[1].Points.AddY(Math.Log10(100 / Convert.ToDouble(VL)));
                                            this.chart1.Series[2].Points.AddY(Math.Log10(100 / Convert.ToDouble(IR)));
                                        }
                                        if (CurrentRadioStatus == 3)
                                        {
                                            this.chart1.Series[0].Points.AddY(100 - Convert.ToDouble(UV));
                                            this.chart1.Series[1].Points.AddY(Convert.ToDouble(VL));
                                            this.chart1.Series[2].Points.AddY(100 - Convert.ToDouble(IR));
                                        }
                                        // Both lists get a row numbered Index + 1: listViewData
                                        // with the values as read, and listViewDisplay with the
                                        // mode-converted ones. Each row is stamped with the
                                        // current local time.
                                        ListViewItem item = new ListViewItem((Convert.ToString((Index + 1))));
                                        ListViewItem item1 = new ListViewItem((Convert.ToString((Index + 1))));
                                        item.SubItems.Add(UV + "%");
                                        item.SubItems.Add(VL + "%");
                                        item.SubItems.Add(IR + "%");
                                        if (CurrentRadioStatus == 0)
                                        {
                                            item1.SubItems.Add(UV + "%");
                                            item1.SubItems.Add(VL + "%");
                                            item1.SubItems.Add(IR + "%");
                                        }
                                        if (CurrentRadioStatus == 1)
                                        {
                                            item1.SubItems.Add(Convert.ToString(100f - Convert.ToSingle(UV))+"%");
                                            item1.SubItems.Add(Convert.ToString(100f - Convert.ToSingle(VL)) + "%");
                                            item1.SubItems.Add(Convert.ToString(100f - Convert.ToSingle(IR)) + "%");
                                        }
                                        if (CurrentRadioStatus == 2)
                                        {
                                            item1.SubItems.Add(Convert.ToString(Math.Log10(100f / Convert.ToSingle(UV))) + " OD");
                                            item1.SubItems.Add(Convert.ToString(Math.Log10(100f / Convert.ToSingle(VL))) + " OD");
                                            item1.SubItems.Add(Convert.ToString(Math.Log10(100f / Convert.ToSingle(IR))) + " OD");
                                        }
                                        if (CurrentRadioStatus == 3)
                                        {
                                            item1.SubItems.Add(Convert.ToString(100f - Convert.ToSingle(UV)) + "%");
                                            item1.SubItems.Add(VL + "%");
                                            item1.SubItems.Add(Convert.ToString(100f - Convert.ToSingle(IR)) + "%");
                                        }                                        
                                        item1.SubItems.Add(DateTime.Now.ToString("HH:mm ss.fff"));
                                        // Turning off UseItemStyleForSubItems lets individual
                                        // value cells be coloured red below.
                                        item1.UseItemStyleForSubItems = false;
                                        item.SubItems.Add(DateTime.Now.ToString("HH:mm ss.fff"));
                                        item.UseItemStyleForSubItems = false;
                                        listViewData.Items.Add(item);//历史记录中添加数据                                        
                                        listViewDisplay.Items.Add(item1);//检测记录中添加数据                                       
                                        // Out-of-limit values are coloured red in the display row
                                        // at position Index. That is the row just added, while
                                        // Index equals the row count before the addition. Unlike
                                        // the live alarm, there is no 99.5 exemption here.
                                        if (Convert.ToSingle(UV) < LimitValue[1] || Convert.ToSingle(UV) > LimitValue[0])
                                        {
                                            listViewDisplay.Items[Index].SubItems[1].ForeColor = System.Drawing.Color.Red;
                                        }
                                        if (Convert.ToSingle(VL) < LimitValue[3] || Convert.ToSingle(VL) > LimitValue[2])
                                        {
                                            listViewDisplay.Items[Index].SubItems[2].ForeColor = System.Drawing.Color.Red;
                                        }
                                        if (Convert.ToSingle(IR) < LimitValue[5] || Convert.ToSingle(IR) > LimitValue[4])
                                        {
                                            listViewDisplay.Items[Index].SubItems[3].ForeColor = System.Drawing.Color.Red;
                                        }
                                        
                                    }
                                    catch
                                    {

                                    }
                                    Index++;
                                }
                                listViewData.EndUpdate();
                                listViewDisplay.EndUpdate();
                                // After the download, the selection moves to the last row, the
                                // summary labels are recomputed, and the machine returns to live
                                // reading.
                                for (int i = 0; i < listViewDisplay.Items.Count; i++)
                                {
                                    listViewDisplay.Items[i].Selected = false;
                                }
                                listViewDisplay.Items[Index - 1].Selected = true;
                                FindMaxMinAverageValue(listViewDisplay);
                                UartStemp = stepname.StepSendRead;
                                listViewDisplay.EnsureVisible(listViewDisplay.Items.Count - 1);                                
                            }
                        }
                    }
                    catch
                    {
                    }
                    // A reply that never completes times out after 501 ticks. The command is
                    // resent up to twice more, then the connect state reopens the same port index.
                    SendTimeOutCount++;
                    if (SendTimeOutCount > 500)
                    {
                        SendTimeOutCount = 0;
                        SendRetryTimes++;
                        if (SendRetryTimes < 3)
                        {
                            UartStemp = stepname.StepSendReadBuff;
                        }
                        else
                        {
                            UartStemp = stepname.StepConnect;
                        }
                    }

                    break;
            }
        }
        #endregion
        #region 设置当前二类的串口
        /// <summary>
        /// Opens the named port at 9600 baud on serialPort1, closing any port already open there
        /// first. It returns 0 on success and 1 on any exception, such as a port that is busy or
        /// missing. Other port settings stay as serialPort1 already has them.
        /// </summary>
        private Int32 Open_Serial_Device(string Name)
        {
            try
            {
                if (serialPort1.IsOpen)
                {
                    serialPort1.Close();
                }
                serialPort1.PortName = Name;
                serialPort1.BaudRate = 9600;
                serialPort1.Open();
            }
            catch
            {
                return 1;
            }

            return 0;
        }
        #endregion
        #region 菜单条单击
        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }
        #endregion
        #region 窗口关闭
        /// <summary>
        /// If the port is open, sends the close command five times, 55 ms apart, before the form
        /// closes. This blocks the UI thread for about 275 ms; closing is never cancelled.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (serialPort1.IsOpen)
            {
                for(int j=0;j<5;j++)
                {
                    serialPort1.Write(Cmd_Close, 0, Cmd_Close.Length);
                    Thread.Sleep(55);
                }
            }
            e.Cancel = false;
        }
        #endregion
        #region 更新查看页面的显示，需点击后显示
        /// <summary>
        /// Requests a buffer download; tmrUart_Tick acts on it after its next valid reading.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ListUpdataStatus2 = 1;
        }
        #endregion
        #region 向前移动测量显示的数据
        /// <summary>
        /// Moves the selection one row up in both lists, starting from the first selected display
        /// row, or from the last row when none is selected. Only the row just below is deselected,
        /// and nothing happens at the top row or on an empty list.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {            
            int Temp = listViewDisplay.Items.Count-1;
            for (int i = 0; i < listViewDisplay.Items.Count;i++)
            {
                if (listViewDisplay.Items[i].Selected)
                {
                    Temp = i;
                    break;
                }
            }
            if (Temp > 0)
            {
                Temp--;
                // Both lists are changed at the same position, which relies on their being
                // row-for-row parallel.
                listViewData.Items[Temp].Selected = true;
                listViewData.Items[Temp + 1].Selected = false;
                listViewDisplay.Items[Temp].Selected = true;
                listViewDisplay.Items[Temp + 1].Selected = false;
            }
        }
        #endregion       
    }
}
