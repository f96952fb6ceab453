namespace 光照上位机
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblUVV = new System.Windows.Forms.Label();
            this.lblVLV = new System.Windows.Forms.Label();
            this.lblIRV = new System.Windows.Forms.Label();
            this.lblUVL = new System.Windows.Forms.Label();
            this.lblUVH = new System.Windows.Forms.Label();
            this.lblUVB = new System.Windows.Forms.Label();
            this.lblUVA = new System.Windows.Forms.Label();
            this.lblUVS = new System.Windows.Forms.Label();
            this.lblVLL = new System.Windows.Forms.Label();
            this.lblVLH = new System.Windows.Forms.Label();
            this.lblVLB = new System.Windows.Forms.Label();
            this.lblVLA = new System.Windows.Forms.Label();
            this.lblVLS = new System.Windows.Forms.Label();
            this.lblIRL = new System.Windows.Forms.Label();
            this.lblIRH = new System.Windows.Forms.Label();
            this.lblIRB = new System.Windows.Forms.Label();
            this.lblIRA = new System.Windows.Forms.Label();
            this.lblIRS = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.UVVALUE = new System.Windows.Forms.Label();
            this.UVLIMIT = new System.Windows.Forms.Label();
            this.VLVALUE = new System.Windows.Forms.Label();
            this.VLLIMIT = new System.Windows.Forms.Label();
            this.IRVALUE = new System.Windows.Forms.Label();
            this.IRLIMIT = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_Address = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.listViewDisplaySN = new System.Windows.Forms.ColumnHeader();
            this.listViewDisplayUV = new System.Windows.Forms.ColumnHeader();
            this.listViewDisplayVL = new System.Windows.Forms.ColumnHeader();
            this.listViewDisplayIR = new System.Windows.Forms.ColumnHeader();
            this.listViewDisplayTime = new System.Windows.Forms.ColumnHeader();
            this.listViewDisplay = new System.Windows.Forms.ListView();
            this.listViewDataSN = new System.Windows.Forms.ColumnHeader();
            this.listViewDataUV = new System.Windows.Forms.ColumnHeader();
            this.listViewDataVL = new System.Windows.Forms.ColumnHeader();
            this.listViewDataIR = new System.Windows.Forms.ColumnHeader();
            this.listViewDataTime = new System.Windows.Forms.ColumnHeader();
            this.listViewData = new System.Windows.Forms.ListView();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_start = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_end = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打开ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.警告开关ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.开ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.关ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.日志语言ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.中文ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.英文ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.日志图表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.曲线图ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.柱形图ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.检测项目ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.技术支持ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.版权所有ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.tmrUart = new System.Windows.Forms.Timer(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblUVV
            // 
            this.lblUVV.Location = new System.Drawing.Point(840, 153);
            this.lblUVV.Name = "lblUVV";
            this.lblUVV.Size = new System.Drawing.Size(90, 17);
            this.lblUVV.Text = "";
            // 
            // lblVLV
            // 
            this.lblVLV.Location = new System.Drawing.Point(840, 272);
            this.lblVLV.Name = "lblVLV";
            this.lblVLV.Size = new System.Drawing.Size(90, 17);
            this.lblVLV.Text = "";
            // 
            // lblIRV
            // 
            this.lblIRV.Location = new System.Drawing.Point(840, 391);
            this.lblIRV.Name = "lblIRV";
            this.lblIRV.Size = new System.Drawing.Size(90, 17);
            this.lblIRV.Text = "";
            // 
            // lblUVL
            // 
            this.lblUVL.AutoSize = true;
            this.lblUVL.Location = new System.Drawing.Point(530, 184);
            this.lblUVL.Name = "lblUVL";
            this.lblUVL.Text = "0.1%";
            this.lblUVL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUVL.ForeColor = System.Drawing.Color.Blue;
            this.lblUVL.Click += new System.EventHandler(this.lblUVL_Click);
            // 
            // lblUVH
            // 
            this.lblUVH.AutoSize = true;
            this.lblUVH.Location = new System.Drawing.Point(790, 184);
            this.lblUVH.Name = "lblUVH";
            this.lblUVH.Text = "99.9%";
            this.lblUVH.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUVH.ForeColor = System.Drawing.Color.Blue;
            this.lblUVH.Click += new System.EventHandler(this.lblUVH_Click);
            // 
            // lblUVB
            // 
            this.lblUVB.AutoSize = true;
            this.lblUVB.Location = new System.Drawing.Point(560, 210);
            this.lblUVB.Name = "lblUVB";
            this.lblUVB.Text = "0%";
            // 
            // lblUVA
            // 
            this.lblUVA.AutoSize = true;
            this.lblUVA.Location = new System.Drawing.Point(670, 210);
            this.lblUVA.Name = "lblUVA";
            this.lblUVA.Text = "0%";
            // 
            // lblUVS
            // 
            this.lblUVS.AutoSize = true;
            this.lblUVS.Location = new System.Drawing.Point(780, 210);
            this.lblUVS.Name = "lblUVS";
            this.lblUVS.Text = "0%";
            // 
            // lblVLL
            // 
            this.lblVLL.AutoSize = true;
            this.lblVLL.Location = new System.Drawing.Point(530, 303);
            this.lblVLL.Name = "lblVLL";
            this.lblVLL.Text = "0.1%";
            this.lblVLL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblVLL.ForeColor = System.Drawing.Color.Blue;
            this.lblVLL.Click += new System.EventHandler(this.lblVLL_Click);
            // 
            // lblVLH
            // 
            this.lblVLH.AutoSize = true;
            this.lblVLH.Location = new System.Drawing.Point(790, 303);
            this.lblVLH.Name = "lblVLH";
            this.lblVLH.Text = "99.9%";
            this.lblVLH.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblVLH.ForeColor = System.Drawing.Color.Blue;
            this.lblVLH.Click += new System.EventHandler(this.lblVLH_Click);
            // 
            // lblVLB
            // 
            this.lblVLB.AutoSize = true;
            this.lblVLB.Location = new System.Drawing.Point(560, 329);
            this.lblVLB.Name = "lblVLB";
            this.lblVLB.Text = "0%";
            // 
            // lblVLA
            // 
            this.lblVLA.AutoSize = true;
            this.lblVLA.Location = new System.Drawing.Point(670, 329);
            this.lblVLA.Name = "lblVLA";
            this.lblVLA.Text = "0%";
            // 
            // lblVLS
            // 
            this.lblVLS.AutoSize = true;
            this.lblVLS.Location = new System.Drawing.Point(780, 329);
            this.lblVLS.Name = "lblVLS";
            this.lblVLS.Text = "0%";
            // 
            // lblIRL
            // 
            this.lblIRL.AutoSize = true;
            this.lblIRL.Location = new System.Drawing.Point(530, 422);
            this.lblIRL.Name = "lblIRL";
            this.lblIRL.Text = "0.1%";
            this.lblIRL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblIRL.ForeColor = System.Drawing.Color.Blue;
            this.lblIRL.Click += new System.EventHandler(this.lblIRL_Click);
            // 
            // lblIRH
            // 
            this.lblIRH.AutoSize = true;
            this.lblIRH.Location = new System.Drawing.Point(790, 422);
            this.lblIRH.Name = "lblIRH";
            this.lblIRH.Text = "99.9%";
            this.lblIRH.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblIRH.ForeColor = System.Drawing.Color.Blue;
            this.lblIRH.Click += new System.EventHandler(this.lblIRH_Click);
            // 
            // lblIRB
            // 
            this.lblIRB.AutoSize = true;
            this.lblIRB.Location = new System.Drawing.Point(560, 448);
            this.lblIRB.Name = "lblIRB";
            this.lblIRB.Text = "0%";
            // 
            // lblIRA
            // 
            this.lblIRA.AutoSize = true;
            this.lblIRA.Location = new System.Drawing.Point(670, 448);
            this.lblIRA.Name = "lblIRA";
            this.lblIRA.Text = "0%";
            // 
            // lblIRS
            // 
            this.lblIRS.AutoSize = true;
            this.lblIRS.Location = new System.Drawing.Point(780, 448);
            this.lblIRS.Name = "lblIRS";
            this.lblIRS.Text = "0%";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(560, 116);
            this.label6.Name = "label6";
            this.label6.Text = "最大值";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(670, 116);
            this.label7.Name = "label7";
            this.label7.Text = "平均值";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(780, 116);
            this.label8.Name = "label8";
            this.label8.Text = "最小值";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(460, 153);
            this.label9.Name = "label9";
            this.label9.Text = "UV";
            this.label9.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont, System.Drawing.FontStyle.Bold);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(460, 272);
            this.label10.Name = "label10";
            this.label10.Text = "VL";
            this.label10.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont, System.Drawing.FontStyle.Bold);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(460, 391);
            this.label11.Name = "label11";
            this.label11.Text = "IR";
            this.label11.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont, System.Drawing.FontStyle.Bold);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(525, 140);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(310, 280);
            this.panel2.Visible = false;
            // 
            // UVVALUE
            // 
            this.UVVALUE.BackColor = System.Drawing.Color.SteelBlue;
            this.UVVALUE.Location = new System.Drawing.Point(530, 149);
            this.UVVALUE.Name = "UVVALUE";
            this.UVVALUE.Size = new System.Drawing.Size(0, 25);
            // 
            // UVLIMIT
            // 
            this.UVLIMIT.BackColor = System.Drawing.Color.LightGreen;
            this.UVLIMIT.Location = new System.Drawing.Point(530, 146);
            this.UVLIMIT.Name = "UVLIMIT";
            this.UVLIMIT.Size = new System.Drawing.Size(300, 31);
            // 
            // VLVALUE
            // 
            this.VLVALUE.BackColor = System.Drawing.Color.SteelBlue;
            this.VLVALUE.Location = new System.Drawing.Point(530, 268);
            this.VLVALUE.Name = "VLVALUE";
            this.VLVALUE.Size = new System.Drawing.Size(0, 25);
            // 
            // VLLIMIT
            // 
            this.VLLIMIT.BackColor = System.Drawing.Color.LightGreen;
            this.VLLIMIT.Location = new System.Drawing.Point(530, 265);
            this.VLLIMIT.Name = "VLLIMIT";
            this.VLLIMIT.Size = new System.Drawing.Size(300, 31);
            // 
            // IRVALUE
            // 
            this.IRVALUE.BackColor = System.Drawing.Color.SteelBlue;
            this.IRVALUE.Location = new System.Drawing.Point(530, 387);
            this.IRVALUE.Name = "IRVALUE";
            this.IRVALUE.Size = new System.Drawing.Size(0, 25);
            // 
            // IRLIMIT
            // 
            this.IRLIMIT.BackColor = System.Drawing.Color.LightGreen;
            this.IRLIMIT.Location = new System.Drawing.Point(530, 384);
            this.IRLIMIT.Name = "IRLIMIT";
            this.IRLIMIT.Size = new System.Drawing.Size(300, 31);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(450, 38);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabIndex = 0;
            this.radioButton1.Text = "透光率";
            this.radioButton1.Click += new System.EventHandler(this.radioButton1_Click);
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(550, 38);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "遮光率";
            this.radioButton2.Click += new System.EventHandler(this.radioButton2_Click);
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(650, 38);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.TabIndex = 2;
            this.radioButton3.Text = "光密度 OD";
            this.radioButton3.Click += new System.EventHandler(this.radioButton3_Click_1);
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(760, 38);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.TabIndex = 3;
            this.radioButton4.Text = "太阳膜";
            this.radioButton4.Click += new System.EventHandler(this.radioButton4_Click);
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(450, 70);
            this.label4.Name = "label4";
            this.label4.Text = "地址";
            // 
            // txt_Address
            // 
            this.txt_Address.Location = new System.Drawing.Point(485, 67);
            this.txt_Address.Name = "txt_Address";
            this.txt_Address.Size = new System.Drawing.Size(40, 23);
            this.txt_Address.Text = "1";
            this.txt_Address.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox2_KeyUp);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(540, 70);
            this.label5.Name = "label5";
            this.label5.Text = "间隔(秒)";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(600, 67);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(40, 23);
            this.textBox1.Text = "1";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(655, 68);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Text = "自动测试";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_TextChanged);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(770, 62);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(90, 30);
            this.btnTest.Text = "测试";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(870, 62);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(90, 30);
            this.button2.Text = "删除";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(250, 590);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(85, 30);
            this.button3.Text = "上一条";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(345, 590);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(85, 30);
            this.button4.Text = "下一条";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            this.listViewDisplaySN.Text = "SN";
            this.listViewDisplaySN.Width = 50;
            this.listViewDisplayUV.Text = "UV";
            this.listViewDisplayUV.Width = 80;
            this.listViewDisplayVL.Text = "VL";
            this.listViewDisplayVL.Width = 80;
            this.listViewDisplayIR.Text = "IR";
            this.listViewDisplayIR.Width = 80;
            this.listViewDisplayTime.Text = "Time";
            this.listViewDisplayTime.Width = 110;
            // 
            // listViewDisplay
            // 
            this.listViewDisplay.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.listViewDisplaySN,
            this.listViewDisplayUV,
            this.listViewDisplayVL,
            this.listViewDisplayIR,
            this.listViewDisplayTime});
            this.listViewDisplay.FullRowSelect = true;
            this.listViewDisplay.HideSelection = false;
            this.listViewDisplay.Location = new System.Drawing.Point(12, 32);
            this.listViewDisplay.Name = "listViewDisplay";
            this.listViewDisplay.Size = new System.Drawing.Size(420, 180);
            this.listViewDisplay.UseCompatibleStateImageBehavior = false;
            this.listViewDisplay.View = System.Windows.Forms.View.Details;
            this.listViewDisplay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewDisplay_MouseUp);
            this.listViewDataSN.Text = "SN";
            this.listViewDataSN.Width = 50;
            this.listViewDataUV.Text = "UV";
            this.listViewDataUV.Width = 80;
            this.listViewDataVL.Text = "VL";
            this.listViewDataVL.Width = 80;
            this.listViewDataIR.Text = "IR";
            this.listViewDataIR.Width = 80;
            this.listViewDataTime.Text = "Time";
            this.listViewDataTime.Width = 110;
            // 
            // listViewData
            // 
            this.listViewData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.listViewDataSN,
            this.listViewDataUV,
            this.listViewDataVL,
            this.listViewDataIR,
            this.listViewDataTime});
            this.listViewData.FullRowSelect = true;
            this.listViewData.HideSelection = false;
            this.listViewData.Location = new System.Drawing.Point(12, 218);
            this.listViewData.Name = "listViewData";
            this.listViewData.Size = new System.Drawing.Size(420, 150);
            this.listViewData.UseCompatibleStateImageBehavior = false;
            this.listViewData.View = System.Windows.Forms.View.Details;
            this.listViewData.SelectedIndexChanged += new System.EventHandler(this.listViewData_SelectedIndexChanged);
            this.listViewData.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewData_MouseUp);
            chartArea1.Name = "ChartArea1";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Name = "UV";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Name = "VL";
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.Name = "IR";
            // 
            // chart1
            // 
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Location = new System.Drawing.Point(12, 374);
            this.chart1.Name = "chart1";
            this.chart1.Series.Add(series1);
            this.chart1.Series.Add(series2);
            this.chart1.Series.Add(series3);
            this.chart1.Size = new System.Drawing.Size(420, 210);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 597);
            this.label1.Name = "label1";
            this.label1.Text = "起始";
            // 
            // txt_start
            // 
            this.txt_start.Location = new System.Drawing.Point(48, 594);
            this.txt_start.Name = "txt_start";
            this.txt_start.Size = new System.Drawing.Size(50, 23);
            this.txt_start.Text = "1";
            this.txt_start.TextChanged += new System.EventHandler(this.txt_start_TextChanged);
            this.txt_start.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_start_KeyUp);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(108, 597);
            this.label3.Name = "label3";
            this.label3.Text = "结束";
            // 
            // txt_end
            // 
            this.txt_end.Location = new System.Drawing.Point(144, 594);
            this.txt_end.Name = "txt_end";
            this.txt_end.Size = new System.Drawing.Size(50, 23);
            this.txt_end.Text = "1";
            this.txt_end.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_end_KeyUp);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(450, 594);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabStop = false;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(480, 598);
            this.label31.Name = "label31";
            this.label31.Text = "连接失败";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(570, 598);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 17);
            this.label2.Text = "";
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Location = new System.Drawing.Point(440, 32);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(530, 66);
            this.panel5.Paint += new System.Windows.Forms.PaintEventHandler(this.panel5_Paint);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(440, 104);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(530, 480);
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // 文件ToolStripMenuItem
            // 
            this.文件ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.打开ToolStripMenuItem,
            this.保存ToolStripMenuItem,
            this.toolStripMenuItem1});
            this.文件ToolStripMenuItem.Name = "文件ToolStripMenuItem";
            this.文件ToolStripMenuItem.Text = "文件";
            // 
            // 打开ToolStripMenuItem
            // 
            this.打开ToolStripMenuItem.Name = "打开ToolStripMenuItem";
            this.打开ToolStripMenuItem.Text = "打开";
            this.打开ToolStripMenuItem.Click += new System.EventHandler(this.打开ToolStripMenuItem_Click);
            // 
            // 保存ToolStripMenuItem
            // 
            this.保存ToolStripMenuItem.Name = "保存ToolStripMenuItem";
            this.保存ToolStripMenuItem.Text = "保存";
            this.保存ToolStripMenuItem.Click += new System.EventHandler(this.保存ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "读取设备记录";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // 警告开关ToolStripMenuItem
            // 
            this.警告开关ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.开ToolStripMenuItem,
            this.关ToolStripMenuItem});
            this.警告开关ToolStripMenuItem.Name = "警告开关ToolStripMenuItem";
            this.警告开关ToolStripMenuItem.Text = "警告开关";
            // 
            // 开ToolStripMenuItem
            // 
            this.开ToolStripMenuItem.Name = "开ToolStripMenuItem";
            this.开ToolStripMenuItem.Text = "开";
            this.开ToolStripMenuItem.Click += new System.EventHandler(this.开关ToolStripMenuItem_Click);
            // 
            // 关ToolStripMenuItem
            // 
            this.关ToolStripMenuItem.Name = "关ToolStripMenuItem";
            this.关ToolStripMenuItem.Text = "关";
            this.关ToolStripMenuItem.Click += new System.EventHandler(this.开关ToolStripMenuItem_Click);
            // 
            // 日志语言ToolStripMenuItem
            // 
            this.日志语言ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.中文ToolStripMenuItem,
            this.英文ToolStripMenuItem});
            this.日志语言ToolStripMenuItem.Name = "日志语言ToolStripMenuItem";
            this.日志语言ToolStripMenuItem.Text = "日志语言";
            // 
            // 中文ToolStripMenuItem
            // 
            this.中文ToolStripMenuItem.Name = "中文ToolStripMenuItem";
            this.中文ToolStripMenuItem.Text = "中文";
            this.中文ToolStripMenuItem.Click += new System.EventHandler(this.中英文ToolStripMenuItem_Click);
            // 
            // 英文ToolStripMenuItem
            // 
            this.英文ToolStripMenuItem.Name = "英文ToolStripMenuItem";
            this.英文ToolStripMenuItem.Text = "英文";
            this.英文ToolStripMenuItem.Click += new System.EventHandler(this.中英文ToolStripMenuItem_Click);
            // 
            // 日志图表ToolStripMenuItem
            // 
            this.日志图表ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.曲线图ToolStripMenuItem,
            this.柱形图ToolStripMenuItem});
            this.日志图表ToolStripMenuItem.Name = "日志图表ToolStripMenuItem";
            this.日志图表ToolStripMenuItem.Text = "日志图表";
            // 
            // 曲线图ToolStripMenuItem
            // 
            this.曲线图ToolStripMenuItem.Name = "曲线图ToolStripMenuItem";
            this.曲线图ToolStripMenuItem.Text = "曲线图";
            this.曲线图ToolStripMenuItem.Click += new System.EventHandler(this.曲线图ToolStripMenuItem_Click);
            // 
            // 柱形图ToolStripMenuItem
            // 
            this.柱形图ToolStripMenuItem.Name = "柱形图ToolStripMenuItem";
            this.柱形图ToolStripMenuItem.Text = "柱形图";
            this.柱形图ToolStripMenuItem.Click += new System.EventHandler(this.柱形图ToolStripMenuItem_Click);
            // 
            // 检测项目ToolStripMenuItem
            // 
            this.检测项目ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uVToolStripMenuItem,
            this.vLToolStripMenuItem,
            this.iRToolStripMenuItem});
            this.检测项目ToolStripMenuItem.Name = "检测项目ToolStripMenuItem";
            this.检测项目ToolStripMenuItem.Text = "检测项目";
            // 
            // uVToolStripMenuItem
            // 
            this.uVToolStripMenuItem.Name = "uVToolStripMenuItem";
            this.uVToolStripMenuItem.Text = "UV";
            this.uVToolStripMenuItem.Click += new System.EventHandler(this.uVToolStripMenuItem_Click);
            // 
            // vLToolStripMenuItem
            // 
            this.vLToolStripMenuItem.Name = "vLToolStripMenuItem";
            this.vLToolStripMenuItem.Text = "VL";
            this.vLToolStripMenuItem.Click += new System.EventHandler(this.vLToolStripMenuItem_Click);
            // 
            // iRToolStripMenuItem
            // 
            this.iRToolStripMenuItem.Name = "iRToolStripMenuItem";
            this.iRToolStripMenuItem.Text = "IR";
            this.iRToolStripMenuItem.Click += new System.EventHandler(this.iRToolStripMenuItem_Click);
            // 
            // 帮助ToolStripMenuItem
            // 
            this.帮助ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.技术支持ToolStripMenuItem,
            this.版权所有ToolStripMenuItem});
            this.帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
            this.帮助ToolStripMenuItem.Text = "帮助";
            // 
            // 技术支持ToolStripMenuItem
            // 
            this.技术支持ToolStripMenuItem.Name = "技术支持ToolStripMenuItem";
            this.技术支持ToolStripMenuItem.Text = "技术支持";
            this.技术支持ToolStripMenuItem.Click += new System.EventHandler(this.技术支持ToolStripMenuItem_Click);
            // 
            // 版权所有ToolStripMenuItem
            // 
            this.版权所有ToolStripMenuItem.Name = "版权所有ToolStripMenuItem";
            this.版权所有ToolStripMenuItem.Text = "版权所有";
            this.版权所有ToolStripMenuItem.Click += new System.EventHandler(this.版权所有ToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文件ToolStripMenuItem,
            this.警告开关ToolStripMenuItem,
            this.日志语言ToolStripMenuItem,
            this.日志图表ToolStripMenuItem,
            this.检测项目ToolStripMenuItem,
            this.帮助ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(980, 24);
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // tmrUart
            // 
            this.tmrUart.Enabled = true;
            this.tmrUart.Interval = 20;
            this.tmrUart.Tick += new System.EventHandler(this.tmrUart_Tick);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(980, 630);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.lblUVV);
            this.Controls.Add(this.lblVLV);
            this.Controls.Add(this.lblIRV);
            this.Controls.Add(this.lblUVL);
            this.Controls.Add(this.lblUVH);
            this.Controls.Add(this.lblUVB);
            this.Controls.Add(this.lblUVA);
            this.Controls.Add(this.lblUVS);
            this.Controls.Add(this.lblVLL);
            this.Controls.Add(this.lblVLH);
            this.Controls.Add(this.lblVLB);
            this.Controls.Add(this.lblVLA);
            this.Controls.Add(this.lblVLS);
            this.Controls.Add(this.lblIRL);
            this.Controls.Add(this.lblIRH);
            this.Controls.Add(this.lblIRB);
            this.Controls.Add(this.lblIRA);
            this.Controls.Add(this.lblIRS);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.UVVALUE);
            this.Controls.Add(this.UVLIMIT);
            this.Controls.Add(this.VLVALUE);
            this.Controls.Add(this.VLLIMIT);
            this.Controls.Add(this.IRVALUE);
            this.Controls.Add(this.IRLIMIT);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton3);
            this.Controls.Add(this.radioButton4);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txt_Address);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.listViewDisplay);
            this.Controls.Add(this.listViewData);
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_start);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_end);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "透光率测试仪";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblUVV;
        private System.Windows.Forms.Label lblVLV;
        private System.Windows.Forms.Label lblIRV;
        private System.Windows.Forms.Label lblUVL;
        private System.Windows.Forms.Label lblUVH;
        private System.Windows.Forms.Label lblUVB;
        private System.Windows.Forms.Label lblUVA;
        private System.Windows.Forms.Label lblUVS;
        private System.Windows.Forms.Label lblVLL;
        private System.Windows.Forms.Label lblVLH;
        private System.Windows.Forms.Label lblVLB;
        private System.Windows.Forms.Label lblVLA;
        private System.Windows.Forms.Label lblVLS;
        private System.Windows.Forms.Label lblIRL;
        private System.Windows.Forms.Label lblIRH;
        private System.Windows.Forms.Label lblIRB;
        private System.Windows.Forms.Label lblIRA;
        private System.Windows.Forms.Label lblIRS;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label UVVALUE;
        private System.Windows.Forms.Label UVLIMIT;
        private System.Windows.Forms.Label VLVALUE;
        private System.Windows.Forms.Label VLLIMIT;
        private System.Windows.Forms.Label IRVALUE;
        private System.Windows.Forms.Label IRLIMIT;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_Address;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ColumnHeader listViewDisplaySN;
        private System.Windows.Forms.ColumnHeader listViewDisplayUV;
        private System.Windows.Forms.ColumnHeader listViewDisplayVL;
        private System.Windows.Forms.ColumnHeader listViewDisplayIR;
        private System.Windows.Forms.ColumnHeader listViewDisplayTime;
        private System.Windows.Forms.ListView listViewDisplay;
        private System.Windows.Forms.ColumnHeader listViewDataSN;
        private System.Windows.Forms.ColumnHeader listViewDataUV;
        private System.Windows.Forms.ColumnHeader listViewDataVL;
        private System.Windows.Forms.ColumnHeader listViewDataIR;
        private System.Windows.Forms.ColumnHeader listViewDataTime;
        private System.Windows.Forms.ListView listViewData;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_start;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_end;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripMenuItem 文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打开ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 警告开关ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 开ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 关ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 日志语言ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 中文ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 英文ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 日志图表ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 曲线图ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 柱形图ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 检测项目ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iRToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 帮助ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 技术支持ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 版权所有ToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.Timer tmrUart;
        private System.Windows.Forms.Timer timer1;
    }
}
