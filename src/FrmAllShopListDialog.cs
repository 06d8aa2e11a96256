/*
 * Lists every shop joined with its owning customer in a read-only grid, searches it, moves the
 * owner window's customer list to a chosen row, and opens login pages in a browser together with
 * the row's credentials. A constructor stores the customer dictionary and shop list, the Load
 * handler builds the table columns and grid headers, and GetDataFromDB fills the rows from those
 * two collections; Reload later swaps in new collections and reruns the fill and the search.
 * shopSearchIndex is shared by SearchShop and TxtSearchShop_KeyDown so that repeated searches
 * resume after the last hit. CurrentCellChanged recolours the rows and highlights the current one,
 * and the context menu chooses which jump items to show for that row.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BelmeniaReference;
using System.Diagnostics;
using System.Drawing;
using System.IO;

namespace TelvaLio
{
    public partial class FrmAllShopListDialog : Form
    {
        #region フィールド

        /// <summary>
        /// Table bound to DgvShopList. Load replaces it with a fresh table holding fifteen columns,
        /// and GetDataFromDB only clears and refills its rows, so filling depends on the columns
        /// Load adds.
        /// </summary>
        DataTable shopListDt = new DataTable();

        /// <summary>
        /// Only the values of this dictionary are read, so the key plays no part in matching shops
        /// to customers.
        /// </summary>
        Dictionary<string, CustomerMasterEntity> customerDic = new Dictionary<string, CustomerMasterEntity>();

        /// <summary>
        /// Held by reference from the caller and never modified by this form.
        /// </summary>
        List<ShopMasterEntity> shopList = new List<ShopMasterEntity>();

        /// <summary>
        /// Row index where the next SearchShop starts. It is set to the row after each hit and
        /// reset to 0 by any key other than Return, by Reload, and when a search reaches the end.
        /// </summary>
        int shopSearchIndex = 0;

        /// <summary>
        /// Search text from the caller. An empty string means no initial search.
        /// </summary>
        string searchTextShitei = "";

        /// <summary>
        /// Set only at construction. Only when it is true does the context menu show SmiGetLog.
        /// </summary>
        bool adminFlg = false;

        #endregion

        #region  イベント

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmAllShopListDialog()
        {
            // Leaves the customer dictionary and shop list empty, so the grid loads with no rows
            // and adminFlg stays false.
            InitializeComponent();
        }

        /// <summary>
        /// Stores the caller's collections for GetDataFromDB, which runs later from the Load
        /// handler.
        /// </summary>
        public FrmAllShopListDialog(Dictionary<string, CustomerMasterEntity> prmDic, List<ShopMasterEntity> prmShopList)
        {
            InitializeComponent();
            customerDic = prmDic;
            shopList = prmShopList;

            // The admin file is checked once here, so creating or deleting it while the dialog is
            // open has no effect until a new instance is made.
            if (File.Exists(Define.AdminFilePath))
            {
                adminFlg = true;
            }

        }

        /// <summary>
        /// Same as the two-argument constructor, plus a search text that Load puts into
        /// TxtSearchShop and searches for once the rows exist.
        /// </summary>
        public FrmAllShopListDialog(Dictionary<string, CustomerMasterEntity> prmDic, List<ShopMasterEntity> prmShopList, 
                                    string prmSearchText)
        {
            InitializeComponent();
            customerDic = prmDic;
            shopList = prmShopList;
            searchTextShitei = prmSearchText;

            if (File.Exists(Define.AdminFilePath))
            {
                adminFlg = true;
            }
        }


        /// <summary>
        /// Order matters here: the columns must exist and be bound before they are styled by index,
        /// and the rows must be filled before the initial search so SearchShop has rows to scan.
        /// </summary>
        private void ShopListDialog_Load(object sender, EventArgs e)
        {
            // The designer docks the loading picture over the whole form, so it must be hidden for
            // the grid and buttons to be seen.
            PicLoading.Visible = false;

            // No：1、
            // 店舗名
            // ぐるなびログインID、ぐるなびログインパス、
            // 食べログログインID、食べログログインパス、
            // ホットペッパーログインID、ホットペッパーログインパス、
            // ヒトサラログインID、ヒトサラログインパス、
            // 契約者名：CustomerName、革命ID：BelmeniaID、革命Pass：BelmeniaPassword、担当者：EigyoTantou

            shopListDt = new DataTable();
            // These column names are the keys used by Cells["..."] throughout the form. Their
            // order must match the Rows.Add argument order in GetDataFromDB and the index-based
            // width and header setup below.
            shopListDt.Columns.Add("No", typeof(long));
            shopListDt.Columns.Add("Name", typeof(string));
            shopListDt.Columns.Add("LoginId", typeof(string));
            shopListDt.Columns.Add("LoginPass", typeof(string));
            shopListDt.Columns.Add("LoginIdTabelog", typeof(string));
            shopListDt.Columns.Add("LoginPassTabelog", typeof(string));
            shopListDt.Columns.Add("LoginIdHotpepper", typeof(string));
            shopListDt.Columns.Add("LoginPassHotpepper", typeof(string));
            shopListDt.Columns.Add("LoginIdHitosara", typeof(string));
            shopListDt.Columns.Add("LoginPassHitosara", typeof(string));
            shopListDt.Columns.Add("CustomerName", typeof(string));
            shopListDt.Columns.Add("BelmeniaId", typeof(string));
            shopListDt.Columns.Add("BelmeniaPass", typeof(string));
            shopListDt.Columns.Add("DairitenName", typeof(string));
            shopListDt.Columns.Add("OemCode", typeof(string));

            // Binding creates one grid column per table column in the same order, which is what
            // lets the code below address the columns as indices 0 to 14.
            DgvShopList.DataSource = shopListDt;
            DgvShopList.RowHeadersVisible = false;
            DgvShopList.ColumnHeadersVisible = true;
            
            DgvShopList.Columns[0].Width = 50;
            DgvShopList.Columns[0].HeaderText = "No";
            DgvShopList.Columns[1].Width = 150;
            DgvShopList.Columns[1].HeaderText = "店舗名";
            DgvShopList.Columns[2].Width = 100;
            DgvShopList.Columns[2].HeaderText = "ぐるなびID";
            DgvShopList.Columns[3].Width = 100;
            DgvShopList.Columns[3].HeaderText = "ぐるなびPASS";
            DgvShopList.Columns[4].Width = 100;
            DgvShopList.Columns[4].HeaderText = "食べログID";
            DgvShopList.Columns[5].Width = 100;
            DgvShopList.Columns[5].HeaderText = "食べログPASS";
            DgvShopList.Columns[6].Width = 100;
            DgvShopList.Columns[6].HeaderText = "HotPepperID";
            DgvShopList.Columns[7].Width = 100;
            DgvShopList.Columns[7].HeaderText = "HotPepperPASS";
            DgvShopList.Columns[8].Width = 100;
            DgvShopList.Columns[8].HeaderText = "ヒトサラID";
            DgvShopList.Columns[9].Width = 100;
            DgvShopList.Columns[9].HeaderText = "ヒトサラPASS";
            DgvShopList.Columns[10].Width = 145;
            DgvShopList.Columns[10].HeaderText = "契約者名";
            DgvShopList.Columns[11].Width = 100;
            DgvShopList.Columns[11].HeaderText = "革命ID";
            DgvShopList.Columns[12].Width = 100;
            DgvShopList.Columns[12].HeaderText = "革命PASS";
            DgvShopList.Columns[13].Width = 100;
            DgvShopList.Columns[13].HeaderText = "担当者";
            DgvShopList.Columns[14].Width = 50;
            DgvShopList.Columns[14].HeaderText = "OEM";
            // OemCode stays in the table so the context menu and the management-page jump can read
            // it, but the user never sees it.
            DgvShopList.Columns[14].Visible = false;

            GetDataFromDB();

            // A new dialog has shopSearchIndex at 0, so this search selects the first matching
            // row.
            if (searchTextShitei != "")
            {
                TxtSearchShop.Text = searchTextShitei;
                SearchShop();
            }

        }

        #endregion

        #region メソッド

        /// <summary>
        /// Lets an open dialog show new data without being recreated. It replaces both collections
        /// and the search text, rebuilds the rows, and then always runs SearchShop from the top,
        /// even when the given text is empty.
        /// </summary>
        public void Reload(Dictionary<string, CustomerMasterEntity> prmDic, List<ShopMasterEntity> prmShopList,
                                    string prmSearchText)
        {
            customerDic = prmDic;
            shopList = prmShopList;
            searchTextShitei = prmSearchText;

            GetDataFromDB();

            // An empty prmSearchText leaves the previous box text in place, and the search below
            // reuses it.
            if (searchTextShitei != "")
            {
                TxtSearchShop.Text = searchTextShitei;
            }

            // Reset so the search restarts at row 0 instead of resuming from a position in the
            // previous data.
            shopSearchIndex = 0;
            if (DgvShopList.RowCount > 0)
            {
                DgvShopList.CurrentCell = DgvShopList[0, 0];
            }
            SearchShop();
        }

        /// <summary>
        /// Joins each shop to a customer by BelmeniaID with a nested loop, so the cost grows with
        /// shops times customers: 200 shops and 50 customers need up to 10,000 comparisons.
        /// </summary>
        private void GetDataFromDB()
        {
            // No：1、
            // 店舗名
            // ぐるなびログインID、ぐるなびログインパス、
            // 食べログログインID、食べログログインパス、
            // ホットペッパーログインID、ホットペッパーログインパス、
            // ヒトサラログインID、ヒトサラログインパス、
            // 契約者名：CustomerName、BelmeniaID、BelmeniaPassword、EigyoTantou

            shopListDt.Rows.Clear();

            // Snapshot of the dictionary values, enumerated once for every shop by the inner loop.
            List<CustomerMasterEntity> customerList = customerDic.Values.ToList();

           
            foreach (ShopMasterEntity shopEntity in shopList)
            {

                foreach (CustomerMasterEntity customerEntity in customerList)
                {

                    // A customer whose BelmeniaID Check.IsDairitenId accepts is never matched, so
                    // a shop whose only matching customer is such a customer gets no row.
                    if (Check.IsDairitenId(customerEntity.BelmeniaID)) continue;

                    // When the sales person's name is exactly "業務", the 担当者 column shows the name
                    // BelmeniaReference.Convert.GetDairitenName returns for the customer's
                    // DairitenName.
                    string tantouName = customerEntity.EigyoTantouName;
                    if (tantouName == "業務")
                    {
                        tantouName = BelmeniaReference.Convert.GetDairitenName(customerEntity.DairitenName);
                    }


                    // Only the first customer whose BelmeniaID equals the shop's gives the shop a
                    // row; a shop with no such customer gets no row at all, and rows keep the
                    // order of shopList.
                    if (customerEntity.BelmeniaID == shopEntity.BelmeniaID)
                    {
                        // The arguments must follow the column order added in Load: the shop
                        // fields first, then the customer fields, the resolved 担当者 and OemCode.
                        shopListDt.Rows.Add(shopEntity.ShopID,
                                            shopEntity.ShopName,
                                            shopEntity.LoginID,
                                            shopEntity.LoginPassword,
                                            shopEntity.LoginIDTabelog,
                                            shopEntity.LoginPasswordTabelog,
                                            shopEntity.LoginIDHotpepper,
                                            shopEntity.LoginPasswordHotpepper,
                                            shopEntity.LoginIDHitosara,
                                            shopEntity.LoginPasswordHitosara,
                                            customerEntity.CustomerName,
                                            customerEntity.BelmeniaID,
                                            customerEntity.BelmeniaPassword,
                                            tantouName,
                                            customerEntity.OemCode
                                            );
                        // Stops at the first matching customer, so a shop appears only once even
                        // when several customers share its BelmeniaID.
                        break;
                    }

                }
            
            }

            ////先頭カーソル
            DgvShopList.CurrentCell = null;
            // Clearing the current cell first makes this assignment raise CurrentCellChanged even
            // when row 0 was already current, so the row colours are repainted for the rebuilt
            // rows. An empty list keeps no current cell.
            if (DgvShopList.RowCount > 0)
            {
                DgvShopList.CurrentCell = DgvShopList[0, 0];
            }

        }

        /// <summary>
        /// シートの文字の色を変える（すでに処理済みのものをグレーアウト等）
        /// </summary>
        private void ChangeCellColor()
        {

            // Every row is first reset to white so the cyan of the previously current row is
            // cleared. CurrentCellChanged then paints the new current row cyan after this returns.
            foreach (DataGridViewRow dgvr in DgvShopList.Rows)
            {

                dgvr.DefaultCellStyle.BackColor = Color.White;

                // A DBNull cell becomes an empty string here, which keeps the row white.
                string belmeniaPass = dgvr.Cells["BelmeniaPass"].Value.ToString();

                // A Belmenia password starting with "@" greys the row lightly and one starting with
                // "!" greys it darker.
                if (belmeniaPass.StartsWith("@"))
                {
                    dgvr.DefaultCellStyle.BackColor = Color.LightGray;
                }
                else if (belmeniaPass.StartsWith("!"))
                {
                    dgvr.DefaultCellStyle.BackColor = Color.Gray;
                }
            }
        }
        #endregion

        #region メインメニュー

        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnSearchShop_Click(object sender, EventArgs e)
        {
            SearchShop();
        }

        /// <summary>
        /// Only Return runs a search. Any other key, including those that edit the text, resets the
        /// start row so a changed query begins from the top.
        /// </summary>
        private void TxtSearchShop_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                SearchShop();
            }
            else
            {
                shopSearchIndex = 0;
            }
        }

        /// <summary>
        /// Resumable search over the shop name, portal IDs and passwords, customer name, Belmenia ID
        /// and password, and 担当者 (not No or OEM). Example: with hits on rows 3 and 7, the first run
        /// selects row 3 and stores 4, the second selects row 7 and stores 8, and the third shows
        /// the end message and returns to row 0.
        /// </summary>
        private void SearchShop()
        {
            // With no rows there is nothing to scan, and the end branch below indexes row 0.
            if (DgvShopList.RowCount <= 0) return;

            // Scans from the resume point to the last row. Rows before shopSearchIndex are not
            // revisited until the search wraps around.
            for (int i = shopSearchIndex; i < DgvShopList.Rows.Count; i++)
            {
                // A row is skipped only when none of the listed cells matches. The indices come
                // from ShopColumns and must line up with the table's column order.
                if (!Check.IsMatch(DgvShopList[(int)ShopColumns.ShopName, i].Value.ToString(), TxtSearchShop.Text)
                    && !Check.IsMatch(DgvShopList[(int)ShopColumns.GurunaviId, i].Value.ToString(), TxtSearchShop.Text)
                    && !Check.IsMatch(DgvShopList[(int)ShopColumns.GurunaviPass, i].Value.ToString(), TxtSearchShop.Text)
                    && !Check.IsMatch(DgvShopList[(int)ShopColumns.TabelogId, i].Value.ToString(), TxtSearchShop.Text)
                    && !Check.IsMatch(DgvShopList[(int)ShopColumns.TabelogPass, i].Value.ToString(), TxtSearchShop.Text)
                    && !Check.IsMatch(DgvShopList[(int)ShopColumns.HotPepperId, i].Value.ToString(), TxtSearchShop.Text)
                    && !Check.IsMatch(DgvShopList[(int)ShopColumns.HotPepperPass, i].Value.ToString(), TxtSearchShop.Text)
                    && !Check.IsMatch(DgvShopList[(int)ShopColumns.HitosaraId, i].Value.ToString(), TxtSearchShop.Text)
                    && !Check.IsMatch(DgvShopList[(int)ShopColumns.HitosaraPass, i].Value.ToString(), TxtSearchShop.Text)
                    && !Check.IsMatch(DgvShopList[(int)ShopColumns.CustomerName, i].Value.ToString(), TxtSearchShop.Text)
                    && !Check.IsMatch(DgvShopList[(int)ShopColumns.BelmeniaId, i].Value.ToString(), TxtSearchShop.Text)
                    && !Check.IsMatch(DgvShopList[(int)ShopColumns.BelmeniaPass, i].Value.ToString(), TxtSearchShop.Text)
                    && !Check.IsMatch(DgvShopList[(int)ShopColumns.DairitenName, i].Value.ToString(), TxtSearchShop.Text))
                { 
                    continue;
                }
               
                // Making column 0 of the hit row current moves the selection there and fires
                // CurrentCellChanged, which repaints the highlight.
                DgvShopList.CurrentCell = DgvShopList[0, i];
                shopSearchIndex = i + 1;
                return;

            }

            // Also reached when nothing matches at all, in which case every search shows this
            // message and stays on row 0.
            MessageBox.Show("終端まで検索しました");
            shopSearchIndex = 0;
            DgvShopList.CurrentCell = DgvShopList[0, 0];

        }

        /// <summary>
        /// Casts Owner to FrmMain, so this dialog must be shown with a FrmMain owner. After Reset
        /// it selects the first customer row whose Name equals this row's CustomerName, then
        /// closes.
        /// </summary>
        private void DgvShopList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // An empty list has no current row to jump to.
            if (DgvShopList.CurrentCell == null) return;

            ((FrmMain)Owner).Reset();

            //カレントセルのを顧客名をメイン画面から選択し、ぐるなびIDとぐるなびパスに移る

            // ダブルクリック対象の行
            int rowIndex = DgvShopList.CurrentCell.RowIndex;

            // 顧客名
            string targetName = DgvShopList.Rows[rowIndex].Cells["CustomerName"].Value.ToString();

            // Names are compared by exact string equality. If no row matches, the main grid keeps
            // whatever selection it has after Reset.
            DataGridView dgv = ((FrmMain)Owner).DgvCustomerList;

            foreach (DataGridViewRow dgvr in dgv.Rows)
            {
                if (dgvr.Cells["Name"].Value.ToString() == targetName)
                {
                    dgv.CurrentCell = dgv[0, dgvr.Index];
                    break;
                }
            }

            // The dialog closes even when no customer row matched.
            Close();

        }

        /// <summary>
        /// Supplies the same menu for every row, the one the designer also sets as the grid's
        /// ContextMenuStrip.
        /// </summary>
        private void DgvShopList_RowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
        {
            e.ContextMenuStrip = CmsRightClick;
        }

        /// <summary>
        /// A right click makes the clicked cell current before the menu opens, so the Opening
        /// handler and the menu handlers act on that row. Header clicks, with row index -1, leave
        /// the current cell unchanged.
        /// </summary>
        private void DgvShopList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex >= 0)
                {
                    DgvShopList.CurrentCell = DgvShopList[e.ColumnIndex, e.RowIndex];
                }
            }
        }
        private void CmsRightClick_Opening(object sender, CancelEventArgs e)
        {
            // Cancelled on an empty list, since every menu handler reads CurrentCell.
            if (DgvShopList.CurrentCell == null)
            {
                e.Cancel = true;
                return;
            }
            int rowIndex = DgvShopList.CurrentCell.RowIndex;

            string gLoginID = DgvShopList.Rows[rowIndex].Cells["LoginId"].Value.ToString();
            string gLoginPass = DgvShopList.Rows[rowIndex].Cells["LoginPass"].Value.ToString();

            string tLoginID = DgvShopList.Rows[rowIndex].Cells["LoginIdTabelog"].Value.ToString();
            string tLoginPass = DgvShopList.Rows[rowIndex].Cells["LoginPassTabelog"].Value.ToString();

            string hLoginID = DgvShopList.Rows[rowIndex].Cells["LoginIdHotpepper"].Value.ToString();
            string hLoginPass = DgvShopList.Rows[rowIndex].Cells["LoginPassHotpepper"].Value.ToString();

            string iLoginID = DgvShopList.Rows[rowIndex].Cells["LoginIdHitosara"].Value.ToString();
            string iLoginPass = DgvShopList.Rows[rowIndex].Cells["LoginPassHitosara"].Value.ToString();

            string oemCode = DgvShopList.Rows[rowIndex].Cells["OemCode"].Value.ToString();


            // All four portal items are made visible again on each opening, because visibility set
            // for the previous row would otherwise persist.
            SmiJumpToGurunavi.Visible = true;
            SmiJumpToTabelog.Visible = true;
            SmiJumpToHotPepper.Visible = true;
            SmiJumpToHitosara.Visible = true;

            // Each portal item is hidden when either its ID or its password is empty: a row with
            // LoginIdTabelog set but LoginPassTabelog empty hides SmiJumpToTabelog.
            if (gLoginID == "" || gLoginPass == "")

            {
                SmiJumpToGurunavi.Visible = false;
            }

            if (tLoginID == "" || tLoginPass == "")

            {
                SmiJumpToTabelog.Visible = false;
            }

            if (hLoginID == "" || hLoginPass == "")

            {
                SmiJumpToHotPepper.Visible = false;
            }

            if (iLoginID == "" || iLoginPass == "")

            {
                SmiJumpToHitosara.Visible = false;
            }

            // Hidden unless adminFlg was set at construction.
            SmiGetLog.Visible = false;

            if (adminFlg)
            {
                SmiGetLog.Visible = true;
            }


            // The caption is Define.ProductName, or the name ConvertOemCodeToOemName returns when
            // the row has an OEM code, followed by "管理画面".
            string menuName = Define.ProductName;

            if (!string.IsNullOrEmpty(oemCode))
            {
                menuName = BelmeniaReference.Convert.ConvertOemCodeToOemName(oemCode);
            }

            SmiJumpToBelmenia.Text = menuName + "管理画面";

        }

        /// <summary>
        /// Uses Define.CpUrl, or the GetOemUrl result for a row with an OEM code. An empty URL
        /// shows a notice and returns before the credential dialog, whereas a failed browser start
        /// shows the notice in the catch and still goes on to show the credentials.
        /// </summary>
        private void SmiJumpToBelmenia_Click(object sender, EventArgs e)
        {
            int rowIndex = DgvShopList.CurrentCell.RowIndex;

            try
            {
                string oemCode = DgvShopList.Rows[rowIndex].Cells["OemCode"].Value.ToString();

                string url = Define.CpUrl;
                if (!string.IsNullOrEmpty(oemCode))
                {
                    url = BelmeniaReference.Convert.GetOemUrl(oemCode);
                }

                if (string.IsNullOrEmpty(url))
                {
                    MessageBox.Show("URLが未設定です", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Starts the browser's executable directly with the URL as its only argument. Any
                // exception from getting the path or starting the process lands in the catch.
                string exePath = SettingsUtil.GetBrowserExePath();
                Process p = new Process();
                p.StartInfo.FileName = exePath;
                p.StartInfo.Arguments = url;
                p.Start();
                // Disposing releases only the Process object's handle; the started browser keeps
                // running.
                p.Dispose();
            }
            catch
            {
                MessageBox.Show("規定のブラウザを設定してください。", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            string belmeniaId = DgvShopList.Rows[rowIndex].Cells["BelmeniaId"].Value.ToString();
            string belmeniaPass = DgvShopList.Rows[rowIndex].Cells["BelmeniaPass"].Value.ToString();

            // Shown modally with this form as owner and disposed once the user closes it.
            FrmConfirmIdPassDialog f = new FrmConfirmIdPassDialog(belmeniaId, belmeniaPass);
            f.ShowDialog(this);
            f.Dispose();
        }

        /// <summary>
        /// Launches the fixed login URL in the configured browser, then shows this row's LoginId
        /// and LoginPass in FrmConfirmIdPassDialog, even when the launch threw.
        /// </summary>
        private void SmiJumpToGurunavi_Click(object sender, EventArgs e)
        {
            //ぐなびを開く
            try
            {
                string exePath = SettingsUtil.GetBrowserExePath();
                Process p = new Process();
                p.StartInfo.FileName = exePath;
                p.StartInfo.Arguments = "http://pro.gnavi.co.jp/";
                p.Start();
                p.Dispose();
            }
            catch
            {
                MessageBox.Show("規定のブラウザを設定してください。", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // The row is read after the launch, and the modal dialog below blocks this form until
            // it is closed.
            int rowIndex = DgvShopList.CurrentCell.RowIndex;
            string gLoginID = DgvShopList.Rows[rowIndex].Cells["LoginId"].Value.ToString();
            string gLoginPass = DgvShopList.Rows[rowIndex].Cells["LoginPass"].Value.ToString();

            FrmConfirmIdPassDialog f = new FrmConfirmIdPassDialog(gLoginID, gLoginPass);
            f.ShowDialog(this);
            f.Dispose();
        }

        /// <summary>
        /// Works like SmiJumpToGurunavi_Click, with its own login URL and the LoginIdTabelog and
        /// LoginPassTabelog cells.
        /// </summary>
        private void SmiJumpToTabelog_Click(object sender, EventArgs e)
        {
            // 食べログを開く
            try
            {
                string exePath = SettingsUtil.GetBrowserExePath();
                Process p = new Process();
                p.StartInfo.FileName = exePath;
                p.StartInfo.Arguments = "https://owner.tabelog.com/owner_account/login/";
                p.Start();
                p.Dispose();
            }
            catch
            {
                MessageBox.Show("規定のブラウザを設定してください。", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            int rowIndex = DgvShopList.CurrentCell.RowIndex;
            string tLoginID = DgvShopList.Rows[rowIndex].Cells["LoginIdTabelog"].Value.ToString();
            string tLoginPass = DgvShopList.Rows[rowIndex].Cells["LoginPassTabelog"].Value.ToString();

            FrmConfirmIdPassDialog f = new FrmConfirmIdPassDialog(tLoginID, tLoginPass);
            f.ShowDialog(this);
            f.Dispose();
        }

        /// <summary>
        /// Works like SmiJumpToGurunavi_Click, with its own login URL and the LoginIdHotpepper and
        /// LoginPassHotpepper cells.
        /// </summary>
        private void SmiJumpToHotPepper_Click(object sender, EventArgs e)
        {
            // ホットペッパーを開く
            try
            {
                string exePath = SettingsUtil.GetBrowserExePath();
                Process p = new Process();
                p.StartInfo.FileName = exePath;
                p.StartInfo.Arguments = "https://www.cms.hotpepper.jp/CLN/login/";
                p.Start();
                p.Dispose();
            }
            catch
            {
                MessageBox.Show("規定のブラウザを設定してください。", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            int rowIndex = DgvShopList.CurrentCell.RowIndex;
            string hLoginID = DgvShopList.Rows[rowIndex].Cells["LoginIdHotpepper"].Value.ToString();
            string hLoginPass = DgvShopList.Rows[rowIndex].Cells["LoginPassHotpepper"].Value.ToString();

            FrmConfirmIdPassDialog f = new FrmConfirmIdPassDialog(hLoginID, hLoginPass);
            f.ShowDialog(this);
            f.Dispose();
        }

        /// <summary>
        /// Works like SmiJumpToGurunavi_Click, with its own login URL and the LoginIdHitosara and
        /// LoginPassHitosara cells.
        /// </summary>
        private void SmiJumpToHitosara_Click(object sender, EventArgs e)
        {
            // ヒトサラを開く
            try
            {
                string exePath = SettingsUtil.GetBrowserExePath();
                Process p = new Process();
                p.StartInfo.FileName = exePath;
                p.StartInfo.Arguments = "https://owner.hitosara.com/";
                p.Start();
                p.Dispose();
            }
            catch
            {
                MessageBox.Show("規定のブラウザを設定してください。", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            int rowIndex = DgvShopList.CurrentCell.RowIndex;
            string iLoginID = DgvShopList.Rows[rowIndex].Cells["LoginIdHitosara"].Value.ToString();
            string iLoginPass = DgvShopList.Rows[rowIndex].Cells["LoginPassHitosara"].Value.ToString();

            FrmConfirmIdPassDialog f = new FrmConfirmIdPassDialog(iLoginID, iLoginPass);
            f.ShowDialog(this);
            f.Dispose();
        }

        #region ★調査機能
        /// <summary>
        /// GetLog runs on a pool thread so the form stays responsive. The loading picture is docked
        /// to fill and brought to the front to cover the grid, and the continuation hides it on the
        /// UI thread whether GetLog finished or threw, and shows the error when it threw.
        /// </summary>
        private void SmiGetLog_Click(object sender, EventArgs e)
        {
            int rowIndex = DgvShopList.CurrentCell.RowIndex;
            // The No cell holds ShopID in a column typed long in Load, so this unboxing cast
            // matches the stored type.
            long shopId = (long)DgvShopList.Rows[rowIndex].Cells["No"].Value;
            // Needed because PicLoading was added to Controls last, which puts it behind the other
            // controls in z-order.
            PicLoading.BringToFront();
            PicLoading.Visible = true;
            System.Threading.Tasks.Task
                    .Factory.StartNew(() =>
                    {

                        // Runs off the UI thread, so GetLog must not touch this form's controls.
                        Inspection.GetLog(shopId);

                    }).ContinueWith(t =>
                    {
                        PicLoading.Visible = false;
                        if (t.IsFaulted)
                        {
                            // t.Exception is an AggregateException, and its InnerException is the
                            // exception GetLog threw.
                            MessageBox.Show(t.Exception.InnerException.Message);
                        }
                    },
                    System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());


        }
        #endregion
        #endregion

        /// <summary>
        /// Returns when the current cell is cleared, as GetDataFromDB does before it selects row 0
        /// again.
        /// </summary>
        private void DgvShopList_CurrentCellChanged(object sender, EventArgs e)
        {
            if (DgvShopList.CurrentCell == null) return;

            ChangeCellColor();

            int rowIndex = DgvShopList.CurrentCell.RowIndex;
            // Every row is recoloured on each move, and then the new current row is painted cyan
            // over its grey or white.
            DgvShopList.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Cyan;
        }
    }
}
