/*
 * Holds the application-wide constants and starts the program: Main turns on visual styles, has
 * Options check the environment, then runs the main form until it closes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace dotTraf
{
    static class Program
    {
        public const string APP_NAME = ".Traf";
        public const string APP_TITLE = APP_NAME;
        /// <summary>
        /// Resolves to a dotTraf folder under the current user's roaming application data folder,
        /// with options.dat inside it.
        /// </summary>
        public static readonly string APP_DATAFOLDER = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dotTraf");
        public static readonly string APP_DATAFILE = Path.Combine(APP_DATAFOLDER, "options.dat");
        public const string DB_CURRENT_VERSION = "3.1";

        public static string GetVersionString()
        {
            return "version " + VersionManagement.GetAssemblyVersion();
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Options.CheckEnvironment();
            Application.Run(new frmMain());
        }
    }
}
