using System;
using System.Windows.Forms;

namespace ZALLARIX
{
    static class Program
    {
        /// <summary>
        /// Startet das Hauptfenster mit der Projektdatei aus dem ersten Argument.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain(args.Length > 0 ? args[0] : ""));
        }
    }
}
