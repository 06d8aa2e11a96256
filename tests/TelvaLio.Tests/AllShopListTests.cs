/*
 * Each test opens the all-shops dialog from the main window by putting text into the main window's
 * shop search box and clicking its list button. It then checks the dialog's grid, its search, the
 * double-click back to the main window, or its right-click menu. The dialog is looked up in
 * Application.OpenForms and must be the only one open, so opening it again with new text is
 * expected to return the same instance. A test that changes rows, as the empty-shop test does,
 * reloads the main window's customer list before opening the dialog.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BelmeniaReference;
using MySqlConnector;
using Xunit;

namespace TelvaLio.Tests
{
    /// <summary>
    /// The all-shops list opened from the main window, its search, the jump to a
    /// customer and the portal entries of its right-click menu.
    /// </summary>
    public class AllShopListTests : TestBase
    {
        private readonly FrmMain main;

        /// <summary>
        /// The main window opens after TestBase has loaded the demo data.
        /// </summary>
        public AllShopListTests()
        {
            main = StartMain();
        }

        /// <summary>
        /// The search text is set before the click, and the dialog takes it as its first search, as
        /// the search test shows. Single() throws if the click opened no dialog or left a second
        /// one open.
        /// </summary>
        private FrmAllShopListDialog OpenAllShops(string prmSearchText)
        {
            Find<TextBox>(main, "TxtSearchShop").Text = prmSearchText;
            Find<Button>(main, "BtnAllShopList").PerformClick();
            return Application.OpenForms.OfType<FrmAllShopListDialog>().Single();
        }

        [Fact]
        public void List_ShopsOfExistingCustomersWithAgencyNamesAndGreyPasswords()
        {
            // Row values are read in list order, and column 0 holds the shop ID.
            DataGridView grid = Find<DataGridView>(OpenAllShops(""), "DgvShopList");

            Assert.Equal(new[] { "101", "102", "201", "301", "501", "502", "503", "695", "717" }, Rows(grid).Select(r => r[0]));
            // ShopColumns gives the column index, so these checks follow that enum's order rather
            // than fixed positions.
            Assert.Equal("東京グルメ販売株式会社", Rows(grid)[2][(int)ShopColumns.DairitenName]);
            Assert.Equal("佐藤", Rows(grid)[0][(int)ShopColumns.DairitenName]);
            // Row 0 is the current row and is expected in cyan, as the search test also shows
            // after the jump back to the top; rows 1 to 3 pin the other three colours for the demo
            // data.
            Assert.Equal(new[] { Color.Cyan, Color.White, Color.LightGray, Color.Gray },
                         grid.Rows.Cast<DataGridViewRow>().Take(4).Select(r => r.DefaultCellStyle.BackColor));
        }

        [Fact]
        public void Search_WalksFromHitToHitThenEndsAtTheTopAndReopeningReloads()
        {
            FrmAllShopListDialog dialog = OpenAllShops("さくら");
            DataGridView grid = Find<DataGridView>(dialog, "DgvShopList");
            // Opening with search text already makes the first hit, row 0, current.
            Assert.Equal(0, grid.CurrentCell.RowIndex);

            // The dialog's own search button moves on to the next hit, row 1.
            Find<Button>(dialog, "BtnSearchShop").PerformClick();
            Assert.Equal(1, grid.CurrentCell.RowIndex);

            var shown = new List<string>();
            // Enter is raised on the dialog's search box. With no later hit, one message reports
            // the end of the search, the current row returns to 0, and that row is cyan again.
            WithDialogs(() => Raise(Find<TextBox>(dialog, "TxtSearchShop"), "OnKeyDown", new KeyEventArgs(Keys.Return)),
                        form => { shown.Add(TextOf(form)); return true; });
            Assert.Equal(new[] { "終端まで検索しました" }, shown);
            Assert.Equal(0, grid.CurrentCell.RowIndex);
            Assert.Equal(Color.Cyan, grid.Rows[0].DefaultCellStyle.BackColor);

            // Opening again with other text gives back the same dialog, so the grid variable still
            // points into it, and the new text's first hit is row 2.
            Assert.Same(dialog, OpenAllShops("minato-h"));
            Assert.Equal(2, grid.CurrentCell.RowIndex);
        }

        [Fact]
        public void NoShops_OpensAndReopensEmpty()
        {
            using (var connection = new MySqlConnection(Db.ConnectionString))
            {
                connection.Open();
                // Every shop row is deleted directly in the database, and the main window's list
                // is reloaded so the dialog sees no shop.
                new MySqlCommand("DELETE FROM m_shop", connection).ExecuteNonQuery();
            }
            main.ReloadCustomerList();

            DataGridView grid = Find<DataGridView>(OpenAllShops(""), "DgvShopList");
            Assert.Equal(0, grid.RowCount);
            // The second opening reuses the dialog and must still list nothing.
            OpenAllShops("");
            Assert.Equal(0, grid.RowCount);
            // A fresh CancelEventArgs starts with Cancel false, so a true value afterwards can
            // only come from the dialog refusing the menu on an empty grid.
            var opening = new CancelEventArgs();
            Raise(grid.ContextMenuStrip, "OnOpening", opening);
            Assert.True(opening.Cancel);
        }

        [Fact]
        public void DoubleClick_ResetsTheMainWindowAndSelectsTheShopsCustomer()
        {
            // The customer list is first sorted descending on its first column. BID0000000 on top
            // afterwards therefore shows that the double-click restored ascending order.
            main.DgvCustomerList.Sort(main.DgvCustomerList.Columns[0], ListSortDirection.Descending);
            FrmAllShopListDialog dialog = OpenAllShops("");
            DataGridView grid = Find<DataGridView>(dialog, "DgvShopList");
            // Row 7 is shop 695, the eighth ID in the list test. The cell is made current, as a
            // user's click would, before the double-click is raised.
            grid.CurrentCell = grid[0, 7];

            Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 7));

            Assert.Equal("BID0000000", Rows(main.DgvCustomerList)[0][0]);
            Assert.Equal("BID0000004", main.DgvCustomerList.CurrentRow.Cells["BelmeniaId"].Value);
            // The main window's shop grid then lists that customer's shops, 695 and 717, and the
            // dialog has been closed and disposed.
            Assert.Equal(new[] { "695", "717" }, Rows(Find<DataGridView>(main, "DgvShopList")).Select(r => r[0]));
            Assert.True(dialog.IsDisposed);
        }

        [Fact]
        public void PortalEntries_ShownWithIdAndPasswordAndOpenTheIdPasswordDialog()
        {
            Settings settings = SettingsUtil.ReadSettings();
            // /bin/true exits at once without doing anything, so a menu entry that starts the
            // browser opens nothing.
            settings.BrowserPath = "/bin/true";
            SettingsUtil.SaveSettings(settings);
            FrmAllShopListDialog dialog = OpenAllShops("");
            DataGridView grid = Find<DataGridView>(dialog, "DgvShopList");
            ContextMenuStrip menu = grid.ContextMenuStrip;

            // Only Available items count. Row 0 is shop 101, which offers three portal entries.
            Raise(menu, "OnOpening", new CancelEventArgs());
            Assert.Equal(new[] { "更新革命管理画面", "ぐるなび管理画面", "食べログ管理画面" },
                         menu.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text));

            var shown = new List<string>();
            // Items[1] indexes all items, hidden ones included. The callback records the form's
            // type and the ID and password it shows, which are expected to be shop 101's login for
            // that portal.
            WithDialogs(() => menu.Items[1].PerformClick(), form =>
            {
                shown.Add(form.GetType().Name + ":" + Find<TextBox>(form, "TxtId").Text + "/" + Find<TextBox>(form, "TxtPass").Text);
                return true;
            });
            Assert.Equal(new[] { "FrmConfirmIdPassDialog:sakura-g/gpass101" }, shown);

            // Row 3 is shop 301, whose menu shows a different pair of entries, so the entries
            // follow the current row's shop.
            grid.CurrentCell = grid[0, 3];
            Raise(menu, "OnOpening", new CancelEventArgs());
            Assert.Equal(new[] { "飲食店応援ツール管理画面", "ヒトサラ管理画面" },
                         menu.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text));
        }
    }
}
