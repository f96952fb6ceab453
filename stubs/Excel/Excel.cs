// Stand-in for Microsoft.Office.Interop.Excel: Excel is a host program and its interop is not served.
// It has only the members that the program calls. Workbooks are saved and opened as .xlsx through
// MiniExcel; Application starts a placeholder process for Excel's own and gives its id as Hwnd.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MiniExcelLibs;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWindowState { xlMinimized = -4140 }

    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public class Application
    {
        readonly Process excel = Process.Start(new ProcessStartInfo("sleep", "infinity") { UseShellExecute = false });

        public bool Visible { get; set; }

        public XlWindowState WindowState { get; set; }

        public Workbooks Workbooks { get; } = new Workbooks();

        /// <summary>
        /// Gives the placeholder process id, where Excel gives the window handle of its main
        /// window.
        /// </summary>
        public int Hwnd => excel.Id;

        // Like Excel's, the placeholder process outlives Quit until its caller kills it.
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Add(object Template)
        {
            return new Workbook();
        }

        /// <summary>
        /// The options are ignored, and only cell values are loaded, into a single sheet.
        /// </summary>
        public Workbook Open(string Filename, params object[] options)
        {
            Workbook book = new Workbook();
            int row = 0;
            foreach (IDictionary<string, object> cells in MiniExcel.Query(Filename))
            {
                row++;
                int column = 0;
                foreach (object value in cells.Values)
                    book.Sheet.Cells[row, ++column] = value;
            }
            return book;
        }
    }

    public class _Workbook
    {
        internal readonly Worksheet Sheet = new Worksheet();

        public Sheets Worksheets => new Sheets(Sheet);

        /// <summary>
        /// The format options are ignored: the file is always written as .xlsx without a header
        /// row, and any existing file is overwritten.
        /// </summary>
        public void SaveAs(object Filename, params object[] options)
        {
            Dictionary<Tuple<int, int>, object> cells = Sheet.Cells.Values;
            int rows = cells.Keys.Select(k => k.Item1).DefaultIfEmpty(0).Max();
            int columns = cells.Keys.Select(k => k.Item2).DefaultIfEmpty(0).Max();
            IEnumerable<Dictionary<string, object>> sheet = Enumerable.Range(1, rows).Select(r =>
                Enumerable.Range(1, columns).ToDictionary(c => c.ToString(), c =>
                {
                    object value;
                    cells.TryGetValue(Tuple.Create(r, c), out value);
                    return value;
                }));
            MiniExcel.SaveAs(Convert.ToString(Filename), sheet, printHeader: false, overwriteFile: true);
        }

        public void Close(params object[] options)
        {
        }
    }

    public class Workbook : _Workbook
    {
    }

    public class Sheets
    {
        readonly Worksheet[] sheets;

        internal Sheets(params Worksheet[] sheets)
        {
            this.sheets = sheets;
        }

        public object this[int Index] => sheets[Index - 1];
    }

    public class Worksheet
    {
        public Range Cells { get; } = new Range();

        public void Activate()
        {
        }
    }

    public class Range
    {
        internal readonly Dictionary<Tuple<int, int>, object> Values = new Dictionary<Tuple<int, int>, object>();
        object content;

        public object Text => Convert.ToString(content);

        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get
            {
                Range cell = new Range();
                Values.TryGetValue(Key(RowIndex, ColumnIndex), out cell.content);
                return cell;
            }
            set { Values[Key(RowIndex, ColumnIndex)] = value; }
        }

        static Tuple<int, int> Key(object row, object column)
        {
            return Tuple.Create(Convert.ToInt32(row), Convert.ToInt32(column));
        }
    }
}
