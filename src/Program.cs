/*
 * Runs Form1 as the main window on an STA thread after enabling visual styles.
 */
using System;
using System.Windows.Forms;

namespace 光照上位机
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
