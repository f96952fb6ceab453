using System;
using System.Windows.Forms;

using System.Diagnostics;

using System.IO.Ports;

using System.Drawing;

using Microsoft.Office.Interop.Excel;
using System.Reflection;

namespace 光照上位机
{    
    public partial class Form1 : Form
    {

        /// <summary>
        /// Appends rows from the first sheet, starting at row 8 and stopping at the first empty
        /// cell in column A. The lists are not cleared first.
        /// </summary>
        private void LoadExcel(string ExcelPath)
        {
            Int32 i = 0;
            object missing = Missing.Value;

            //创建Application实例    
            Microsoft.Office.Interop.Excel.Application excel = new Microsoft.Office.Interop.Excel.Application();    
            excel.Visible = true;
            excel.WindowState = Microsoft.Office.Interop.Excel.XlWindowState.xlMinimized;
            //打开指定Excel文件
            Microsoft.Office.Interop.Excel._Workbook workbook = excel.Workbooks.Open(ExcelPath, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);

            //获取Excel第一个sheet，如果要操作多个sheet，可使用该方法获取指定索引的sheet。  
            Microsoft.Office.Interop.Excel.Worksheet firstSheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[1];
            firstSheet.Activate();

            //遍历Excel所有行
            while (firstSheet.Cells[i + 8, 1].Text.ToString() != "")
            {
                // A row that throws is skipped silently. A non-numeric reading throws only after
                // both items were added, so that row stays listed.
                try
                {
                    ListUpdataStatus = 0;
                listViewData.BeginUpdate();

                   // Separate items are needed because a ListViewItem can belong to only one
                   // ListView. Columns A to D and R are copied, and UseItemStyleForSubItems =
                   // false lets sub-items keep their own colour.
                   ListViewItem li = new ListViewItem();
                     li.Text = firstSheet.Cells[i + 8, 1].Text.ToString();  li.SubItems.Add(firstSheet.Cells[i + 8, 2].Text.ToString());
                     li.SubItems.Add(firstSheet.Cells[i + 8, 3].Text.ToString());li.SubItems.Add(firstSheet.Cells[i + 8, 4].Text.ToString());
                      li.SubItems.Add(firstSheet.Cells[i + 8, 18].Text.ToString()); li.UseItemStyleForSubItems = false;


                     listViewData.Items.Add(li);
                     listViewData.EndUpdate();


                     ListViewItem li1 = new ListViewItem();
                     li1.Text = firstSheet.Cells[i + 8, 1].Text.ToString();li1.SubItems.Add(firstSheet.Cells[i + 8, 2].Text.ToString());
                     li1.SubItems.Add(firstSheet.Cells[i + 8, 3].Text.ToString());li1.SubItems.Add(firstSheet.Cells[i + 8, 4].Text.ToString());
                     li1.SubItems.Add(firstSheet.Cells[i + 8, 18].Text.ToString()); li1.UseItemStyleForSubItems = false;
                     listViewDisplay.Items.Add(li1);

                      for (int j = 0; j < 3; j++)
                     {
                         string Cell = li.SubItems[j + 1].Text.Replace("%", "").Replace(" ", "");
                         if (Cell != "")
                         {
                           // Column j+1 is checked against LimitValue[2j] (upper) and [2j+1]
                           // (lower). Values equal to a limit stay uncoloured. Only listViewData
                           // is coloured.
                           if (System.Convert.ToSingle(Cell) < LimitValue[j * 2 + 1]
                               || (System.Convert.ToSingle(Cell) > LimitValue[j * 2]))  //判断数据是否正确，进行颜色标注
                            {
                                 li.SubItems[j + 1].ForeColor = Color.Red; 
                             }                   
                         }
                     }
                }
                catch
                {

                }
               

                i++;
            }
            //关闭文件，不保存
            workbook.Close(false, System.Type.Missing, System.Type.Missing);
            workbook = null;

            //关闭Excel应用
            excel.Quit();
            //通过窗口句柄找到Excel进程ID，杀掉进程
            IntPtr hwnd = new IntPtr(excel.Hwnd);
            int processId = 0;
            GetWindowThreadProcessId(hwnd, out processId);
            //杀掉进程中相应进程ID
            System.Diagnostics.Process p = System.Diagnostics.Process.GetProcessById(processId);
            // Quit alone can leave the Excel process alive while COM references remain. The window
            // handle yields its process id so the process can be killed.
            p.Kill();
           
            // Re-runs the current mode's handler to refresh labels and bars for the new rows. Each
            // call sleeps 1 s and writes the config.
            if (CurrentRadioStatus == 0)
            {
                 radioButton1_Click(null, null);
            }

            if (CurrentRadioStatus == 1)
            {
                radioButton2_Click(null, null);
            }
            if (CurrentRadioStatus == 2)
            {
                radioButton3_Click_1(null, null);
            }
            if (CurrentRadioStatus == 3)
            {
                radioButton4_Click(null, null);
            }
            // txt_end_KeyUp bounds the chart range by this count.
            Index = listViewData.Items.Count;
        }


    }
}
