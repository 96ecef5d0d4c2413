using System;
using System.Windows.Forms;

namespace Melsalio
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            frmMain main = new frmMain();
            // Recover starts Melsalio with "-start", and the updater does when it is given "start".
            if (args.Length > 0 && args[0] == "-start")
            {
                main.startServices = true;
            }
            Application.Run(main);
        }
    }
}
