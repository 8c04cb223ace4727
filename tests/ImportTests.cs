/*
 * Tests importing a proxy access log into an archive. WriteLog puts the fixed LogLines, plus any
 * extra lines, into a fresh file. Import then drives the main window's import dialog over that
 * file and collects the final message, the dialog's three counters and the main window's record
 * count. Results are checked both on screen and in the archive through Sample.Scalar. Other tests
 * change the options file to exclude a client, open the dialog on its own for a missing file, and
 * call its private URL and timestamp helpers by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace dotTraf.Tests
{
    public class ImportTests
    {
        // Native proxy log lines: three clients and users, three MIME types, two days, one blank line.
        private static readonly string[] LogLines = {
            "1197581912.435   3330 192.168.1.100 TCP_MISS/200 1542 GET http://www.example.com/index.html alice DIRECT/10.0.0.1 text/html",
            "1197581913.100    120 192.168.1.100 TCP_HIT/200 20480 GET http://www.example.com/logo.png alice NONE/- image/png",
            "1197581920.250    450 192.168.1.101 TCP_MISS/200 3000 GET http://news.example.org/today bob DIRECT/10.0.0.2 text/html",
            "",
            "1197668400.000    800 192.168.1.102 TCP_MISS/200 500000 GET http://files.example.net/big.zip carol DIRECT/10.0.0.3 application/zip",
            "1197668410.500     90 192.168.1.100 TCP_MISS/200 700 GET http://news.example.org/sport alice DIRECT/10.0.0.2 text/html" };

        private static string WriteLog(params string[] more)
        {
            // A Guid name gives each call its own file in Ui.Folder, so tests never share a log.
            string path = Path.Combine(Ui.Folder, Guid.NewGuid().ToString("N") + ".log");
            File.WriteAllLines(path, LogLines);
            // Extra lines go after the fixed ones, so the five fixed records always come first.
            File.AppendAllLines(path, more);
            return path;
        }

        /// <summary>
        /// Opens the archive in the main window, presses "Import log files", imports the file and
        /// answers the message that ends the import. Returns the message, the dialog's counters
        /// (parsed, skipped, excluded) and the records count the main window then shows.
        /// </summary>
        private static string[] Import(string archive, string log, int clicks = 1)
        {
            // Slots 0 to 3 are filled by the message box handler and slot 4 after the import click
            // returns; a slot stays null if its step never runs.
            string[] seen = new string[5];
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                Ui.Shown(main, () =>
                {
                    main.ActualArchive = archive;
                    Ui.WhenShown<frmAccessImport>(dlg =>
                    {
                        // Registered before the click so the modal completion box gets answered.
                        // The counters are read while that box is still open.
                        Ui.Answer(Ui.IsMessageBox, box =>
                        {
                            seen[0] = Ui.Field<string>(box, "msgbox_text");
                            seen[1] = Ui.Field<Label>(dlg, "lblRecordParsed").Text;
                            seen[2] = Ui.Field<Label>(dlg, "lblRecordSkipped").Text;
                            seen[3] = Ui.Field<Label>(dlg, "lblExcluded").Text;
                            Ui.Press(box, "OK");
                        });
                        Ui.Field<TextBox>(dlg, "txtFilename").Text = log;
                        // With clicks of 2, the second press must not import again, as
                        // ImportPressedTwiceImportsTheFileOnce checks.
                        for (int i = 0; i < clicks; i++) Ui.Field<Button>(dlg, "cmdImport").PerformClick();
                    });
                    Ui.Field<Button>(main, "cmdImport").PerformClick();
                    // Read after the main window's import click returns, so it shows the count
                    // after the import.
                    seen[4] = Ui.Field<Label>(main, "lblRecordsCount").Text;
                });
            });
            return seen;
        }

        [Fact]
        public void ImportCountsTheLinesAndTheMainWindowShowsTheNewRecords()
        {
            string archive = Sample.EmptyArchive();

            string[] seen = Import(archive, WriteLog());

            Assert.Equal("Import completed: 5 records imported.", seen[0]);
            // The blank line is neither parsed nor skipped: five records are parsed and none are
            // skipped.
            Assert.Equal(new[] { "5", "0", "0" }, new[] { seen[1], seen[2], seen[3] });
            Assert.Equal(5L.ToString("n"), seen[4]);
            // Rows store the client address and the domain part of the URL; news.example.org has
            // two text/html requests in the log.
            Assert.Equal(3L, Sample.Scalar(archive, "SELECT COUNT(DISTINCT clientaddress) FROM access_log"));
            Assert.Equal(2L, Sample.Scalar(archive, "SELECT COUNT(*) FROM access_log WHERE domainurl='http://news.example.org' AND contenttype='text/html'"));
        }

        [Fact]
        public void LinesThatDoNotParseAreSkippedAndTheImportGoesOn()
        {
            string archive = Sample.EmptyArchive();

            // The first extra line has too few fields, the second a non-numeric elapsed time and
            // the third a timestamp without a fraction. All three are skipped, and the last, valid
            // line is parsed.
            string[] seen = Import(archive, WriteLog(
                "1197581912.435 3330 192.168.1.100",
                "1197581912.435 slow 192.168.1.100 TCP_MISS/200 1542 GET http://www.example.com/ alice DIRECT/10.0.0.1 text/html",
                "1197581912 3330 192.168.1.100 TCP_MISS/200 1542 GET http://www.example.com/ alice DIRECT/10.0.0.1 text/html",
                "1197668420.000 10 192.168.1.103 TCP_MISS/200 100 GET http://last.example.com/ dave DIRECT/10.0.0.4 text/html"));

            // Five records from LogLines plus the valid last extra line give 6 parsed.
            Assert.Equal(new[] { "6", "3", "0" }, new[] { seen[1], seen[2], seen[3] });
            Assert.Equal(6L.ToString("n"), seen[4]);
        }

        [Fact]
        public void ImportPressedTwiceImportsTheFileOnce()
        {
            string archive = Sample.EmptyArchive();

            string[] seen = Import(archive, WriteLog(), 2);

            Assert.Equal("Import completed: 5 records imported.", seen[0]);
            Assert.Equal(5L, Sample.Scalar(archive, "SELECT COUNT(*) FROM access_log"));
        }

        [Fact]
        public void ListedClientsAreExcludedWhenTheOptionsSaySo()
        {
            string optionsFile = Ui.OptionsFile;
            Options.CheckEnvironment();
            Options options = new Options();
            options.ExcludeListed = true;
            options.ImportExclusions = new ArrayList { "192.168.1.101" };
            // Serialize writes the options to the file read during the import; the finally block
            // deletes it so that other tests import without exclusions.
            options.Serialize();
            string archive = Sample.EmptyArchive();
            try
            {
                string[] seen = Import(archive, WriteLog());

                Assert.Equal(new[] { "4", "0", "1" }, new[] { seen[1], seen[2], seen[3] });
                Assert.Equal(0L, Sample.Scalar(archive, "SELECT COUNT(*) FROM access_log WHERE clientaddress='192.168.1.101'"));
            }
            finally
            {
                File.Delete(optionsFile);
            }
        }

        [Fact]
        public void FileThatDoesNotExistShowsFileNotFound()
        {
            string archive = Sample.EmptyArchive();
            List<string> messages = null;
            DialogResult result = DialogResult.None;
            Ui.Run(() =>
            {
                // The dialog is built straight on an archive connection, without the main window.
                frmAccessImport dlg = new frmAccessImport(new ArchiveManager(archive).SQLConnection);
                // Runs once the dialog is shown: it answers the not-found box, then presses Cancel
                // so that ShowDialog returns Cancel.
                Ui.Answer(f => f == dlg, f =>
                {
                    messages = Ui.AnswerMessages("OK");
                    Ui.Field<TextBox>(dlg, "txtFilename").Text = Path.Combine(Ui.Folder, "missing.log");
                    Ui.Field<Button>(dlg, "cmdImport").PerformClick();
                    Ui.Press(dlg, "Cancel");
                });
                result = dlg.ShowDialog();
            });
            Assert.Equal("The selected file does not exist!", messages[0]);
            Assert.Equal(DialogResult.Cancel, result);
        }

        [Fact]
        public void DomainComesFromTheUrlAndTimeFromTheUnixTimestamp()
        {
            frmAccessImport dlg = null;
            // Built with a null connection only to reach the two private helpers through Ui.Call.
            Ui.Run(() => dlg = new frmAccessImport(null));

            // The path and query after the host are cut off.
            Assert.Equal("http://www.example.com", Ui.Call(dlg, "_GetDomainUrl", "http://www.example.com/index.html?q=1"));
            Assert.Equal("http://www.example.com", Ui.Call(dlg, "_GetDomainUrl", "http://www.example.com"));
            // Without a scheme, the text up to the first '/' is kept; here that is the whole
            // string with its port.
            Assert.Equal("www.example.com:443", Ui.Call(dlg, "_GetDomainUrl", "www.example.com:443"));
            Assert.Equal("a", Ui.Call(dlg, "_GetDomainUrl", "a/b"));
            Assert.Equal("/", Ui.Call(dlg, "_GetDomainUrl", "-"));
            // Seconds are counted from 1970-01-01 with no time-zone shift: 1197581912 is 13860
            // days plus 77912 s, which gives 2007-12-13 21:38:32. The .435 part does not show in
            // the whole-second result.
            Assert.Equal(new DateTime(2007, 12, 13, 21, 38, 32), Ui.Call(dlg, "_GetRealDateTime", "1197581912.435"));
        }
    }
}
