/*
 * Starts the program through its non-public static Main on Ui's window thread. It checks the main
 * window's title, the version label taken from the assembly version, and that a dotTraf folder
 * appears in the tests' data folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace dotTraf.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainSetsTheDataFolderUpAndShowsTheMainWindowWithTitleAndVersion()
        {
            Type program = typeof(frmMain).Assembly.GetType("dotTraf.Program");
            string title = null, version = null;
            Ui.Run(() =>
            {
                // This is registered before Main because Main does not return until the window
                // closes, and the answer's timer fires inside Main's message loop.
                Ui.WhenShown<frmMain>(f =>
                {
                    title = f.Text;
                    version = Ui.Field<LinkLabel>(f, "lnkVersion").Text;
                    f.Close();
                });
                program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            });

            Assert.Equal(".Traf", title);
            Version assembly = typeof(frmMain).Assembly.GetName().Version;
            Assert.Equal("version " + assembly.Major + "." + assembly.Minor + "." + assembly.Build, version);
            Assert.True(Directory.Exists(Path.Combine(Ui.Folder, "dotTraf")));
        }
    }
}
