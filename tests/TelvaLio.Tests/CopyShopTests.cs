/*
 * The copy form is built for source shop 101, and the target shop ID typed into it decides whether
 * its copy button is enabled. The button copies the source's rows onto the target and reports the
 * outcome in a message. Each click is made inside WithDialogs, and the test waits until exactly
 * one message has been recorded before checking anything. The results are read back both through
 * PhpAccess and through raw queries that compare each table's rows without the shop ID and date
 * columns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BelmeniaReference;
using MySqlConnector;
using Xunit;

namespace TelvaLio.Tests
{
    /// <summary>
    /// Copying shop 101 onto shop 102.
    /// </summary>
    public class CopyShopTests : TestBase
    {
        /// <summary>
        /// m_shop is left out here because the target's master row is checked on its own at the
        /// end: it keeps its own name but takes the source's login ID.
        /// </summary>
        private static readonly string[] CopiedTables = { "t_shop_theme", "t_page_view", "t_timerank_state", "t_update_count",
            "hitosara_oshiraseboard", "m_hotpepper_message", "t_kuuseki", "t_saishin", "t_tokusyu", "t_topics",
            "t_timerank_timer", "t_timer_template", "t_timer" };

        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets a fresh form.
        /// </summary>
        private readonly CopyShop copy = new CopyShop(101);

        /// <summary>
        /// The shop's rows of a table, each as its values but the shop ID and the dates.
        /// </summary>
        private static List<string> TableRows(string prmTable, long prmShopId)
        {
            var rows = new List<string>();
            using (var connection = new MySqlConnection(Db.ConnectionString))
            {
                connection.Open();
                var command = new MySqlCommand("SELECT * FROM " + prmTable + " WHERE ShopID = @ShopID", connection);
                command.Parameters.AddWithValue("@ShopID", prmShopId);
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Leaving out ShopID and every column whose name ends in Date lets rows of
                        // two shops written at different times compare equal. For example, a
                        // source row with values 101, A, B and one date column becomes "A|B".
                        rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount)
                            .Where(i => reader.GetName(i) != "ShopID" && !reader.GetName(i).EndsWith("Date"))
                            .Select(i => reader.GetValue(i))));
                    }
                }
            }
            return rows;
        }

        [Fact]
        public void Copy_ReplacesTheTargetsRowsWithTheSourcesInEveryTable()
        {
            copy.Show();
            Find<TextBox>(copy, "txtShopId").Text = "102";
            Assert.Equal("さくら食堂 駅前店", Find<Label>(copy, "lblDstShopName").Text);
            // Before the copy, target 102 holds a topic of its own, so the later topics check
            // shows that it was replaced rather than kept beside the copied one.
            Assert.Equal(new[] { "駅前店の古いトピックス" }, PhpAccess.SelectTopics(102).Select(x => x.TopicsContent));

            var shown = new List<string>();
            WithDialogs(() =>
            {
                Find<Button>(copy, "BtnRegist").PerformClick();
                WaitFor(() => shown.Count == 1);
            }, form => { shown.Add(TextOf(form)); return true; });

            Assert.Equal(new[] { "コピーが完了しました" }, shown);
            foreach (string table in CopiedTables)
            {
                List<string> target = TableRows(table, 102);
                // Every source row must appear among the target's. Extra target rows would still
                // pass here, so replacement is shown by the topics and Kuuseki checks that follow.
                Assert.All(TableRows(table, 101), row => Assert.Contains(row, target));
            }
            Assert.Equal(new[] { "春限定メニューはじめました" }, PhpAccess.SelectTopics(102).Select(x => x.TopicsContent));
            Assert.Equal(new[] { "K1" }, PhpAccess.SelectKuuseki(102).Select(x => x.KuusekiId));
            ShopMasterEntity target102 = PhpAccess.SelectShopMaster(102);
            Assert.Equal("さくら食堂 駅前店", target102.ShopName);
            // sakura-g is the login ID that the all-shops list test shows for shop 101, so the
            // target's master row takes the source's login while keeping its own name.
            Assert.Equal("sakura-g", target102.LoginID);
        }

        [Fact]
        public void TargetId_NonDigitsOrNoSuchShopLeaveTheCopyDisabled()
        {
            copy.Show();
            TextBox shopId = Find<TextBox>(copy, "txtShopId");
            Button regist = Find<Button>(copy, "BtnRegist");
            // The ID is typed one character at a time, passing through the partial IDs 1 and 10
            // before reaching 102.
            foreach (char digit in "102")
            {
                shopId.Text += digit;
            }
            Assert.Equal("102", shopId.Text);
            Assert.True(regist.Enabled);

            var shown = new List<string>();
            // A non-digit shows the numeric-input message, disables the copy and clears the target
            // ID label.
            WithDialogs(() => shopId.Text = "10a", form => { shown.Add(TextOf(form)); return true; });
            Assert.Equal(new[] { "店舗IDは数字で入力してください" }, shown);
            Assert.False(regist.Enabled);
            Assert.Equal("", Find<Label>(copy, "lblDstShopId").Text);

            // An all-digit ID with no shop row also leaves the copy disabled.
            shopId.Text = "999";
            Assert.False(regist.Enabled);

            // The source shop itself is no target: its data would be deleted before it is read.
            shopId.Text = "101";
            Assert.False(regist.Enabled);
        }

        [Fact]
        public void Copy_FailureIsShownAndTheLoadingImageHidden()
        {
            copy.Show();
            Find<TextBox>(copy, "txtShopId").Text = "102";
            using (var connection = new MySqlConnection(Db.ConnectionString))
            {
                connection.Open();
                // The target is chosen first, so the button is enabled. Dropping m_content then
                // makes the copy fail, and the one message must name that table while the loading
                // image must be hidden again.
                new MySqlCommand("DROP TABLE m_content", connection).ExecuteNonQuery();
            }

            var shown = new List<string>();
            WithDialogs(() =>
            {
                Find<Button>(copy, "BtnRegist").PerformClick();
                WaitFor(() => shown.Count == 1);
            }, form => { shown.Add(TextOf(form)); return true; });

            Assert.Contains("m_content", shown.Single());
            Assert.False(copy.PicLoading.Visible);
        }
    }
}
