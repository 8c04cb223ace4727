/*
 * Drives the main window as a user would and checks what it shows for an archive. Each test builds
 * frmMain on the UI thread that Ui.Run provides and waits for it to be shown. It then opens an
 * archive, either by clicking a button whose file dialog Ui.AnswerFileDialog answers or by setting
 * ActualArchive directly. Private controls are reached by their field names through Ui.Field, and
 * the helpers below read grid columns, labels and chart curve counts. Message boxes are modal, so
 * Ui.AnswerMessages is always called before the step that raises them, and the texts it records in
 * order are checked after Ui.Run returns.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace dotTraf.Tests
{
    public class ArchiveTests
    {
        /// <summary>
        /// Returns the text of one cell index for every row of the named grid, top to bottom. A
        /// cell whose Value is null makes ToString throw, so the column must be fully filled.
        /// </summary>
        private static string[] Column(frmMain main, string grid, int cell)
        {
            return Ui.Field<DataGridView>(main, grid).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[cell].Value.ToString()).ToArray();
        }

        private static string Label(frmMain main, string name)
        {
            return Ui.Field<System.Windows.Forms.Label>(main, name).Text;
        }

        /// <summary>
        /// Counts the curves of the ZedGraphControl that is the panel's first child; these tests
        /// treat each curve as one pie slice. The cast throws if the panel's first control is
        /// anything else.
        /// </summary>
        private static int Slices(frmMain main, string panel)
        {
            return ((ZedGraphControl)Ui.Field<Panel>(main, panel).Controls[0]).GraphPane.CurveList.Count;
        }

        [Fact]
        public void NewArchiveIsCopiedFromTheEmbeddedOneAndOpened()
        {
            string path = Sample.NewPath();
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                Ui.Shown(main, () =>
                {
                    // The answer is set up before the click because the button shows the file
                    // dialog modally.
                    Ui.AnswerFileDialog(Ui.Field<OpenFileDialog>(main, "dlgfOpen"), path);
                    Ui.Field<Button>(main, "cmdNew").PerformClick();

                    Assert.Equal(path, Label(main, "lblConnectedTo"));
                    // Counts are rendered with the "n" format of the current culture, so the
                    // expected text is built the same way rather than written out.
                    Assert.Equal(0L.ToString("n"), Label(main, "lblRecordsCount"));
                    // A freshly created archive already reports version 3.1, the same version an
                    // upgraded 3.0 archive reports later.
                    Assert.Equal("3.1", Label(main, "lblDBVersion"));
                    foreach (string group in new[] { "grpTopDomains", "grpClientAddress", "grpClientUsers", "grpMIME" })
                    {
                        Assert.True(Ui.Field<GroupBox>(main, group).Visible, group);
                    }
                    Assert.Empty(Column(main, "dgvTopDomains", 0));
                    Assert.Empty(Column(main, "dgvMIME", 0));
                });
            });
            // Checked after Ui.Run returns, so the file outlives the window that created it.
            Assert.True(File.Exists(path));
        }

        [Fact]
        public void OpenArchiveShowsItsInfoAndTheFourGroupsWithTheirCharts()
        {
            string path = Sample.Archive();
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                Ui.Shown(main, () =>
                {
                    Ui.AnswerFileDialog(Ui.Field<OpenFileDialog>(main, "dlgfOpen"), path);
                    Ui.Field<Button>(main, "cmdOpenArchive").PerformClick();

                    Assert.Equal(path, Label(main, "lblConnectedTo"));
                    // The size label is the file length in bytes, formatted with "n".
                    Assert.Equal(new FileInfo(path).Length.ToString("n"), Label(main, "lblArchiveSize"));
                    Assert.Equal(6L.ToString("n"), Label(main, "lblRecordsCount"));
                    // The Since and To labels use the current culture's default DateTime text, so
                    // they only match when formatted the same way.
                    Assert.Equal(new DateTime(2007, 12, 13, 9, 0, 0).ToString(CultureInfo.CurrentCulture), Label(main, "lblSince"));
                    Assert.Equal(new DateTime(2007, 12, 14, 17, 45, 0).ToString(CultureInfo.CurrentCulture), Label(main, "lblTo"));
                    Assert.Equal("3.1", Label(main, "lblDBVersion"));

                    // Rows come in descending order of the count in column 1 (3, 2, 1).
                    Assert.Equal(new[] { "http://www.example.com", "http://news.example.org", "http://files.example.net" }, Column(main, "dgvTopDomains", 0));
                    Assert.Equal(new[] { "3", "2", "1" }, Column(main, "dgvTopDomains", 1));
                    // Column 2 holds a double compared to six decimal places; any other value type
                    // makes the cast throw.
                    Assert.Equal(0.006, (double)Ui.Field<DataGridView>(main, "dgvTopDomains").Rows[0].Cells[2].Value, 6);
                    Assert.Equal(new[] { "192.168.1.100", "192.168.1.101", "192.168.1.102" }, Column(main, "dgvIP", 0));
                    Assert.Equal(new[] { "alice", "bob", "carol" }, Column(main, "dgvIdent", 0));
                    Assert.Equal("text/html", Column(main, "dgvMIME", 0)[0]);
                    Assert.Equal("4", Column(main, "dgvMIME", 1)[0]);
                    Assert.Equal(3, Column(main, "dgvMIME", 0).Length);

                    // Each of the four charts gets one slice per grid row, three here.
                    Assert.Equal(3, Slices(main, "panDomainsChart"));
                    Assert.Equal(3, Slices(main, "panIPChart"));
                    Assert.Equal(3, Slices(main, "panIdentChart"));
                    Assert.Equal(3, Slices(main, "panMIMEChart"));
                });
            });
        }

        [Fact]
        public void TopSpinnersCutEachListAndItsChartToTheirCount()
        {
            string path = Sample.Archive();
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                Ui.Shown(main, () =>
                {
                    // Assigning ActualArchive opens the archive without any file dialog.
                    main.ActualArchive = path;
                    // Each spinner change redraws its own grid and chart before the next line
                    // runs, so the asserts see all four limits applied.
                    Ui.Field<NumericUpDown>(main, "nudDomains").Value = 2;
                    Ui.Field<NumericUpDown>(main, "nudIP").Value = 1;
                    Ui.Field<NumericUpDown>(main, "nudMIME").Value = 2;
                    // A limit of zero leaves both the grid and the chart empty, as the last two
                    // asserts check.
                    Ui.Field<NumericUpDown>(main, "nudIdent").Value = 0;

                    Assert.Equal(new[] { "http://www.example.com", "http://news.example.org" }, Column(main, "dgvTopDomains", 0));
                    Assert.Equal(2, Slices(main, "panDomainsChart"));
                    Assert.Equal(new[] { "192.168.1.100" }, Column(main, "dgvIP", 0));
                    Assert.Equal(1, Slices(main, "panIPChart"));
                    Assert.Equal(2, Column(main, "dgvMIME", 0).Length);
                    Assert.Empty(Column(main, "dgvIdent", 0));
                    Assert.Equal(0, Slices(main, "panIdentChart"));
                });
            });
        }

        [Fact]
        public void ChartGrowsWhileTheMouseRestsOnItAndShrinksBackWhenItLeaves()
        {
            string path = Sample.Archive();
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                Ui.Shown(main, () =>
                {
                    main.ActualArchive = path;
                    Panel panel = Ui.Field<Panel>(main, "panIPChart");
                    Control chart = panel.Controls[0];
                    // Size before hovering, used to check that leaving restores the panel exactly.
                    System.Drawing.Size size = panel.Size;

                    // OnMouseHover and OnMouseLeave are protected, so Ui.Call invokes them by name
                    // instead of moving a real mouse.
                    Ui.Call(chart, "OnMouseHover", EventArgs.Empty);
                    // Hover makes the panel fill its parent; leave sets Dock back to None and puts
                    // back the old size.
                    Assert.Equal(DockStyle.Fill, panel.Dock);
                    Ui.Call(chart, "OnMouseLeave", EventArgs.Empty);
                    Assert.Equal(DockStyle.None, panel.Dock);
                    Assert.Equal(size, panel.Size);

                    // A refresh takes the chart out of its panel while the mouse is on it; its
                    // leave then comes with no panel to restore.
                    Ui.Call(chart, "OnMouseHover", EventArgs.Empty);
                    Ui.Call(chart, "OnMouseLeave", EventArgs.Empty);
                    // Changing the IP limit rebuilds the chart, and the old control is detached
                    // rather than reused, as the next assert shows.
                    Ui.Field<NumericUpDown>(main, "nudIP").Value = 2;
                    Assert.Null(chart.Parent);
                    // The test passes as long as this leave on a detached chart raises nothing.
                    Ui.Call(chart, "OnMouseLeave", EventArgs.Empty);
                });
            });
        }

        [Fact]
        public void Archive30AnsweredYesIsUpgradedAndOpensWithAllItsRows()
        {
            // A version 3.0 archive whose log table is named accesslog, as the later checks on
            // sqlite_master and the column drop below rely on.
            string path = Sample.Archive30();
            List<string> messages = null;
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                Ui.Shown(main, () =>
                {
                    // Yes answers the single upgrade question. No other box appears on success,
                    // which messages.Single() asserts.
                    messages = Ui.AnswerMessages("Yes");
                    main.ActualArchive = path;

                    Assert.Equal(2L.ToString("n"), Label(main, "lblRecordsCount"));
                    Assert.Equal("3.1", Label(main, "lblDBVersion"));
                    Assert.Equal(new[] { "dave", "erin" }, Column(main, "dgvIdent", 0).OrderBy(s => s));
                    Assert.Equal(new[] { "image/gif", "text/html" }, Column(main, "dgvMIME", 0).OrderBy(s => s));
                });
            });
            Assert.StartsWith("The selected archive has an older version", messages.Single());
            // After the upgrade the accesslog table is gone and its rows, including the two
            // 10.1.1.x clients, are in access_log.
            Assert.Equal(0L, Sample.Scalar(path, "SELECT COUNT(*) FROM sqlite_master WHERE name='accesslog'"));
            Assert.Equal(2L, Sample.Scalar(path, "SELECT COUNT(*) FROM access_log WHERE clientaddress LIKE '10.1.1.%'"));
        }

        [Fact]
        public void Archive30AnsweredNoStaysUntouchedAndShowsTheError()
        {
            string path = Sample.Archive30();
            // The whole file is kept as bytes to prove that refusing the upgrade writes nothing.
            byte[] before = File.ReadAllBytes(path);
            List<string> messages = null;
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                Ui.Shown(main, () =>
                {
                    // One answer per box: the No to the upgrade question, then the refusal and the
                    // read error.
                    messages = Ui.AnswerMessages("No", "OK", "OK");
                    main.ActualArchive = path;

                    Assert.False(Ui.Field<GroupBox>(main, "grpConnectionInfo").Visible);
                    Assert.False(Ui.Field<Button>(main, "cmdImport").Visible);
                    Assert.False(Ui.Field<GroupBox>(main, "grpTopDomains").Visible);
                });
            });
            Assert.Equal(3, messages.Count);
            Assert.StartsWith("Impossible to open an older archive", messages[1]);
            Assert.StartsWith("Error reading archive!", messages[2]);
            Assert.Equal(before, File.ReadAllBytes(path));
        }

        [Fact]
        public void Archive30WhoseUpgradeFailsIsLeftAsItWas()
        {
            string path = Sample.Archive30();
            SqlCeConnection connection = new SqlCeConnection("Data Source=" + path);
            connection.Open();
            // Dropping the hierarchy column makes a conversion statement that names it fail
            // partway through the upgrade.
            new SqlCeCommand("ALTER TABLE accesslog DROP COLUMN hierarchy", connection).ExecuteNonQuery();
            connection.Close();
            List<string> messages = null;
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                Ui.Shown(main, () =>
                {
                    // Four answers: the question, the SQL error text, the refusal and one more box
                    // after it.
                    messages = Ui.AnswerMessages("Yes", "OK", "OK", "OK");
                    main.ActualArchive = path;

                    Assert.False(Ui.Field<GroupBox>(main, "grpConnectionInfo").Visible);
                });
            });
            Assert.Contains("no such column: hierarchy", messages[1]);
            Assert.StartsWith("Impossible to open an older archive", messages[2]);
            // The statement that failed was not the first: the ones before it are undone.
            Assert.Equal(0L, Sample.Scalar(path, "SELECT COUNT(*) FROM sqlite_master WHERE name='access_log'"));
            // The version property stays 3.0 along with the old schema.
            Assert.Equal("3.0", Sample.Scalar(path, "SELECT value FROM properties WHERE id='DB_VERSION'"));
        }

        [Fact]
        public void OlderVersionWithoutConversionIsRefusedAfterYes()
        {
            string path = Sample.Archive();
            SqlCeConnection connection = new SqlCeConnection("Data Source=" + path);
            connection.Open();
            // Setting DB_VERSION to 2.9 gives a version older than 3.0, so even a Yes to the
            // question ends in refusal.
            new SqlCeCommand("UPDATE properties SET value='2.9' WHERE id='DB_VERSION'", connection).ExecuteNonQuery();
            connection.Close();
            List<string> messages = null;
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                Ui.Shown(main, () =>
                {
                    messages = Ui.AnswerMessages("Yes", "OK", "OK");
                    main.ActualArchive = path;

                    Assert.False(Ui.Field<GroupBox>(main, "grpConnectionInfo").Visible);
                });
            });
            Assert.StartsWith("Impossible to open an older archive", messages[1]);
            Assert.StartsWith("Error reading archive!", messages[2]);
        }

        [Fact]
        public void FileThatIsNoArchiveShowsTheErrorAndTheProgramGoesOn()
        {
            // A plain text file at a fresh path, which cannot be opened as an archive.
            string bogus = Sample.NewPath();
            File.WriteAllText(bogus, "this is not an archive");
            string path = Sample.Archive();
            List<string> messages = null;
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                // This test shows the form directly and runs its steps inline instead of through
                // Ui.Shown.
                main.Show();
                messages = Ui.AnswerMessages("OK", "OK", "OK", "OK");
                // The failed open hides the connection info; the good open after it must still
                // work on the same window.
                main.ActualArchive = bogus;
                Assert.False(Ui.Field<GroupBox>(main, "grpConnectionInfo").Visible);

                main.ActualArchive = path;
                Assert.Equal(6L.ToString("n"), Label(main, "lblRecordsCount"));

                main.ActualArchive = bogus;
                // Closing after a failed open must not fail.
                main.Close();
            });
            // The two failed opens together account for all four OK answers.
            Assert.Equal(4, messages.Count);
            Assert.StartsWith("Error reading archive!", messages[1]);
        }

        [Fact]
        public void CompactGivesTheSizesBeforeAndAfterAndKeepsTheRows()
        {
            string path = Sample.Archive();
            SqlCeConnection connection = new SqlCeConnection("Data Source=" + path);
            connection.Open();
            // Adds 3000 throwaway rows and deletes them again, leaving free space for compaction
            // to reclaim while the six real rows stay.
            new SqlCeCommand("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i+1 FROM n WHERE i<3000) INSERT INTO access_log (clientaddress, fullurl) SELECT 'gone', 'http://gone.example/' || i FROM n", connection).ExecuteNonQuery();
            new SqlCeCommand("DELETE FROM access_log WHERE clientaddress='gone'", connection).ExecuteNonQuery();
            connection.Close();
            // Measured after the connection closes, so it equals the size the compaction message
            // reports as before.
            long before = new FileInfo(path).Length;
            List<string> messages = null;
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                Ui.Shown(main, () =>
                {
                    main.ActualArchive = path;
                    // Registered after opening, so only the compaction result box is captured.
                    messages = Ui.AnswerMessages("OK");
                    Ui.Field<Button>(main, "cmdCompact").PerformClick();

                    Assert.Equal(6L.ToString("n"), Label(main, "lblRecordsCount"));
                    Assert.Equal(3, Column(main, "dgvIP", 0).Length);
                });
            });
            long after = new FileInfo(path).Length;
            Assert.True(after < before);
            // The sizes in the message are raw byte counts without "n" formatting, unlike the size
            // label.
            Assert.Equal("Archive compacted succesfully!\n\nSize before compaction : " + before + "\nSize after compaction : " + after, messages.Single());
        }
    }
}
