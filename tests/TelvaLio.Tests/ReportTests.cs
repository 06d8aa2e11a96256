/*
 * Tests the continuation report, the error report built from pasted text and the follow-up mail
 * dialog, using the fixture customers and shops. Clicking a cell in a report grid's mail column
 * opens a mail dialog. Raise calls the grid's protected handler for that click, and the tests then
 * read the dialog's address, subject and body. The sender chosen in a mail is saved to
 * Define.TantouSavePath and preselected the next time a report opens. When the saved name is not
 * in the list, the first listed sender is used instead.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelmeniaReference;
using Xunit;

namespace TelvaLio.Tests
{
    /// <summary>
    /// The continuation report, the error report and the mails they open.
    /// </summary>
    public class ReportTests : TestBase
    {
        /// <summary>
        /// Pasted error-report text for two customers. Each block has the customer name with its ID
        /// in brackets, a dashed line, shops marked with ●, items in 【】 each followed by its
        /// message, and a closing dashed line. The first shop has two items, which gives the three
        /// grid rows the error test expects.
        /// </summary>
        private const string Report = "エラー報告\n"
            + "株式会社さくら食堂　様(BID0000001)\n-------------------------\n"
            + "●さくら食堂 本店　様\n【ぐるなびTOPICS】\nログインに失敗しました。\n\n【食べログ空席情報】\n不明なエラーです。\n\n\n"
            + "-------------------------\n"
            + "合同会社ひかり亭　様(BID0000003)\n-------------------------\n"
            + "●ひかり亭　様\n【ヒトサラお知らせボード】\n本日の更新回数の上限に達しました。\n\n\n"
            + "-------------------------\n";

        /// <summary>
        /// Two senders. The first is the fallback when the saved sender is not listed, and its
        /// sixth argument appears as the department in the mail signature.
        /// </summary>
        private readonly List<Tantousya> tantouList = new List<Tantousya>()
        {
            new Tantousya("高橋 健一", "高橋", "健一", "Kenichi", "Takahashi", "サポート1課"),
            new Tantousya("田中 美咲", "田中", "美咲", "Misaki", "Tanaka", "サポート2課"),
        };

        private static string SavedTantouPath
        {
            // Backslashes in the configured path become forward slashes for the test file system.
            get { return Define.TantouSavePath.Replace('\\', '/'); }
        }

        /// <summary>
        /// The address, subject and body of a mail dialog.
        /// </summary>
        private static string[] MailOf(Form prmForm)
        {
            // Reads the three text boxes by control name in the order address, subject, body, so
            // callers index them 0, 1 and 2.
            return new[] { "TxtMailTo", "TxtSubject", "TxtBody" }.Select(n => Find<TextBox>(prmForm, n).Text).ToArray();
        }

        [Fact]
        public void KeizokuReport_SelectedRowsLastSenderAndFollowMailForValidAddressesOnly()
        {
            // The second sender is saved first, so the report must preselect it.
            File.WriteAllText(SavedTantouPath, "田中 美咲");
            FrmMain main = StartMain();
            main.DgvCustomerList.ClearSelection();
            // Two customers are selected, and the report grid lists exactly these rows.
            main.DgvCustomerList.Rows[1].Selected = true;
            main.DgvCustomerList.Rows[2].Selected = true;
            var rows = new List<string[]>();
            var mails = new List<string[]>();

            WithDialogs(() => Find<Button>(main, "BtnKeizokuReport").PerformClick(), form =>
            {
                if (form is KeizokuReport)
                {
                    DataGridView grid = Find<DataGridView>(form, "dgvDataList");
                    rows.AddRange(Rows(grid));
                    Assert.Equal("田中 美咲", Find<ComboBox>(form, "cmbTantou").SelectedValue);
                    // Column 5 is the mail link. Row 1 is clicked, then row 0, but only one mail
                    // opens, and it goes to the first customer, so the second customer's address
                    // does not count as valid.
                    Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(5, 1));
                    Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(5, 0));
                }
                else
                {
                    mails.Add(MailOf(form));
                }
                return true;
            });

            Assert.Equal(new[] { "BID0000001", "株式会社さくら食堂", "佐藤", "2024/05/10", "2024/04/30" }, rows[0].Take(5));
            Assert.Equal(new[] { "BID0000002", "有限会社みなと屋", "業務", "2024/06/15", "2024/06/30" }, rows[1].Take(5));
            Assert.Single(mails);
            Assert.Equal("info@sakura-shokudo.example", mails[0][0]);
            Assert.Equal("【更新革命】ご利用状況のご確認（株式会社さくら食堂 様）", mails[0][1]);
        }

        [Fact]
        public void KeizokuReport_SavedSenderNoLongerListedFallsBackToTheFirst()
        {
            // A saved sender that is not in the list.
            File.WriteAllText(SavedTantouPath, "退職 太郎");
            FrmMain main = StartMain();
            main.DgvCustomerList.ClearSelection();
            main.DgvCustomerList.Rows[1].Selected = true;
            var mails = new List<string>();

            WithDialogs(() => Find<Button>(main, "BtnKeizokuReport").PerformClick(), form =>
            {
                if (form is KeizokuReport)
                {
                    Raise(Find<DataGridView>(form, "dgvDataList"), "OnCellContentClick", new DataGridViewCellEventArgs(5, 0));
                }
                else
                {
                    mails.Add(MailOf(form)[2]);
                }
                return true;
            });

            // The signature uses the first listed sender: department, a CRLF, then the full name.
            Assert.Contains("サポート1課\r\n高橋 健一", mails.Single());
        }

        [Fact]
        public void KeizokuReport_UnknownCustomerSaysSo()
        {
            FrmMain main = StartMain();
            // The report is built directly with no customers or shops but with a real grid row, so
            // clicking the mail link cannot find that row's customer.
            var report = new KeizokuReport(new Dictionary<string, CustomerMasterEntity>(), new List<ShopMasterEntity>(),
                                           new List<DataGridViewRow>() { main.DgvCustomerList.Rows[1] }, tantouList);
            report.Show();
            var shown = new List<string>();

            WithDialogs(() => Raise(Find<DataGridView>(report, "dgvDataList"), "OnCellContentClick", new DataGridViewCellEventArgs(5, 0)),
                        form => { shown.Add(TextOf(form)); return true; });

            // The only dialog is the not-found message, and no mail opens.
            Assert.Equal(new[] { "顧客名が見つかりません" }, shown);
        }

        [Fact]
        public void ErrorReport_RowPerItemAndErrorMailWithTheCustomersRows()
        {
            FrmMain main = StartMain();
            var mails = new List<string[]>();
            var rows = new List<string[]>();
            var colors = new List<Color>();

            WithDialogs(() => Find<Button>(main, "BtnErrorReport").PerformClick(), form =>
            {
                if (form is ErrorReportPaste)
                {
                    // Setting the text and pressing execute parses the pasted report into the
                    // grid.
                    Find<RichTextBox>(form, "rtbText").Text = Report;
                    Find<Button>(form, "btnExecute").PerformClick();
                    DataGridView grid = Find<DataGridView>(form, "dgvDataList");
                    rows.AddRange(Rows(grid));
                    // Only the second row, which continues the first customer, is expected to be
                    // light grey.
                    colors.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(r => r.DefaultCellStyle.BackColor));
                    // Column 6 on row 0 opens the error mail for the first customer.
                    Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(6, 0));
                }
                else
                {
                    mails.Add(MailOf(form));
                }
                return true;
            });

            Assert.Equal(3, rows.Count);
            // Each item header becomes a portal cell and an item cell. The last cell is a mail
            // title picked from the message; for example, the login failure becomes a request to
            // change the ID and password.
            Assert.Equal(new[] { "BID0000001", "株式会社さくら食堂", "さくら食堂 本店", "ぐるなび", "トピックス", "ログインID・パスワード変更のお願い" }, rows[0].Take(6));
            // A continuation row of the same customer leaves the ID and name blank, and an
            // unrecognised message leaves the title blank.
            Assert.Equal(new[] { "", "", "さくら食堂 本店", "食べログ", "空席情報", "" }, rows[1].Take(6));
            Assert.Equal(new[] { "BID0000003", "合同会社ひかり亭", "ひかり亭", "ヒトサラ", "お知らせボード", "更新回数上限のお知らせ" }, rows[2].Take(6));
            Assert.Equal(new[] { Color.White, Color.LightGray, Color.White }, colors);
            Assert.Single(mails);
            Assert.Equal("【更新革命】媒体更新エラーのご連絡（株式会社さくら食堂 様）", mails[0][1]);
            // The body lists every row of that customer, including the blank-ID continuation row.
            // Each line holds shop, portal, item and title separated by full-width spaces and ends
            // in CRLF.
            Assert.Contains("・さくら食堂 本店　ぐるなび　トピックス　ログインID・パスワード変更のお願い\r\n・さくら食堂 本店　食べログ　空席情報　\r\n", mails[0][2]);
            // No tag in angle brackets is left unreplaced.
            Assert.DoesNotContain("<", mails[0][2]);
        }

        [Fact]
        public void ErrorReport_ItemWithoutPortalAdminEntryOnALaterRowAndSenderNoLongerListed()
        {
            File.WriteAllText(SavedTantouPath, "退職 太郎");
            Settings settings = SettingsUtil.ReadSettings();
            // An existing program that exits at once is saved as the browser, so anything the code
            // starts with it ends immediately.
            settings.BrowserPath = "/bin/true";
            SettingsUtil.SaveSettings(settings);
            FrmMain main = StartMain();
            var rows = new List<string[]>();
            var shown = new List<string>();

            WithDialogs(() => Find<Button>(main, "BtnErrorReport").PerformClick(), form =>
            {
                if (form is ErrorReportPaste)
                {
                    // The second item's header has no portal part, so its row gets an empty portal
                    // cell.
                    Find<RichTextBox>(form, "rtbText").Text = "エラー報告\n株式会社さくら食堂　様(BID0000001)\n-------------------------\n"
                        + "●さくら食堂 本店　様\n【ぐるなびTOPICS】\nログインに失敗しました。\n\n【メルマガ】\n不明なエラーです。\n\n\n-------------------------\n";
                    Find<Button>(form, "btnExecute").PerformClick();
                    DataGridView grid = Find<DataGridView>(form, "dgvDataList");
                    rows.AddRange(Rows(grid));
                    // A right mouse-down on row 1, followed by the menu's Opening event, prepares
                    // the context menu for that later row before its first item is clicked.
                    Raise(grid, "OnCellMouseDown", new DataGridViewCellMouseEventArgs(2, 1, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
                    Raise(grid.ContextMenuStrip, "OnOpening", new CancelEventArgs());
                    grid.ContextMenuStrip.Items[0].PerformClick();
                    Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(6, 0));
                }
                else
                {
                    // Mail dialogs give their body. Any other dialog gives its ID and password
                    // fields joined by a slash.
                    shown.Add(form is FrmMailDialog ? MailOf(form)[2] : Find<TextBox>(form, "TxtId").Text + "/" + Find<TextBox>(form, "TxtPass").Text);
                }
                return true;
            });

            Assert.Equal(new[] { "", "", "さくら食堂 本店", "", "メルマガ", "" }, rows[1].Take(6));
            // The context menu on row 1 shows the first customer's login ID and password, even
            // though that row's ID cell is blank.
            Assert.Equal("BID0000001/sakura01", shown[0]);
            Assert.Contains("サポート1課\r\n高橋 健一", shown[1]);
        }

        [Fact]
        public void FollowMail_EveryTagReplacedAndTheSenderPreselectedNextTime()
        {
            // The dialog is opened directly for the first customer and all shops, with the second
            // sender preselected.
            var mail = new FrmMailDialog(PhpAccess.SelectCustomerMaster("BID0000001"), PhpAccess.FindShopMaster(), "田中 美咲", tantouList);
            mail.Show();
            string[] text = MailOf(mail);
            // Pressing send saves the chosen sender to the file checked below.
            WithDialogs(() => Find<Button>(mail, "BtnSend").PerformClick(), form => true);

            // Subject and body were read before sending, and neither may keep a tag in angle
            // brackets.
            Assert.DoesNotContain("<", text[1] + text[2]);
            // The body must contain the customer and contact names, the sender's family name in
            // the greeting, the period, the login ID and password, the shop count, address, phone,
            // agent, sales contact, three Define constants and the signature.
            foreach (string value in new[] { "株式会社さくら食堂", "山田 太郎", "田中でございます", "2024/04/01～2024/04/30", "ID：BID0000001",
                                             "パスワード：sakura01", "店舗数：2", "東京都新宿区西新宿1-1-1", "03-1234-5678",
                                             "代理店：東京グルメ販売株式会社", "営業担当：佐藤", Define.CpUrl, Define.OfficialUrl,
                                             Define.SupportMail, "更新革命 サポート2課\r\n田中 美咲" })
            {
                Assert.Contains(value, text[2]);
            }
            Assert.Equal("田中 美咲", File.ReadAllText(SavedTantouPath));

            // A new error report with no customers still reads the saved sender and preselects it.
            var next = new ErrorReportPaste(new Dictionary<string, CustomerMasterEntity>(), new List<ShopMasterEntity>(), tantouList);
            next.Show();
            Assert.Equal("田中 美咲", Find<ComboBox>(next, "cmbTantou").SelectedValue);
        }
    }
}
