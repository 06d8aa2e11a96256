/*
 * Turns a pasted plain-text error report into a grid with one row per shop and portal error, then
 * lets the user open a mail dialog for a customer or a portal login page with that shop's stored
 * credentials. AnalizeText parses the text with three nested regular expressions: customer blocks,
 * shop sections inside them, and bracketed portal sections inside those. The customer dictionary,
 * shop list and sender list passed to the constructor are read by the grid and menu handlers,
 * which address cells by fixed column index, so the parser and the column layout must stay in
 * step. The context menu handlers act on SelectedRows[0], which the right-click handler sets
 * before the menu opens.
 */
using BelmeniaReference;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelvaLio
{
    public class ErrorReportPaste : Form
    {
        private RichTextBox rtbText;
        private Button btnExecute;
        private Button btnClose;
        private Label LblTantou;
        private ComboBox cmbTantou;
        /// <summary>
        /// Column indexes used throughout: 0 ID, 1 customer name, 2 shop, 3 portal, 4 content, 5
        /// error title, 6 mail button, 7 check box. Every handler reads cells by these numbers, so
        /// reordering the designer's column list changes what each handler reads.
        /// </summary>
        private DataGridView dgvDataList;
        private DataGridViewTextBoxColumn txtBelmeniaId;
        private DataGridViewTextBoxColumn txtCustomerName;
        private DataGridViewTextBoxColumn txtShop;
        private DataGridViewTextBoxColumn txtBaitai;
        private DataGridViewTextBoxColumn txtContents;
        private DataGridViewTextBoxColumn txtErrorTitle;
        private DataGridViewButtonColumn btnCreateMail;
        private DataGridViewCheckBoxColumn chkCheck;
        private ContextMenuStrip CmsRightClick;
        private ToolStripMenuItem SmiJumpToBelmenia;
        private ToolStripMenuItem SmiJumpToGurunavi;
        private ToolStripMenuItem SmiJumpToTabelog;
        private ToolStripMenuItem SmiJumpToHotPepper;
        private ToolStripMenuItem SmiJumpToHitosara;
        /// <summary>
        /// Searched by BelmeniaID to find a customer's shops and by ShopName to find portal
        /// credentials; when several shops share a name, the name loops keep the last one.
        /// </summary>
        List<ShopMasterEntity> shopList = new List<ShopMasterEntity>();
        /// <summary>
        /// Replaced as a whole by the three-argument constructor and read by the paint, click and
        /// jump handlers.
        /// </summary>
        public Dictionary<string, CustomerMasterEntity> CustomerDic = new Dictionary<string, CustomerMasterEntity>();
        /// <summary>
        /// Fills the sender combo box and is passed on to the mail dialog.
        /// </summary>
        List<Tantousya> tantouList = new List<Tantousya>();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Leaves the customer, shop and sender collections empty.
        /// </summary>
        public ErrorReportPaste()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Keeps the caller's collections themselves rather than copies, so later changes the
        /// caller makes to them are seen here.
        /// </summary>
        public ErrorReportPaste(Dictionary<string, CustomerMasterEntity> prmDic, List<ShopMasterEntity> prmShopList, List<Tantousya> prmTantouList)
        {
            this.InitializeComponent();
            this.CustomerDic = prmDic;
            this.shopList = prmShopList;
            this.tantouList = prmTantouList;
        }

        /// <summary>
        /// Binds the sender names to the combo box, then restores the last sender chosen.
        /// </summary>
        private void ErrorReportPaste_Load(object sender, EventArgs e)
        {
            // Both columns hold RealName, so SelectedValue is the name string itself, which the
            // mail button passes to the dialog.
            DataTable dtTantou = new DataTable();
            dtTantou.Columns.Add("key", Type.GetType("System.String"));
            dtTantou.Columns.Add("value", Type.GetType("System.String"));
            foreach (Tantousya tantou in this.tantouList)
            {
                dtTantou.Rows.Add(tantou.RealName, tantou.RealName);
            }
            // DisplayMember and ValueMember are set before DataSource, so the binding uses them as
            // soon as the rows arrive.
            this.cmbTantou.DisplayMember = "key";
            this.cmbTantou.ValueMember = "value";
            this.cmbTantou.DataSource = dtTantou;
            // Holds the last chosen sender name. Empty, or a name no longer in the list, falls back
            // to the first entry, which needs at least one person in the list.
            string savedTantou = BelmeniaReference.FileAccess.ReadFile(Define.TantouSavePath);
            if(savedTantou != "" && this.tantouList.Exists(x => x.RealName == savedTantou))
            {
                this.cmbTantou.SelectedValue = savedTantou;
            }
            else
            {
                this.cmbTantou.SelectedIndex = 0;
            }
        }

        private void BtnExecute_Click(object sender, EventArgs e)
        {
            AnalizeText();
        }

        /// <summary>
        /// Rebuilds the grid from the text box on each call; empty text only clears the grid.
        /// Clearing first keeps idx equal to the index of each newly added row.
        /// </summary>
        private void AnalizeText()
        {
            this.dgvDataList.Rows.Clear();
            string text = this.rtbText.Text;

            if (text == null || text == "")
            {
                return;
            }

            //　文末マッチング用
            text = text + "-------------------------";

            // Singleline lets "." cross line breaks, so a block body can span many lines; the
            // dashes appended above give the last block the closing rule the pattern needs.
            System.Text.RegularExpressions.RegexOptions options
                = System.Text.RegularExpressions.RegexOptions.Singleline;
            System.Text.RegularExpressions.Regex r
                = new System.Text.RegularExpressions.Regex(
                @"\n(?<1>.+?)　様\((?<3>.*?)\)\n-------------------------\n(?<2>.+?)-------------------------",
                options);

            System.Text.RegularExpressions.MatchCollection mc
                = r.Matches(text);

            int idx = 0;
            foreach (System.Text.RegularExpressions.Match match in mc)
            {
                // custList is new for each customer block, so only the block's first row gets ID
                // and name; later rows leave cells 0 and 1 null, which the paint, click and jump
                // handlers use to tell the first row apart.
                List<string> custList = new List<string>();
                string custName = match.Groups[1].Value;
                string belmeniaId = match.Groups[3].Value;
                string customerBlockText = match.Groups[2].Value;
                System.Text.RegularExpressions.Regex r1
                    = new System.Text.RegularExpressions.Regex(
                    @"●(?<1>.*?)　様\n(?<2>.*?)\n\n\n", options);
                System.Text.RegularExpressions.MatchCollection mc1
                    = r1.Matches(customerBlockText);
                foreach (System.Text.RegularExpressions.Match match1 in mc1)
                {
                    string shopName = match1.Groups[1].Value;
                    // The body stops before those line breaks, so its last portal section has no
                    // closing blank line; appending "\n\n" lets r2 match it. For example
                    // "【X】\nmsg" becomes "【X】\nmsg\n\n".
                    string shopBlockText = match1.Groups[2].Value + "\n\n";

                    // Each portal section is a bracketed label line followed by the message up to
                    // the next blank line; group 1 is the label, group 2 the message.
                    System.Text.RegularExpressions.Regex r2
                        = new System.Text.RegularExpressions.Regex(
                        @"【(?<1>.*?)】\n(?<2>.*?)\n\n", options);
                    System.Text.RegularExpressions.MatchCollection mc2
                        = r2.Matches(shopBlockText);
                    foreach (System.Text.RegularExpressions.Match match2 in mc2)
                    {
                        string baitaiText = match2.Groups[1].Value;
                        string baitaiName = GetBaitaiName(baitaiText);
                        // The content is the bracket text minus the portal name, e.g.
                        // "【ぐるなびTOPICS】" gives portal "ぐるなび" and content "トピックス".
                        // Without a portal name the whole text is the content.
                        string ContentName = baitaiName == "" ? baitaiText : baitaiText.Replace(baitaiName, "");
                        if(ContentName.Contains("TOPICS"))
                        {
                            ContentName = ContentName.Replace("TOPICS", "トピックス");
                        }
                        string errorMessText = match2.Groups[2].Value;
                        // The grid starts empty, so after this Add the new row is at idx, which
                        // equals Rows.Count - 1.
                        dgvDataList.Rows.Add();
                        if (!custList.Contains(custName))
                        {
                            dgvDataList.Rows[idx].Cells[0].Value = belmeniaId;
                            dgvDataList.Rows[idx].Cells[1].Value = custName;
                            custList.Add(custName);
                        }
                        // A message with no known title gives "", and such rows are drawn gray and
                        // hide their button and check box.
                        string errorTitle = GetErrorTitle(errorMessText);
                        dgvDataList.Rows[idx].Cells[2].Value = shopName;
                        dgvDataList.Rows[idx].Cells[3].Value = baitaiName;
                        dgvDataList.Rows[idx].Cells[4].Value = ContentName;
                        dgvDataList.Rows[idx].Cells[5].Value = errorTitle;
                        // Every row gets false here, so the click handler's bool cast on cell 7
                        // always has a value to flip.
                        dgvDataList.Rows[idx].Cells[7].Value = false;
                        if(errorTitle == "")
                        {
                            dgvDataList.Rows[idx].DefaultCellStyle.BackColor = Color.LightGray;
                        }
                        else
                        {
                            dgvDataList.Rows[idx].DefaultCellStyle.BackColor = Color.White;
                        }
                        idx++;
                    }
                }
            }
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checks each of the four portal names against the label; with no break, when two names
        /// occur the later one in the list wins, and with none the result is "".
        /// </summary>
        private string GetBaitaiName(string prmInput)
        {
            List<string> baitaiList = new List<string>() {"ぐるなび", "食べログ", "HotPepper", "ヒトサラ"};
            string ret = "";
            foreach(string bait in baitaiList)
            {
                if(prmInput.Contains(bait))
                {
                    ret = bait;
                }
            }
            return ret;
        }

        /// <summary>
        /// Compares the whole message exactly with each LogMessage in CommonDefine.MessageList and
        /// returns the first match's MailTitle, or "" when none is equal; any extra character in
        /// the pasted message makes it miss.
        /// </summary>
        private string GetErrorTitle(string prmInput)
        {
            string ret = "";
            foreach(LogMessageDefine define in CommonDefine.MessageList)
            {
                if(define.LogMessage == prmInput)
                {
                    ret = define.MailTitle;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Hides the mail button and check box of a row by painting only the cell background and
        /// marking the event handled, so the content is never drawn. Header cells (RowIndex -1) are
        /// left alone.
        /// </summary>
        private void DgvDataList_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            // 　顧客マスタメールアドレスが正しかったらボタンを表示
            if (e.ColumnIndex == 6 || e.ColumnIndex == 7)
            {
                // Hidden when the row is not a block's first row, when it has no error title, or
                // when the customer with this ID has an invalid mail address. An ID matching no
                // customer leaves the cell shown.
                bool isPass = true;
                if (this.dgvDataList.Rows[e.RowIndex].Cells[1].Value == null
                    || this.dgvDataList.Rows[e.RowIndex].Cells[5].Value.ToString() == "")
                {
                    isPass = false;
                }
                else
                {
                    string custId = this.dgvDataList.Rows[e.RowIndex].Cells[0].Value.ToString();
                    // Every customer with this ID is checked, not only the first, and an invalid
                    // address on any of them hides the cells.
                    foreach (CustomerMasterEntity cust in CustomerDic.Values)
                    {
                        if (cust.BelmeniaID == custId)
                        {
                            if (!Check.IsMailAddress(cust.CustomerMail))
                            {
                                isPass = false;
                            }
                        }
                    }
                }
                if (!isPass)
                {
                    e.PaintBackground(e.CellBounds, true);
                    e.Handled = true;
                }
            }
        }

        private void DgvDataList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            // The grid and column are read-only, so the check box does not change on its own; this
            // flips the stored bool set by AnalizeText.
            if (e.ColumnIndex == 7)
            {
                this.dgvDataList.Rows[e.RowIndex].Cells[7].Value = !(bool)this.dgvDataList.Rows[e.RowIndex].Cells[7].Value;
            }
            else if (e.ColumnIndex == 6)
            {
                // The same tests as the painting handler, so a click on a hidden button returns
                // without doing anything.
                if (this.dgvDataList.Rows[e.RowIndex].Cells[1].Value == null
                    || this.dgvDataList.Rows[e.RowIndex].Cells[5].Value.ToString() == "")
                {
                    return;
                }
                string custId = this.dgvDataList.Rows[e.RowIndex].Cells[0].Value.ToString();
                foreach (CustomerMasterEntity cust in CustomerDic.Values)
                {
                    if (cust.BelmeniaID == custId)
                    {
                        if (!Check.IsMailAddress(cust.CustomerMail))
                        {
                            return;
                        }
                    }
                }

                CustomerMasterEntity cInfo = null;
                // CustomerDic is keyed by ID, so this lookup uses column 0, as the mail check above
                // does.
                if (this.CustomerDic.ContainsKey(custId))
                {
                    cInfo = CustomerDic[custId];
                }

                if (cInfo == null)
                {
                    MessageBox.Show("顧客名が見つかりません");
                }
                else
                {
                    // Shops whose BelmeniaID equals the customer's go to the dialog together with
                    // mail arguments built from the grid rows.
                    List<ShopMasterEntity> sList = new List<ShopMasterEntity>();
                    foreach (ShopMasterEntity shop in shopList)
                    {
                        if (shop.BelmeniaID == cInfo.BelmeniaID)
                        {
                            sList.Add(shop);
                        }
                    }
                    List<MailArgs> mailArgsList = GetMailArgsList(cInfo);

                    // The sender is the combo box's current name; the dialog is modal and is
                    // disposed once it closes.
                    FrmMailDialog fmd = new FrmMailDialog(cInfo, sList, mailArgsList, this.cmbTantou.SelectedValue.ToString(), this.tantouList);
                    fmd.ShowDialog(this);
                    fmd.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds one MailArgs per grid row whose shop name belongs to this customer, in grid
        /// order, including rows with an empty error title. Matching is by shop name only, so a row
        /// under another customer block with the same shop name is also taken. The local shopList
        /// hides the field of the same name. Example: shops S1 and S2 and rows S1, S2, S3 give two
        /// entries.
        /// </summary>
        private List<MailArgs> GetMailArgsList(CustomerMasterEntity prmCustomerInfo)
        {
            List<MailArgs> argsList = new List<MailArgs>();
            List<string> shopList = new List<string>();
            foreach (ShopMasterEntity shop in this.shopList)
            {
                if (shop.BelmeniaID == prmCustomerInfo.BelmeniaID)
                {
                    shopList.Add(shop.ShopName);
                }
            }

            foreach (DataGridViewRow row in this.dgvDataList.Rows)
            {
                string shopName = row.Cells[2].Value.ToString();
                if (shopList.Contains(shopName))
                {
                    string baitaiName = row.Cells[3].Value.ToString();
                    string contentsName = row.Cells[4].Value.ToString();
                    string errorTitle = row.Cells[5].Value.ToString();
                    MailArgs args = new MailArgs();
                    args.ShopName = shopName;
                    args.BaitaiName = baitaiName;
                    args.ContentsName = contentsName;
                    args.ErrorTitle = errorTitle;
                    argsList.Add(args);
                }
            }
            return argsList;
        }

        /// <summary>
        /// Every data row gets the same menu.
        /// </summary>
        private void DgvDataList_RowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
        {
            e.ContextMenuStrip = CmsRightClick;
        }

        /// <summary>
        /// Selecting the right-clicked row before the menu opens makes SelectedRows[0] in the
        /// Opening and click handlers refer to that row.
        /// </summary>
        private void DgvDataList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                //右クリックされたセルの行と列を取得し、セルをアクティブにする
                if (e.RowIndex >= 0)
                {
                    dgvDataList.ClearSelection();
                    dgvDataList.Rows[e.RowIndex].Selected = true;
                }
            }
        }

        /// <summary>
        /// Cancels the menu when no row is selected, then looks up the selected row's shop by name,
        /// keeping the last match. A name not in the list leaves every credential empty, which
        /// hides all four portal entries.
        /// </summary>
        private void CmsRightClick_Opening(object sender, CancelEventArgs e)
        {
            if (this.dgvDataList.SelectedRows.Count == 0)
            {
                e.Cancel = true;
                return;
            }
            string idName = "";
            string idPass = "";
            string idNameTabelog = "";
            string idPassTabelog = "";
            string idNameHotpepper = "";
            string idPassHotpepper = "";
            string idNameHitosara = "";
            string idPassHitosara = "";
            string shopName = this.dgvDataList.SelectedRows[0].Cells[2].Value.ToString();
            foreach (ShopMasterEntity shop in this.shopList)
            {
                if (shop.ShopName == shopName)
                {
                    idName = shop.LoginID;
                    idPass = shop.LoginPassword;
                    idNameTabelog = shop.LoginIDTabelog;
                    idPassTabelog = shop.LoginPasswordTabelog;
                    idNameHotpepper = shop.LoginIDHotpepper;
                    idPassHotpepper = shop.LoginPasswordHotpepper;
                    idNameHitosara = shop.LoginIDHitosara;
                    idPassHitosara = shop.LoginPasswordHitosara;
                }
            }
            // Each portal entry is shown only when both its ID and password are set. The
            // SmiJumpToBelmenia entry is always shown.
            this.SmiJumpToGurunavi.Visible = true;
            this.SmiJumpToTabelog.Visible = true;
            this.SmiJumpToHotPepper.Visible = true;
            this.SmiJumpToHitosara.Visible = true;
            if (idName == "" || idPass == "")
            {
                this.SmiJumpToGurunavi.Visible = false;
            }
            if (idNameTabelog == "" || idPassTabelog == "")
            {
                this.SmiJumpToTabelog.Visible = false;
            }
            if (idNameHotpepper == "" || idPassHotpepper == "")
            {
                this.SmiJumpToHotPepper.Visible = false;
            }
            if (idNameHitosara == "" || idPassHitosara == "")
            {
                this.SmiJumpToHitosara.Visible = false;
            }

        }

        /// <summary>
        /// Opens Define.CpUrl in the browser from SettingsUtil.GetBrowserExePath; an empty URL
        /// shows a message and returns before the credential dialog. A launch failure only shows a
        /// message and still goes on to the dialog.
        /// </summary>
        private void SmiJumpToBelmenia_Click(object sender, EventArgs e)
        {
            try
            {
                string url = Define.CpUrl;
                if (string.IsNullOrEmpty(url))
                {
                    MessageBox.Show("URLが未設定です", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                string exePath = SettingsUtil.GetBrowserExePath();

                System.Diagnostics.Process p = new System.Diagnostics.Process();

                p.StartInfo.FileName = exePath;
                p.StartInfo.Arguments = url;
                p.Start();
                p.Dispose();
            }
            catch
            {
                MessageBox.Show("規定のブラウザを設定してください。", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            string idPass = "";
            // Only a customer block's first row holds the ID, so a later row takes it from above.
            DataGridViewRow idRow = this.dgvDataList.SelectedRows[0];
            // For example, with a block starting at row 3, selecting row 5 steps to 4 and then 3
            // and takes row 3's ID.
            while (idRow.Cells[0].Value == null)
            {
                idRow = this.dgvDataList.Rows[idRow.Index - 1];
            }
            string belmeniaId = idRow.Cells[0].Value.ToString();
            // Uses the password of the first customer with this BelmeniaID, or "" when none has
            // it.
            foreach (CustomerMasterEntity cust in CustomerDic.Values)
            {
                if (cust.BelmeniaID == belmeniaId)
                {
                    idPass = cust.BelmeniaPassword;
                    break;
                }
            }
            // Shown without an owner, while the portal handlers pass this form as owner.
            FrmConfirmIdPassDialog f = new FrmConfirmIdPassDialog(belmeniaId, idPass);
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// Opens a fixed login page in the browser, then shows the selected shop's ID and password
        /// for that portal. A launch failure shows a message and the dialog still opens; a shop
        /// name not found gives empty credentials.
        /// </summary>
        private void SmiJumpToGurunavi_Click(object sender, EventArgs e)
        {
            try
            {
                string exePath = SettingsUtil.GetBrowserExePath();

                System.Diagnostics.Process p = new System.Diagnostics.Process();

                p.StartInfo.FileName = exePath;
                p.StartInfo.Arguments = "http://pro.gnavi.co.jp/";
                p.Start();
                p.Dispose();
            }
            catch
            {
                MessageBox.Show("規定のブラウザを設定してください。", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            string idName = "";
            string idPass = "";
            string shopName = this.dgvDataList.SelectedRows[0].Cells[2].Value.ToString();
            foreach (ShopMasterEntity shop in this.shopList)
            {
                if (shop.ShopName == shopName)
                {
                    idName = shop.LoginID;
                    idPass = shop.LoginPassword;
                }
            }
            FrmConfirmIdPassDialog f = new FrmConfirmIdPassDialog(idName, idPass);
            f.ShowDialog(this);
            f.Dispose();
        }

        /// <summary>
        /// Same steps as the handler above, with this portal's login page and its own ID and
        /// password fields on the shop.
        /// </summary>
        private void SmiJumpToTabelog_Click(object sender, EventArgs e)
        {
            try
            {
                string exePath = SettingsUtil.GetBrowserExePath();

                System.Diagnostics.Process p = new System.Diagnostics.Process();

                p.StartInfo.FileName = exePath;
                p.StartInfo.Arguments = "https://owner.tabelog.com/owner_account/login/";
                p.Start();
                p.Dispose();
            }
            catch
            {
                MessageBox.Show("規定のブラウザを設定してください。", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            string idName = "";
            string idPass = "";
            string shopName = this.dgvDataList.SelectedRows[0].Cells[2].Value.ToString();
            foreach (ShopMasterEntity shop in this.shopList)
            {
                if (shop.ShopName == shopName)
                {
                    idName = shop.LoginIDTabelog;
                    idPass = shop.LoginPasswordTabelog;
                }
            }
            FrmConfirmIdPassDialog f = new FrmConfirmIdPassDialog(idName, idPass);
            f.ShowDialog(this);
            f.Dispose();
        }

        /// <summary>
        /// Same steps again for this portal; the last shop with the selected row's name supplies
        /// the credentials.
        /// </summary>
        private void SmiJumpToHotPepper_Click(object sender, EventArgs e)
        {
            try
            {
                string exePath = SettingsUtil.GetBrowserExePath();

                System.Diagnostics.Process p = new System.Diagnostics.Process();

                p.StartInfo.FileName = exePath;
                p.StartInfo.Arguments = "https://www.cms.hotpepper.jp/CLN/login/";
                p.Start();
                p.Dispose();
            }
            catch
            {
                MessageBox.Show("規定のブラウザを設定してください。", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            string idName = "";
            string idPass = "";
            string shopName = this.dgvDataList.SelectedRows[0].Cells[2].Value.ToString();
            foreach (ShopMasterEntity shop in this.shopList)
            {
                if (shop.ShopName == shopName)
                {
                    idName = shop.LoginIDHotpepper;
                    idPass = shop.LoginPasswordHotpepper;
                }
            }
            FrmConfirmIdPassDialog f = new FrmConfirmIdPassDialog(idName, idPass);
            f.ShowDialog(this);
            f.Dispose();
        }

        /// <summary>
        /// Same steps for the last portal; the Opening handler hides this entry unless both its ID
        /// and password are set.
        /// </summary>
        private void SmiJumpToHitosara_Click(object sender, EventArgs e)
        {
            try
            {
                string exePath = SettingsUtil.GetBrowserExePath();

                System.Diagnostics.Process p = new System.Diagnostics.Process();

                p.StartInfo.FileName = exePath;
                p.StartInfo.Arguments = "https://owner.hitosara.com/";
                p.Start();
                p.Dispose();
            }
            catch
            {
                MessageBox.Show("規定のブラウザを設定してください。", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            string idName = "";
            string idPass = "";
            string shopName = this.dgvDataList.SelectedRows[0].Cells[2].Value.ToString();
            foreach (ShopMasterEntity shop in this.shopList)
            {
                if (shop.ShopName == shopName)
                {
                    idName = shop.LoginIDHitosara;
                    idPass = shop.LoginPasswordHitosara;
                }
            }
            FrmConfirmIdPassDialog f = new FrmConfirmIdPassDialog(idName, idPass);
            f.ShowDialog(this);
            f.Dispose();
        }


        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // The context menu was created with components as its container, so disposing
            // components also disposes the menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form disposes the child controls added in InitializeComponent.
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rtbText = new System.Windows.Forms.RichTextBox();
            this.btnExecute = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.LblTantou = new System.Windows.Forms.Label();
            this.cmbTantou = new System.Windows.Forms.ComboBox();
            this.dgvDataList = new System.Windows.Forms.DataGridView();
            this.CmsRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SmiJumpToBelmenia = new System.Windows.Forms.ToolStripMenuItem();
            this.SmiJumpToGurunavi = new System.Windows.Forms.ToolStripMenuItem();
            this.SmiJumpToTabelog = new System.Windows.Forms.ToolStripMenuItem();
            this.SmiJumpToHotPepper = new System.Windows.Forms.ToolStripMenuItem();
            this.SmiJumpToHitosara = new System.Windows.Forms.ToolStripMenuItem();
            this.txtBelmeniaId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtCustomerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtShop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtBaitai = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtContents = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtErrorTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCreateMail = new System.Windows.Forms.DataGridViewButtonColumn();
            this.chkCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataList)).BeginInit();
            this.CmsRightClick.SuspendLayout();
            this.SuspendLayout();
            // 
            // rtbText
            // 
            this.rtbText.Location = new System.Drawing.Point(12, 12);
            this.rtbText.Name = "rtbText";
            this.rtbText.Size = new System.Drawing.Size(325, 152);
            this.rtbText.TabIndex = 0;
            this.rtbText.Text = "";
            // 
            // btnExecute
            // 
            this.btnExecute.Location = new System.Drawing.Point(357, 12);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(96, 32);
            this.btnExecute.TabIndex = 170;
            this.btnExecute.Text = "読み込み";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.BtnExecute_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(357, 54);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(96, 32);
            this.btnClose.TabIndex = 171;
            this.btnClose.Text = "キャンセル";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // LblTantou
            // 
            this.LblTantou.AutoSize = true;
            this.LblTantou.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LblTantou.Location = new System.Drawing.Point(12, 198);
            this.LblTantou.Name = "LblTantou";
            this.LblTantou.Size = new System.Drawing.Size(70, 12);
            this.LblTantou.TabIndex = 173;
            this.LblTantou.Text = "送信者選択";
            // 
            // cmbTantou
            // 
            this.cmbTantou.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTantou.FormattingEnabled = true;
            this.cmbTantou.Location = new System.Drawing.Point(83, 195);
            this.cmbTantou.Name = "cmbTantou";
            this.cmbTantou.Size = new System.Drawing.Size(105, 20);
            this.cmbTantou.TabIndex = 172;
            // 
            // dgvDataList
            // 
            this.dgvDataList.AllowUserToAddRows = false;
            this.dgvDataList.AllowUserToDeleteRows = false;
            this.dgvDataList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDataList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.txtBelmeniaId,
            this.txtCustomerName,
            this.txtShop,
            this.txtBaitai,
            this.txtContents,
            this.txtErrorTitle,
            this.btnCreateMail,
            this.chkCheck});
            this.dgvDataList.ContextMenuStrip = this.CmsRightClick;
            this.dgvDataList.Location = new System.Drawing.Point(12, 224);
            this.dgvDataList.Name = "dgvDataList";
            this.dgvDataList.ReadOnly = true;
            this.dgvDataList.RowHeadersVisible = false;
            this.dgvDataList.RowTemplate.Height = 21;
            this.dgvDataList.Size = new System.Drawing.Size(1050, 310);
            this.dgvDataList.TabIndex = 174;
            this.dgvDataList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvDataList_CellContentClick);
            this.dgvDataList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvDataList_CellMouseDown);
            this.dgvDataList.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DgvDataList_CellPainting);
            this.dgvDataList.RowContextMenuStripNeeded += new System.Windows.Forms.DataGridViewRowContextMenuStripNeededEventHandler(this.DgvDataList_RowContextMenuStripNeeded);
            // 
            // CmsRightClick
            // 
            this.CmsRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SmiJumpToBelmenia,
            this.SmiJumpToGurunavi,
            this.SmiJumpToTabelog,
            this.SmiJumpToHotPepper,
            this.SmiJumpToHitosara});
            this.CmsRightClick.Name = "CmsRightClick";
            this.CmsRightClick.Size = new System.Drawing.Size(186, 114);
            this.CmsRightClick.Opening += new System.ComponentModel.CancelEventHandler(this.CmsRightClick_Opening);
            // 
            // SmiJumpToBelmenia
            // 
            this.SmiJumpToBelmenia.Name = "SmiJumpToBelmenia";
            this.SmiJumpToBelmenia.Size = new System.Drawing.Size(185, 22);
            this.SmiJumpToBelmenia.Text = "更新革命管理画面";
            this.SmiJumpToBelmenia.Click += new System.EventHandler(this.SmiJumpToBelmenia_Click);
            // 
            // SmiJumpToGurunavi
            // 
            this.SmiJumpToGurunavi.Name = "SmiJumpToGurunavi";
            this.SmiJumpToGurunavi.Size = new System.Drawing.Size(185, 22);
            this.SmiJumpToGurunavi.Text = "ぐるなび管理画面";
            this.SmiJumpToGurunavi.Click += new System.EventHandler(this.SmiJumpToGurunavi_Click);
            // 
            // SmiJumpToTabelog
            // 
            this.SmiJumpToTabelog.Name = "SmiJumpToTabelog";
            this.SmiJumpToTabelog.Size = new System.Drawing.Size(185, 22);
            this.SmiJumpToTabelog.Text = "食べログ管理画面";
            this.SmiJumpToTabelog.Click += new System.EventHandler(this.SmiJumpToTabelog_Click);
            // 
            // SmiJumpToHotPepper
            // 
            this.SmiJumpToHotPepper.Name = "SmiJumpToHotPepper";
            this.SmiJumpToHotPepper.Size = new System.Drawing.Size(185, 22);
            this.SmiJumpToHotPepper.Text = "HotPepper管理画面";
            this.SmiJumpToHotPepper.Click += new System.EventHandler(this.SmiJumpToHotPepper_Click);
            // 
            // SmiJumpToHitosara
            // 
            this.SmiJumpToHitosara.Name = "SmiJumpToHitosara";
            this.SmiJumpToHitosara.Size = new System.Drawing.Size(185, 22);
            this.SmiJumpToHitosara.Text = "ヒトサラ管理画面";
            this.SmiJumpToHitosara.Click += new System.EventHandler(this.SmiJumpToHitosara_Click);
            // 
            // txtBelmeniaId
            // 
            this.txtBelmeniaId.HeaderText = "ID";
            this.txtBelmeniaId.Name = "txtBelmeniaId";
            this.txtBelmeniaId.ReadOnly = true;
            // 
            // txtCustomerName
            // 
            this.txtCustomerName.HeaderText = "代理店";
            this.txtCustomerName.Name = "txtCustomerName";
            this.txtCustomerName.ReadOnly = true;
            this.txtCustomerName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.txtCustomerName.Width = 200;
            // 
            // txtShop
            // 
            this.txtShop.HeaderText = "店舗名";
            this.txtShop.Name = "txtShop";
            this.txtShop.ReadOnly = true;
            this.txtShop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.txtShop.Width = 200;
            // 
            // txtBaitai
            // 
            this.txtBaitai.HeaderText = "媒体名";
            this.txtBaitai.Name = "txtBaitai";
            this.txtBaitai.ReadOnly = true;
            this.txtBaitai.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // txtContents
            // 
            this.txtContents.HeaderText = "コンテンツ";
            this.txtContents.Name = "txtContents";
            this.txtContents.ReadOnly = true;
            this.txtContents.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // txtErrorTitle
            // 
            this.txtErrorTitle.HeaderText = "エラー内容";
            this.txtErrorTitle.Name = "txtErrorTitle";
            this.txtErrorTitle.ReadOnly = true;
            this.txtErrorTitle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.txtErrorTitle.Width = 200;
            // 
            // btnCreateMail
            // 
            this.btnCreateMail.HeaderText = "";
            this.btnCreateMail.Name = "btnCreateMail";
            this.btnCreateMail.ReadOnly = true;
            this.btnCreateMail.Text = "作成";
            this.btnCreateMail.UseColumnTextForButtonValue = true;
            this.btnCreateMail.Width = 80;
            // 
            // chkCheck
            // 
            this.chkCheck.HeaderText = "";
            this.chkCheck.Name = "chkCheck";
            this.chkCheck.ReadOnly = true;
            this.chkCheck.Width = 50;
            // 
            // ErrorReportPaste
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1074, 543);
            this.Controls.Add(this.dgvDataList);
            this.Controls.Add(this.LblTantou);
            this.Controls.Add(this.cmbTantou);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnExecute);
            this.Controls.Add(this.rtbText);
            this.Name = "ErrorReportPaste";
            this.Text = "エラー報告まとめ";
            this.Load += new System.EventHandler(this.ErrorReportPaste_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataList)).EndInit();
            this.CmsRightClick.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
