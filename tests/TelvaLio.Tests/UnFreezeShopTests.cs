/*
 * Tests FrmUnFreezeShop, which lists the shops held under BID0000000 and moves the ticked ones to
 * a customer in an order set on a confirm grid. The first test goes through the main window's
 * button: it ticks, confirms, reorders and commits, then checks the database, the shop count and
 * the main shop grid. The second opens the form directly to check search and an empty commit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BelmeniaReference;
using Xunit;

namespace TelvaLio.Tests
{
    /// <summary>
    /// The partial unfreeze of holding shops for the main window's current customer.
    /// </summary>
    public class UnFreezeShopTests : TestBase
    {
        [Fact]
        public void Commit_MovesTheTickedShopsInTheConfirmedOrder()
        {
            FrmMain main = StartMain();
            // Row 1 is the customer that receives the shops.
            main.DgvCustomerList.CurrentCell = main.DgvCustomerList[0, 1];
            var shown = new List<string>();
            var confirmed = new List<string>();

            WithDialogs(() => Find<Button>(main, "BtnUnFreezeShop").PerformClick(), form =>
            {
                if (form is FrmUnFreezeShop)
                {
                    DataGridView holding = Find<DataGridView>(form, "DgvShopList");
                    // Column 0 is the tick box. Rows 0 and 2 are ticked, which leaves the middle
                    // holding shop behind.
                    Raise(holding, "OnCellContentClick", new DataGridViewCellEventArgs(0, 0));
                    Raise(holding, "OnCellContentClick", new DataGridViewCellEventArgs(0, 2));
                    Find<Button>(form, "btnConfirm").PerformClick();
                    DataGridView confirm = Find<DataGridView>(form, "DgvConfirm");
                    // The confirm grid mixes the customer's shops 101 and 102 with the ticked 501
                    // and 503, in the order 101, 501, 102, 503.
                    confirmed.AddRange(Rows(confirm).Select(r => r[0]));
                    confirm.CurrentCell = confirm[0, 1];
                    // Moving row 1 up swaps it with row 0, giving 501, 101, 102, 503.
                    Find<Button>(form, "btnUp").PerformClick();
                    Find<Button>(form, "btnCommit").PerformClick();
                    // For this form the callback returns false, unlike for the message boxes.
                    return false;
                }
                shown.Add(TextOf(form));
                // Answering Yes to the confirmation lets the commit go on, and the next message
                // reports completion.
                form.DialogResult = DialogResult.Yes;
                return true;
            });

            Assert.Equal(new[] { "101", "501", "102", "503" }, confirmed);
            Assert.Equal(new[] { "この並び順で、一部凍結解除します。よろしいですか?", "一部凍結解除処理を完了しました" }, shown);
            using (var db = new DBAccess())
            {
                // The confirmed order becomes SortNum 1 to 4, and the unticked shop 502 stays with
                // BID0000000.
                Assert.Equal(new long[] { 501, 101, 102, 503 }, db.SelectShopMaster("BID0000001").Select(x => x.ShopID));
                Assert.Equal(new[] { 1, 2, 3, 4 }, db.SelectShopMaster("BID0000001").Select(x => x.SortNum));
                Assert.Equal(new long[] { 502 }, db.SelectShopMaster("BID0000000").Select(x => x.ShopID));
            }
            // Two existing shops plus two moved shops give a count of 4.
            Assert.Equal(4, PhpAccess.SelectCustomerMaster("BID0000001").ShopNum);
            // The main window's shop grid shows the new order.
            Assert.Equal(new[] { "501", "101", "102", "503" }, Rows(Find<DataGridView>(main, "DgvShopList")).Select(r => r[0]));
        }

        [Fact]
        public void SearchAndCommit_ExactIdOrPartOfNameAndNothingTicked()
        {
            var form = new FrmUnFreezeShop(PhpAccess.SelectCustomerMaster("BID0000001"));
            form.Show();
            DataGridView holding = Find<DataGridView>(form, "DgvShopList");
            TextBox search = Find<TextBox>(form, "txtSearch");

            // An exact shop ID finds its row: 503 is at index 2.
            search.Text = "503";
            Find<Button>(form, "btnSearch").PerformClick();
            Assert.Equal(2, holding.CurrentCell.RowIndex);
            // Part of a shop name also matches and moves the current cell to row 1.
            search.Text = "若葉";
            Find<Button>(form, "btnSearch").PerformClick();
            Assert.Equal(1, holding.CurrentCell.RowIndex);

            var shown = new List<string>();
            // Even after this click on row 0's tick box, committing without confirming reports
            // that no shop is selected, and BID0000000 keeps its three shops.
            Raise(holding, "OnCellContentClick", new DataGridViewCellEventArgs(0, 0));
            WithDialogs(() => Find<Button>(form, "btnCommit").PerformClick(), dialog => { shown.Add(TextOf(dialog)); return true; });
            Assert.Equal(new[] { "対象店舗が選択されていません" }, shown);
            Assert.Equal(3, PhpAccess.SelectCustomerMaster("BID0000000").ShopNum);
        }
    }
}
