/*
 * Checks the detail dialogs opened from the context menus of the main window's grids. Each test
 * opens the sample archive, selects one grid row, clicks a menu item and reads the dialog that
 * appears. OpenFromMenu does this on its own UI thread for each call. It returns the dialog's
 * title followed by its rows, using FormattedValue so numbers arrive exactly as displayed. Another
 * test calls the menus' Opening handlers to check when items are enabled, and the last one reads
 * the About box.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace dotTraf.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Opens the sample archive in the main window, selects the row of the grid that holds the
        /// value, clicks the context menu item and returns the title of the dialog it opens with
        /// the rows of the dialog's grid, each as "cell|cell|...".
        /// </summary>
        private static string[] OpenFromMenu<T>(string grid, string value, string item, Func<T, string[]> read = null) where T : Form
        {
            // Stays null if the dialog never appears, so callers indexing it would throw.
            string[] seen = null;
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                Ui.Shown(main, () =>
                {
                    main.ActualArchive = Sample.Archive();
                    DataGridView rows = Ui.Field<DataGridView>(main, grid);
                    rows.ClearSelection();
                    // First throws when no row has the value in column 0, which fails the test
                    // early.
                    rows.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == value).Selected = true;
                    // Registered before the click because the menu item opens the dialog modally.
                    // Closing it inside the handler lets PerformClick return.
                    Ui.WhenShown<T>(dlg =>
                    {
                        // Without a reader, the first grid found anywhere in the dialog is used.
                        seen = new[] { dlg.Text }.Concat(read != null ? read(dlg) : Rows(Ui.All(dlg).OfType<DataGridView>().First())).ToArray();
                        dlg.Close();
                    });
                    Ui.Field<ToolStripMenuItem>(main, item).PerformClick();
                });
            });
            return seen;
        }

        private static string[] Rows(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue))).ToArray();
        }

        [Fact]
        public void VisitedDomainsOfAClientAndOfAUser()
        {
            string[] client = OpenFromMenu<frmDomainsDetails>("dgvIP", "192.168.1.100", "ctxiIPVisitedDomains");
            string[] user = OpenFromMenu<frmDomainsDetails>("dgvIdent", "carol", "ctxiIdentDomains");

            Assert.Contains("192.168.1.100", client[0]);
            // The third column is shown with N4, so expected values are built with the current
            // culture's N4.
            Assert.Equal(new[] { "http://www.example.com|2|" + 0.004.ToString("N4"), "http://news.example.org|1|" + 0.001.ToString("N4") }, client.Skip(1));
            Assert.Contains("carol", user[0]);
            Assert.Equal(new[] { "http://files.example.net|1|" + 0.5.ToString("N4") }, user.Skip(1));
        }

        [Fact]
        public void DayByDayOfAClientAndOfAUser()
        {
            string[] client = OpenFromMenu<frmDayByDay>("dgvIP", "192.168.1.101", "ctxiDayByDayIP");
            string[] user = OpenFromMenu<frmDayByDay>("dgvIdent", "alice", "ctxiDayByDayIdent");

            Assert.Contains("192.168.1.101", client[0]);
            // Days are shown as yyyy.MM.dd, one row per day with its request count.
            Assert.Equal(new[] { "2007.12.13|1|" + 0.003.ToString("N4"), "2007.12.14|1|" + 0.002.ToString("N4") }, client.Skip(1));
            Assert.Contains("alice", user[0]);
            Assert.Equal(new[] { "2007.12.13|2|" + 0.004.ToString("N4"), "2007.12.14|1|" + 0.001.ToString("N4") }, user.Skip(1));
        }

        /// <summary>
        /// Reads the involved list, then selects its last row and reads the client address and
        /// user of each request shown beside it.
        /// </summary>
        private static string[] Involved(frmInvolved dlg)
        {
            DataGridView list = Ui.Field<DataGridView>(dlg, "dgvInvolved");
            string[] involved = list.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value).ToArray();
            list.ClearSelection();
            // Selecting the last row makes the dialog fill dgvRequests with that row's requests,
            // which are read right after.
            list.Rows[list.Rows.Count - 1].Selected = true;
            DataGridView requests = Ui.Field<DataGridView>(dlg, "dgvRequests");
            // Request cells are read by column name, so the column order of dgvRequests does not
            // matter.
            return involved.Concat(requests.Rows.Cast<DataGridViewRow>().Select(r => "request " + r.Cells["clientaddress"].Value + " " + r.Cells["ident"].Value)).ToArray();
        }

        [Fact]
        public void InvolvedClientsAndIdentitiesOfADomainWithTheSelectedOnesRequests()
        {
            string[] clients = OpenFromMenu<frmInvolved>("dgvTopDomains", "http://www.example.com", "ctxiInvolvedClients", Involved);
            string[] identities = OpenFromMenu<frmInvolved>("dgvTopDomains", "http://www.example.com", "ctxiInvolvedIdentities", Involved);

            Assert.Contains("http://www.example.com", clients[0]);
            // Counts decrease down the list, so the last row is the entry with one request, and a
            // single request row follows.
            Assert.Equal(new[] { "192.168.1.100|2", "192.168.1.101|1", "request 192.168.1.101 bob" }, clients.Skip(1));
            Assert.Equal(new[] { "alice|2", "bob|1", "request 192.168.1.101 bob" }, identities.Skip(1));
        }

        [Fact]
        public void DetailedRequestsOfADomainInTimeOrder()
        {
            string[] seen = OpenFromMenu<frmDomainsDetailed>("dgvTopDomains", "http://news.example.org", "ctxiDetailedRequestsByDomain",
                dlg => Ui.Field<DataGridView>(dlg, "dgvRequests").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["clientaddress"].Value + " " + r.Cells["reqsize"].Value).ToArray());

            Assert.Contains("http://news.example.org", seen[0]);
            // Rows are compared in the order dgvRequests shows them.
            Assert.Equal(new[] { "192.168.1.101 3000", "192.168.1.100 1000" }, seen.Skip(1));
        }

        [Fact]
        public void MenuItemsAreDisabledWithoutASelectedRow()
        {
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                Ui.Shown(main, () =>
                {
                    main.ActualArchive = Sample.Archive();
                    foreach (string[] menu in new[] {
                        new[] { "dgvIP", "ctxIP_Opening", "ctxiIPVisitedDomains", "ctxiDayByDayIP" },
                        new[] { "dgvIdent", "ctxIdent_Opening", "ctxiIdentDomains", "ctxiDayByDayIdent" },
                        new[] { "dgvTopDomains", "ctxDomains_Opening", "ctxiInvolvedClients", "ctxiInvolvedIdentities", "ctxiDetailedRequestsByDomain" } })
                    {
                        DataGridView grid = Ui.Field<DataGridView>(main, menu[0]);
                        grid.ClearSelection();
                        // Invokes the private Opening handler as the menu would, with the grid as
                        // sender.
                        Ui.Call(main, menu[1], grid, new CancelEventArgs());
                        // Every item of the menu is disabled while no row is selected; the item
                        // name serves as the failure message.
                        Assert.All(menu.Skip(2), item => Assert.False(Ui.Field<ToolStripMenuItem>(main, item).Enabled, item));
                        grid.Rows[0].Selected = true;
                        Ui.Call(main, menu[1], grid, new CancelEventArgs());
                        Assert.All(menu.Skip(2), item => Assert.True(Ui.Field<ToolStripMenuItem>(main, item).Enabled, item));
                    }
                });
            });
        }

        [Fact]
        public void AboutShowsNameAndVersionAndClosesOnOK()
        {
            string name = null, version = null;
            Ui.Run(() =>
            {
                frmMain main = new frmMain();
                Ui.Shown(main, () =>
                {
                    Ui.WhenShown<frmAbout>(dlg =>
                    {
                        name = Ui.Field<Label>(dlg, "lblName").Text;
                        version = Ui.Field<Label>(dlg, "lblVersion").Text;
                        // Ui.Press clicks the dialog's OK button, which must close it so that
                        // PerformClick below returns.
                        Ui.Press(dlg, "OK");
                    });
                    Ui.Field<Button>(main, "cmdCredits").PerformClick();
                    // The About box shows the same version text as the main window's version link.
                    Assert.Equal(Ui.Field<LinkLabel>(main, "lnkVersion").Text, version);
                });
            });
            Assert.Equal(".Traf", name);
        }
    }
}
