using System;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("EDTFileManager.Tests")]

namespace EDT_File_Manager
{
    static class Program
    {
        /// <summary>
        /// With arguments (HIN, version code, config file) Form1 validates unattended and exits
        /// from its constructor; without them the window opens.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1(args.Length));
        }
    }
}
