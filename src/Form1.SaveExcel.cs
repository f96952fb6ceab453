/*
 * Exports the rows of a ListView to a new Excel workbook through COM interop and saves it as a
 * timestamped .xlsx file in the application's startup folder. Each row's three readings are
 * written raw, then in three derived forms: 100 minus the reading, a mixed film set, and log10(100
 * / reading). Per-column sum, maximum and minimum are gathered in 4×3 arrays while the rows are
 * walked, then written as summary rows 3 to 5. Afterwards the workbook is closed, the Excel
 * process is ended, and a success or failure message is shown in the current language.
 */
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;

namespace 光照上位机
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Expects each ListView item to have at least five subitems: 0 is the serial number, 1 to
        /// 3 are readings (IR1, VL, IR2) that may carry "%" or spaces, and 4 is the time text. Any
        /// exception, including a missing subitem or a COM failure, is caught below and shown as a
        /// save-failed message.
        /// </summary>
        private void SaveExcel(ListView listview)
        {
            try
            {
                // Indexes the current ListView item and also sets the sheet row as i + 8, so the
                // first item lands on row 8, just under the row-7 column labels.
                Int32 i = 0;
                // Despite its name, this is only the 0..2 loop index over the three readings and
                // has no link to the maximum arrays.
                int TMax = 0;
                // Passed to SaveAs for each optional argument that is left at its default.
                object Nothing = Missing.Value;
                // Starts an Excel instance from a fixed COM class ID and casts it to the interop
                // Application type. The rest of the method drives that instance.
                Microsoft.Office.Interop.Excel.Application myExcel = (Microsoft.Office.Interop.Excel.Application)System.Activator.CreateInstance(
    System.Type.GetTypeFromCLSID(
     new System.Guid("00024500-0000-0000-C000-000000000046")
     ));

                // Keeps the Excel window hidden while the sheet is filled.
                myExcel.Visible = false;

                // The timestamp runs to milliseconds, so exports made in different milliseconds
                // get different file names in the same folder.
                string SaveFileName = System.Windows.Forms.Application.StartupPath + @"\" + DateTime.Now.ToString("yyyy年MM月dd HH时mm分ss秒.fff") + ".xlsx";

                Excel.Workbook book;
                book = myExcel.Workbooks.Add(true);

                Excel.Worksheet worksheet = (Excel.Worksheet)book.Worksheets[1];
                worksheet.Activate();

                // LanguageType 0 selects the Chinese labels; any other value selects the English
                // ones. Section titles sit in the middle column of each three-column group: 3, 7,
                // 11 and 15.
                if (LanguageType == 0)
                {
                    worksheet.Cells[1, 3] = "透光率";
                    worksheet.Cells[1, 7] = "遮光率";
                    worksheet.Cells[1, 11] = "太阳膜";
                    worksheet.Cells[1, 15] = "光密度";
                    worksheet.Cells[3, 1] = "最大值";
                    worksheet.Cells[4, 1] = "平均值";
                    worksheet.Cells[5, 1] = "最小值";
                }
                else
                {
                    worksheet.Cells[1, 3] = "Transmission";
                    worksheet.Cells[1, 7] = "Shading rate";
                    worksheet.Cells[1, 11] = "Sola Film";
                    worksheet.Cells[1, 15] = "Optical density";
                    worksheet.Cells[3, 1] = "Max Value";
                    worksheet.Cells[4, 1] = "Average Value";
                    worksheet.Cells[5, 1] = "Min Value";
                }
                // Row 7 labels the data layout: SN in column 1, then four groups of IR1/VL/IR2 at
                // columns 2–4, 6–8, 10–12 and 14–16. Empty columns 5, 9 and 13 separate the
                // groups, and Time goes in column 18.
                worksheet.Cells[7, 1] = "SN";
                worksheet.Cells[7, 2] = "IR1";
                worksheet.Cells[7, 3] = "VL";
                worksheet.Cells[7, 4] = "IR2";
                worksheet.Cells[7, 6] = "IR1";
                worksheet.Cells[7, 7] = "VL";
                worksheet.Cells[7, 8] = "IR2";
                worksheet.Cells[7, 10] = "IR1";
                worksheet.Cells[7, 11] = "VL";
                worksheet.Cells[7, 12] = "IR2";
                worksheet.Cells[7, 14] = "IR1";
                worksheet.Cells[7, 15] = "VL";
                worksheet.Cells[7, 16] = "IR2";
                worksheet.Cells[7, 18] = "Time";

                //求平均值
                double[,] Avg = new double[4, 3];
                //最大值
                float[,] TMaxValue = new float[4, 3];
                //最小值
                float[,] Min = new float[4, 3] { { 100, 100, 100 }, { 100, 100, 100 }, { 100, 100, 100 }, { 100, 100, 100 } };
                //每项读出的数据个数
                int[] Num = new int[3];
                // Walks every ListView item until i reaches the item count. An empty list skips
                // the loop, so only the headers and the summary rows are written.
                for (; ; )
                {
                    if (listview.Items.Count == i)
                    {
                        break;
                    }
                    worksheet.Cells[i + 8, 1] = listview.Items[i].SubItems[0].Text;
                    // A cell holding only "%" stands for a missing reading and is written as a
                    // blank cell. Any other text is copied unchanged.
                    if (listview.Items[i].SubItems[1].Text != "%")
                    {
                        worksheet.Cells[i + 8, 2] = listview.Items[i].SubItems[1].Text;
                    }
                    else
                    {
                        worksheet.Cells[i + 8, 2] = @" ";
                    }
                    if (listview.Items[i].SubItems[2].Text != "%")
                    {
                        worksheet.Cells[i + 8, 3] = listview.Items[i].SubItems[2].Text;
                    }
                    else
                    {
                        worksheet.Cells[i + 8, 3] = @" ";
                    }
                    if (listview.Items[i].SubItems[3].Text != "%")
                    {
                        worksheet.Cells[i + 8, 4] = listview.Items[i].SubItems[3].Text;
                    }
                    else
                    {
                        worksheet.Cells[i + 8, 4] = @" ";
                    }
                    //储存光强数据
                    float[] value = new float[3];
                    for (TMax = 0; TMax < 3; TMax++)
                    {
                        // Strips the percent signs and spaces so that text like "45.2 %" parses as
                        // 45.2.
                        string strLight = listview.Items[i].SubItems[TMax + 1].Text.Replace("%", @"");
                        strLight = strLight.Replace(@" ", @"");
                        try
                        {
                            // If parsing fails, the catch stores -1. Every later section treats -1
                            // as "no reading" and leaves that cell and its statistics untouched.
                            // Num counts only successful parses, so it later serves as the divisor
                            // for all four sections.
                            value[TMax] = Convert.ToSingle(strLight);
                            Num[TMax]++;
                            //所有值相加
                            Avg[0, TMax] = Avg[0, TMax] + value[TMax];
                            //最大值
                            if (TMaxValue[0, TMax] < value[TMax])
                            {
                                TMaxValue[0, TMax] = value[TMax];
                            }
                            //最小值
                            if (Min[0, TMax] > value[TMax])
                            {
                                Min[0, TMax] = value[TMax];
                            }
                        }
                        catch
                        {
                            value[TMax] = -1;
                        }

                    }
                    //计算遮光率
                    if (value[0] != -1)
                    {
                        // The shading rate is 100 minus the reading. For example, a VL reading of
                        // 30 gives "70%" in column 7.
                        worksheet.Cells[i + 8, 6] = Convert.ToString(100 - value[0]) + "%";
                    }
                    if (value[1] != -1)
                    {
                        worksheet.Cells[i + 8, 7] = Convert.ToString(100 - value[1]) + "%";
                    }
                    if (value[2] != -1)
                    {
                        worksheet.Cells[i + 8, 8] = Convert.ToString(100 - value[2]) + "%";
                    }
                    // Gathers the sum, maximum and minimum of the shading values in section row 1
                    // of the stats arrays. Maxima start at 0 and minima at 100.
                    for (TMax = 0; TMax < 3; TMax++)
                    {
                        if (value[TMax] != -1)
                        {
                            //所有值相加
                            Avg[1, TMax] = Avg[1, TMax] + (100 - value[TMax]);
                            //最大值
                            if (TMaxValue[1, TMax] < (100 - value[TMax]))
                            {
                                TMaxValue[1, TMax] = (100 - value[TMax]);
                            }
                            //最小值
                            if (Min[1, TMax] > (100 - value[TMax]))
                            {
                                Min[1, TMax] = (100 - value[TMax]);
                            }
                        }
                    }
                    //太阳膜数据
                    if (value[0] != -1)
                    {
                        // The film set mixes the two forms: columns 10 and 12 take 100 minus IR1
                        // and IR2, while column 11 keeps the raw VL reading.
                        worksheet.Cells[i + 8, 10] = Convert.ToString(100 - value[0]) + "%";
                        Avg[2, 0] = Avg[2, 0] + (100 - value[0]);
                        if (TMaxValue[2, 0] < 100 - value[0])
                        {
                            TMaxValue[2, 0] = Convert.ToSingle(100 - value[0]);
                        }
                        if (Min[2, 0] > 100 - value[0])
                        {
                            Min[2, 0] = Convert.ToSingle(100 - value[0]);
                        }
                    }
                    if (value[1] != -1)
                    {
                        worksheet.Cells[i + 8, 11] = Convert.ToString(value[1]) + "%";
                        Avg[2, 1] = Avg[2, 1] + value[1];
                        if (TMaxValue[2, 1] < value[1])
                        {
                            TMaxValue[2, 1] = Convert.ToSingle(value[1]);
                        }
                        if (Min[2, 1] > value[1])
                        {
                            Min[2, 1] = Convert.ToSingle(value[1]);
                        }
                    }
                    if (value[2] != -1)
                    {
                        worksheet.Cells[i + 8, 12] = Convert.ToString(100 - value[2]) + "%";
                        Avg[2, 2] = Avg[2, 2] + (100 - value[2]);
                        if (TMaxValue[2, 2] < 100 - value[2])
                        {
                            TMaxValue[2, 2] = Convert.ToSingle(100 - value[2]);
                        }
                        if (Min[2, 2] > 100 - value[2])
                        {
                            Min[2, 2] = Convert.ToSingle(100 - value[2]);
                        }
                    }
                    //光密度
                    if (value[0] != -1)
                    {
                        // Optical density is log10(100 / reading), shown with three decimals. For
                        // example, a reading of 10 gives "1.000" and a reading of 50 gives
                        // "0.301".
                        worksheet.Cells[i + 8, 14] = Math.Log10(100 / value[0]).ToString("0.000");
                    }
                    if (value[1] != -1)
                    {
                        worksheet.Cells[i + 8, 15] = Math.Log10(100 / value[1]).ToString("0.000");
                    }
                    if (value[2] != -1)
                    {
                        worksheet.Cells[i + 8, 16] = Math.Log10(100 / value[2]).ToString("0.000");
                    }
                    // Gathers the density sum, maximum and minimum in section row 3, using the
                    // same formula as the cells above.
                    for (TMax = 0; TMax < 3; TMax++)
                    {
                        if (value[TMax] != -1)
                        {
                            //所有值相加
                            Avg[3, TMax] = Avg[3, TMax] + Math.Log10(100 / value[TMax]);
                            //最大值
                            if (TMaxValue[3, TMax] < Math.Log10(100 / value[TMax]))
                            {
                                TMaxValue[3, TMax] = Convert.ToSingle(Math.Log10(100 / value[TMax]));
                            }
                            //最小值
                            if (Min[3, TMax] > Math.Log10(100 / value[TMax]))
                            {
                                Min[3, TMax] = Convert.ToSingle(Math.Log10(100 / value[TMax]));
                            }
                        }
                    }
                    // Copies subitem 4, the time text, into column 18 unchanged.
                    worksheet.Cells[i + 8, 18] = listview.Items[i].SubItems[4].Text;
                    i++;
                }
                //输出平均值、最大值、最小值
                for (int j = 1; j < 5; j++)
                {
                    for (int k = 1; k < 4; k++)
                    {
                        // Turns each sum into a mean by dividing by that reading's parse count.
                        // Math.Max with 1 means a column with no readings shows an average of 0
                        // instead of dividing by zero.
                        Avg[j - 1, k - 1] = Avg[j - 1, k - 1] / Math.Max(Num[k - 1], 1);
                        // Sections 1 to 3 are percentages and get a "%" suffix. Section 4, the
                        // density, is written without one.
                        if (j != 4)  //透光率和遮光率有%，光密度没有%
                        {
                            // The column formula (j - 1) * 4 + k + 1 places each value under its
                            // group. For example, j = 1, k = 1 gives column 2 and j = 4, k = 3
                            // gives column 16. The "00.0" format pads to two integer digits, so
                            // 7.5 becomes "07.5%".
                            worksheet.Cells[3, (j - 1) * 4 + k + 1] = TMaxValue[j - 1, k - 1].ToString("00.0") + "%";
                            worksheet.Cells[4, (j - 1) * 4 + k + 1] = Avg[j - 1, k - 1].ToString("00.0") + "%";
                            worksheet.Cells[5, (j - 1) * 4 + k + 1] = Min[j - 1, k - 1].ToString("00.0") + "%";
                        }
                        else
                        {
                            worksheet.Cells[3, (j - 1) * 4 + k + 1] = TMaxValue[j - 1, k - 1].ToString("00.0");
                            worksheet.Cells[4, (j - 1) * 4 + k + 1] = Avg[j - 1, k - 1].ToString("00.0");
                            worksheet.Cells[5, (j - 1) * 4 + k + 1] = Min[j - 1, k - 1].ToString("00.0");
                        }
                    }
                }

                //将数据保存
                book.SaveAs(SaveFileName, Nothing, Nothing, Nothing, Nothing, Nothing,
    Excel.XlSaveAsAccessMode.xlNoChange, Nothing, Nothing, Nothing, Nothing, Nothing);
                // Closes the workbook without saving again, because SaveAs has already written the
                // file.
                book.Close(false, Type.Missing, Type.Missing);
                book = null;
                // After asking Excel to quit, the code reads the Excel window handle, looks up the
                // process that owns it, and kills that process so the Excel instance ends.
                myExcel.Quit();
                IntPtr hwnd = new IntPtr(myExcel.Hwnd);
                int processId = 0;
                GetWindowThreadProcessId(hwnd, out processId);
                Process p = Process.GetProcessById(processId);
                p.Kill();

                // The success message includes the full saved path so the user can find the file.
                if (LanguageType == 0)
                {
                    MessageBox.Show("存储成功" + "\n" + "路径:" + SaveFileName);
                }
                else
                {
                    MessageBox.Show("Save successfully" + "\n" + "Path:" + SaveFileName);
                }
            }
            catch (Exception error)

            {
                // The failure message shows the exception text in the selected language.
                if (LanguageType == 0)
                {
                    MessageBox.Show("存储失败" + "\n" + error.Message.ToString());
                }
                else
                {
                    MessageBox.Show("Save Failed" + "\n" + error.Message.ToString());
                }
            }

        }
    }
}
