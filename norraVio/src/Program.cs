using norraVio.Utility;
using System;
using System.Windows.Forms;

namespace norraVio
{
    static class Program
    {
        /// <summary>
        /// The program's start: the wire JSON settings and the target connection are set up before
        /// the main window opens; the first argument may be a .rproj file to open.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            NetworkingDriver.Initialize();
            ConnectToTarget.Initialize();
            Application.Run(new ExplorerForm(args));
        }
    }
}
