/*
 * Holds the customer master as a dictionary and all shops as one list, read through PhpAccess, and
 * shows them in two grids bound to DataTables. Load must run first: it creates the working
 * folders, reads the tab-separated staff list, builds the table columns and then calls
 * ReloadCustomerList. Moving the current cell in the customer grid refills the shop grid with that
 * customer's shops. The toolbar buttons open the other screens and pass them the shared
 * dictionary, shop list and staff list, or else the current customer or shop.
 */
using BelmeniaReference;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TelvaLio
{
    /// <summary>
    /// メイン画面：顧客一覧と選択中の顧客の店舗、各画面の起動
    /// </summary>
    public class FrmMain : Form
    {
        #region フィールド

        private System.ComponentModel.IContainer components = null;
        public DataGridView DgvCustomerList;
        private DataGridView DgvShopList;
        private TextBox TxtSearchShop;
        private Button BtnAllShopList;
        private Button BtnCopyShop;
        private Button BtnUnFreezeShop;
        private Button BtnKeizokuReport;
        private Button BtnErrorReport;
        private Button BtnGetOshirase;
        private Button BtnBrowserSetting;

        /// <summary>
        /// Keyed by BelmeniaID and replaced by a new dictionary on every reload; GetCurrentCustomer
        /// uses it to map the current grid row back to an entity.
        /// </summary>
        Dictionary<string, CustomerMasterEntity> customerDic = new Dictionary<string, CustomerMasterEntity>();

        /// <summary>
        /// Shops of all customers; ShowShopList filters it by BelmeniaID.
        /// </summary>
        List<ShopMasterEntity> shopList = new List<ShopMasterEntity>();

        /// <summary>
        /// Filled once in Load and never reloaded, unlike customerDic and shopList.
        /// </summary>
        List<Tantousya> tantouList = new List<Tantousya>();

        DataTable customerListDt = new DataTable();

        DataTable shopListDt = new DataTable();

        /// <summary>
        /// 開いている全店舗一覧（開き直すと再読込）
        /// </summary>
        FrmAllShopListDialog allShopListDialog = null;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
        }

        #region イベント

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // ファイルを書き込む前にフォルダを作成
            foreach (string dir in Define.DirList)
            {
                Directory.CreateDirectory(dir);
            }

            SettingsUtil.ApplySettings();

            // 担当者リスト：1行1人、Tantousya のコンストラクタ順にタブ区切り
            foreach (string line in BelmeniaReference.FileAccess.ReadFile(Define.TantouListFilePath).Replace("\r\n", "\n").Split('\n'))
            {
                string[] values = line.Split('\t');
                // Lines with fewer than six fields, such as the empty one after a final newline,
                // are skipped; fields past the sixth are ignored.
                if (values.Length >= 6)
                {
                    tantouList.Add(new Tantousya(values[0], values[1], values[2], values[3], values[4], values[5]));
                }
            }

            customerListDt.Columns.Add("BelmeniaId", typeof(string));
            customerListDt.Columns.Add("Name", typeof(string));
            customerListDt.Columns.Add("EigyoTantouName", typeof(string));
            // Dates are kept as yyyy/MM/dd text, which is year-first and zero-padded, so sorting
            // the text also sorts the dates.
            customerListDt.Columns.Add("KakuninDate", typeof(string));
            customerListDt.Columns.Add("OtameshiEndDate", typeof(string));
            // Binding generates the grid columns from the table, so the Columns[i] settings below
            // work only after this line and follow the order the columns were added in.
            DgvCustomerList.DataSource = customerListDt;
            DgvCustomerList.Columns[0].HeaderText = "ID";
            DgvCustomerList.Columns[1].HeaderText = "契約者名";
            DgvCustomerList.Columns[1].Width = 200;
            DgvCustomerList.Columns[2].HeaderText = "担当者";
            DgvCustomerList.Columns[3].HeaderText = "確認日";
            DgvCustomerList.Columns[4].HeaderText = "お試し終了日";

            // Typed long because BtnCopyShop_Click unboxes this cell with a (long) cast, which
            // fails on any other boxed type.
            shopListDt.Columns.Add("ShopId", typeof(long));
            shopListDt.Columns.Add("ShopName", typeof(string));
            DgvShopList.DataSource = shopListDt;
            DgvShopList.Columns[0].HeaderText = "店舗ID";
            DgvShopList.Columns[1].HeaderText = "店舗名";
            DgvShopList.Columns[1].Width = 200;

            ReloadCustomerList();
        }

        private void DgvCustomerList_CurrentCellChanged(object sender, EventArgs e)
        {
            ShowShopList();
        }

        private void BtnAllShopList_Click(object sender, EventArgs e)
        {
            // A closed modeless form is disposed, so IsDisposed shows whether the dialog is still
            // open; an open one is refreshed and brought to the front rather than opened twice.
            if (allShopListDialog == null || allShopListDialog.IsDisposed)
            {
                allShopListDialog = new FrmAllShopListDialog(customerDic, shopList, TxtSearchShop.Text);
                allShopListDialog.Show(this);
            }
            else
            {
                allShopListDialog.Reload(customerDic, shopList, TxtSearchShop.Text);
                allShopListDialog.Activate();
            }
        }

        private void BtnCopyShop_Click(object sender, EventArgs e)
        {
            if (DgvShopList.CurrentRow == null) return;

            using (CopyShop frm = new CopyShop((long)DgvShopList.CurrentRow.Cells["ShopId"].Value))
            {
                frm.ShowDialog(this);
            }
        }

        private void BtnUnFreezeShop_Click(object sender, EventArgs e)
        {
            CustomerMasterEntity customer = GetCurrentCustomer();
            if (customer == null) return;

            using (FrmUnFreezeShop frm = new FrmUnFreezeShop(customer))
            {
                frm.ShowDialog(this);
            }
        }

        private void BtnKeizokuReport_Click(object sender, EventArgs e)
        {
            // Sorted by grid index so the report gets the rows top to bottom, whatever order
            // SelectedRows holds them in; with nothing selected the list is empty.
            List<DataGridViewRow> rowList = DgvCustomerList.SelectedRows.Cast<DataGridViewRow>().OrderBy(x => x.Index).ToList();

            using (KeizokuReport frm = new KeizokuReport(customerDic, shopList, rowList, tantouList))
            {
                frm.ShowDialog(this);
            }
        }

        private void BtnErrorReport_Click(object sender, EventArgs e)
        {
            using (ErrorReportPaste frm = new ErrorReportPaste(customerDic, shopList, tantouList))
            {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// GetOshirase runs on a pool thread, as SmiGetLog_Click runs GetLog; the button is enabled
        /// again on the UI thread when it ends.
        /// </summary>
        private void BtnGetOshirase_Click(object sender, EventArgs e)
        {
            string folderPath = Define.LogsPath;
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            // Stays disabled until the continuation below, so a second fetch cannot start while
            // one is running.
            BtnGetOshirase.Enabled = false;
            // With no continuation options this runs whether GetOshirase completes or throws, and
            // the captured synchronization context runs it on the UI thread, which owns the
            // button.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                Inspection.GetOshirase(folderPath);
            }).ContinueWith(t =>
            { BtnGetOshirase.Enabled = true; },
            System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnBrowserSetting_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Title = "ブラウザを選択してください";
                if (ofd.ShowDialog(this) != DialogResult.OK) return;

                // 他の設定はそのまま残す
                Settings settings = SettingsUtil.ReadSettings();
                settings.BrowserPath = ofd.FileName;
                SettingsUtil.SaveSettings(settings);
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 顧客一覧を読み込み順に戻し、選択を解除する
        /// </summary>
        public void Reset()
        {
            // An empty Sort string removes the view's sort, so rows return to the order
            // ReloadCustomerList added them in.
            customerListDt.DefaultView.Sort = "";
            DgvCustomerList.ClearSelection();
        }

        /// <summary>
        /// 顧客と店舗をDBから読み直し、両方の一覧を作り直す。選択中の顧客はそのまま。
        /// </summary>
        public void ReloadCustomerList()
        {
            // Read before the tables are rebuilt, because clearing the rows loses the current row.
            CustomerMasterEntity current = GetCurrentCustomer();

            // ToDictionary throws ArgumentException when two customers share a BelmeniaID, which
            // stops the reload here.
            customerDic = PhpAccess.FindCustomerMaster().ToDictionary(x => x.BelmeniaID);
            shopList = PhpAccess.FindShopMaster();

            customerListDt.Rows.Clear();
            foreach (CustomerMasterEntity customer in customerDic.Values)
            {
                customerListDt.Rows.Add(customer.BelmeniaID,
                                        customer.CustomerName,
                                        customer.EigyoTantouName,
                                        customer.KakuninDate.ToString("yyyy/MM/dd"),
                                        customer.OtameshiEndDate.ToString("yyyy/MM/dd"));
            }

            // Rows are searched in display order, which follows any sort, and the first with the
            // same ID becomes current; a customer no longer in the data is not reselected.
            if (current != null)
            {
                foreach (DataGridViewRow row in DgvCustomerList.Rows)
                {
                    if (row.Cells["BelmeniaId"].Value.ToString() == current.BelmeniaID)
                    {
                        DgvCustomerList.CurrentCell = row.Cells[0];
                        break;
                    }
                }
            }
            ShowShopList();
        }

        private CustomerMasterEntity GetCurrentCustomer()
        {
            if (DgvCustomerList.CurrentRow == null) return null;

            string belmeniaId = DgvCustomerList.CurrentRow.Cells["BelmeniaId"].Value.ToString();
            return customerDic.ContainsKey(belmeniaId) ? customerDic[belmeniaId] : null;
        }

        /// <summary>
        /// 選択中の顧客の店舗を並び順で表示
        /// </summary>
        private void ShowShopList()
        {
            // Cleared before the null check, so with no current customer the grid is empty and not
            // left with the previous customer's shops.
            shopListDt.Rows.Clear();

            CustomerMasterEntity customer = GetCurrentCustomer();
            if (customer == null) return;

            // OrderBy is stable, so shops A, B, C with SortNum 2, 1, 2 show as B, A, C.
            foreach (ShopMasterEntity shop in shopList.Where(x => x.BelmeniaID == customer.BelmeniaID).OrderBy(x => x.SortNum))
            {
                shopListDt.Rows.Add(shop.ShopID, shop.ShopName);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// Every toolbar button sits at y 10 and is 100 by 23; callers space them 106 apart, so 168
        /// + 100 leaves a 6-pixel gap before 274.
        /// </summary>
        private Button NewButton(string prmName, string prmText, int prmX, EventHandler prmClick)
        {
            Button button = new Button();
            button.Location = new System.Drawing.Point(prmX, 10);
            button.Name = prmName;
            button.Size = new System.Drawing.Size(100, 23);
            button.Text = prmText;
            button.UseVisualStyleBackColor = true;
            button.Click += prmClick;
            return button;
        }

        /// <summary>
        /// Both grids are anchored top, bottom and left, so resizing the form changes only their
        /// height; the customer grid allows several full rows to be selected, the shop grid one.
        /// </summary>
        private void InitializeComponent()
        {
            this.TxtSearchShop = new System.Windows.Forms.TextBox();
            this.BtnAllShopList = NewButton("BtnAllShopList", "全店舗一覧", 168, this.BtnAllShopList_Click);
            this.BtnCopyShop = NewButton("BtnCopyShop", "店舗のコピー", 274, this.BtnCopyShop_Click);
            this.BtnUnFreezeShop = NewButton("BtnUnFreezeShop", "一部凍結解除", 380, this.BtnUnFreezeShop_Click);
            this.BtnKeizokuReport = NewButton("BtnKeizokuReport", "継続レポート", 486, this.BtnKeizokuReport_Click);
            this.BtnErrorReport = NewButton("BtnErrorReport", "エラー報告まとめ", 592, this.BtnErrorReport_Click);
            this.BtnGetOshirase = NewButton("BtnGetOshirase", "お知らせ取得", 698, this.BtnGetOshirase_Click);
            this.BtnBrowserSetting = NewButton("BtnBrowserSetting", "ブラウザ設定", 804, this.BtnBrowserSetting_Click);
            this.DgvCustomerList = new System.Windows.Forms.DataGridView();
            this.DgvShopList = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.DgvCustomerList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvShopList)).BeginInit();
            this.SuspendLayout();
            // 
            // TxtSearchShop
            // 
            this.TxtSearchShop.Location = new System.Drawing.Point(12, 12);
            this.TxtSearchShop.Name = "TxtSearchShop";
            this.TxtSearchShop.Size = new System.Drawing.Size(150, 19);
            this.TxtSearchShop.TabIndex = 0;
            // 
            // DgvCustomerList
            // 
            this.DgvCustomerList.AllowUserToAddRows = false;
            this.DgvCustomerList.AllowUserToDeleteRows = false;
            this.DgvCustomerList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.DgvCustomerList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvCustomerList.Location = new System.Drawing.Point(12, 45);
            this.DgvCustomerList.Name = "DgvCustomerList";
            this.DgvCustomerList.ReadOnly = true;
            this.DgvCustomerList.RowHeadersVisible = false;
            this.DgvCustomerList.RowTemplate.Height = 21;
            this.DgvCustomerList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DgvCustomerList.Size = new System.Drawing.Size(610, 500);
            this.DgvCustomerList.TabIndex = 8;
            this.DgvCustomerList.CurrentCellChanged += new System.EventHandler(this.DgvCustomerList_CurrentCellChanged);
            // 
            // DgvShopList
            // 
            this.DgvShopList.AllowUserToAddRows = false;
            this.DgvShopList.AllowUserToDeleteRows = false;
            this.DgvShopList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.DgvShopList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvShopList.Location = new System.Drawing.Point(634, 45);
            this.DgvShopList.MultiSelect = false;
            this.DgvShopList.Name = "DgvShopList";
            this.DgvShopList.ReadOnly = true;
            this.DgvShopList.RowHeadersVisible = false;
            this.DgvShopList.RowTemplate.Height = 21;
            this.DgvShopList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DgvShopList.Size = new System.Drawing.Size(310, 500);
            this.DgvShopList.TabIndex = 9;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(956, 557);
            this.Controls.Add(this.TxtSearchShop);
            this.Controls.Add(this.BtnAllShopList);
            this.Controls.Add(this.BtnCopyShop);
            this.Controls.Add(this.BtnUnFreezeShop);
            this.Controls.Add(this.BtnKeizokuReport);
            this.Controls.Add(this.BtnErrorReport);
            this.Controls.Add(this.BtnGetOshirase);
            this.Controls.Add(this.BtnBrowserSetting);
            this.Controls.Add(this.DgvCustomerList);
            this.Controls.Add(this.DgvShopList);
            this.Name = "FrmMain";
            this.Text = "TelvaLio";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DgvCustomerList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvShopList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
