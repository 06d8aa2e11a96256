namespace TelvaLio
{
    partial class FrmAllShopListDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAllShopListDialog));
            this.BtnClose = new System.Windows.Forms.Button();
            this.DgvShopList = new System.Windows.Forms.DataGridView();
            this.TxtSearchShop = new System.Windows.Forms.TextBox();
            this.BtnSearchShop = new System.Windows.Forms.Button();
            this.CmsRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SmiJumpToBelmenia = new System.Windows.Forms.ToolStripMenuItem();
            this.SmiJumpToGurunavi = new System.Windows.Forms.ToolStripMenuItem();
            this.SmiJumpToTabelog = new System.Windows.Forms.ToolStripMenuItem();
            this.SmiJumpToHotPepper = new System.Windows.Forms.ToolStripMenuItem();
            this.SmiJumpToHitosara = new System.Windows.Forms.ToolStripMenuItem();
            this.SmiGetLog = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.PicLoading = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.DgvShopList)).BeginInit();
            this.CmsRightClick.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // BtnClose
            // 
            this.BtnClose.Location = new System.Drawing.Point(1361, 12);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(96, 32);
            this.BtnClose.TabIndex = 2;
            this.BtnClose.Text = "閉じる";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // DgvShopList
            // 
            this.DgvShopList.AllowUserToAddRows = false;
            this.DgvShopList.AllowUserToResizeColumns = false;
            this.DgvShopList.AllowUserToResizeRows = false;
            this.DgvShopList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.DgvShopList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvShopList.ContextMenuStrip = this.CmsRightClick;
            this.DgvShopList.Location = new System.Drawing.Point(12, 69);
            this.DgvShopList.MultiSelect = false;
            this.DgvShopList.Name = "DgvShopList";
            this.DgvShopList.ReadOnly = true;
            this.DgvShopList.RowTemplate.Height = 21;
            this.DgvShopList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.DgvShopList.Size = new System.Drawing.Size(1465, 320);
            this.DgvShopList.TabIndex = 3;
            this.DgvShopList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvShopList_CellDoubleClick);
            this.DgvShopList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvShopList_CellMouseDown);
            this.DgvShopList.CurrentCellChanged += new System.EventHandler(this.DgvShopList_CurrentCellChanged);
            this.DgvShopList.RowContextMenuStripNeeded += new System.Windows.Forms.DataGridViewRowContextMenuStripNeededEventHandler(this.DgvShopList_RowContextMenuStripNeeded);
            // 
            // TxtSearchShop
            // 
            this.TxtSearchShop.Location = new System.Drawing.Point(15, 12);
            this.TxtSearchShop.Name = "TxtSearchShop";
            this.TxtSearchShop.Size = new System.Drawing.Size(131, 19);
            this.TxtSearchShop.TabIndex = 0;
            this.TxtSearchShop.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtSearchShop_KeyDown);
            // 
            // BtnSearchShop
            // 
            this.BtnSearchShop.Location = new System.Drawing.Point(15, 37);
            this.BtnSearchShop.Name = "BtnSearchShop";
            this.BtnSearchShop.Size = new System.Drawing.Size(131, 23);
            this.BtnSearchShop.TabIndex = 1;
            this.BtnSearchShop.Text = "店舗検索";
            this.BtnSearchShop.UseVisualStyleBackColor = true;
            this.BtnSearchShop.Click += new System.EventHandler(this.BtnSearchShop_Click);
            // 
            // CmsRightClick
            // 
            this.CmsRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SmiJumpToBelmenia,
            this.SmiJumpToGurunavi,
            this.SmiJumpToTabelog,
            this.SmiJumpToHotPepper,
            this.SmiJumpToHitosara,
            this.SmiGetLog});
            this.CmsRightClick.Name = "CmsRightClick";
            this.CmsRightClick.Size = new System.Drawing.Size(180, 136);
            this.CmsRightClick.Opening += new System.ComponentModel.CancelEventHandler(this.CmsRightClick_Opening);
            // 
            // SmiJumpToBelmenia
            // 
            this.SmiJumpToBelmenia.Name = "SmiJumpToBelmenia";
            this.SmiJumpToBelmenia.Size = new System.Drawing.Size(179, 22);
            this.SmiJumpToBelmenia.Text = "更新革命管理画面";
            this.SmiJumpToBelmenia.Click += new System.EventHandler(this.SmiJumpToBelmenia_Click);
            // 
            // SmiJumpToGurunavi
            // 
            this.SmiJumpToGurunavi.Name = "SmiJumpToGurunavi";
            this.SmiJumpToGurunavi.Size = new System.Drawing.Size(179, 22);
            this.SmiJumpToGurunavi.Text = "ぐるなび管理画面";
            this.SmiJumpToGurunavi.Click += new System.EventHandler(this.SmiJumpToGurunavi_Click);
            // 
            // SmiJumpToTabelog
            // 
            this.SmiJumpToTabelog.Name = "SmiJumpToTabelog";
            this.SmiJumpToTabelog.Size = new System.Drawing.Size(179, 22);
            this.SmiJumpToTabelog.Text = "食べログ管理画面";
            this.SmiJumpToTabelog.Click += new System.EventHandler(this.SmiJumpToTabelog_Click);
            // 
            // SmiJumpToHotPepper
            // 
            this.SmiJumpToHotPepper.Name = "SmiJumpToHotPepper";
            this.SmiJumpToHotPepper.Size = new System.Drawing.Size(179, 22);
            this.SmiJumpToHotPepper.Text = "HotPepper管理画面";
            this.SmiJumpToHotPepper.Click += new System.EventHandler(this.SmiJumpToHotPepper_Click);
            // 
            // SmiJumpToHitosara
            // 
            this.SmiJumpToHitosara.Name = "SmiJumpToHitosara";
            this.SmiJumpToHitosara.Size = new System.Drawing.Size(179, 22);
            this.SmiJumpToHitosara.Text = "ヒトサラ管理画面";
            this.SmiJumpToHitosara.Click += new System.EventHandler(this.SmiJumpToHitosara_Click);
            // 
            // SmiGetLog
            // 
            this.SmiGetLog.Name = "SmiGetLog";
            this.SmiGetLog.Size = new System.Drawing.Size(179, 22);
            this.SmiGetLog.Text = "★調査用ログ取得";
            this.SmiGetLog.Click += new System.EventHandler(this.SmiGetLog_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(207, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(379, 12);
            this.label1.TabIndex = 76;
            this.label1.Text = "※店舗行をダブルクリックすると、メイン画面の契約者行にジャンプします。";
            // 
            // PicLoading
            // 
            this.PicLoading.BackColor = System.Drawing.Color.White;
            this.PicLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PicLoading.Image = ((System.Drawing.Image)(resources.GetObject("PicLoading.Image")));
            this.PicLoading.Location = new System.Drawing.Point(0, 0);
            this.PicLoading.Name = "PicLoading";
            this.PicLoading.Size = new System.Drawing.Size(1490, 400);
            this.PicLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PicLoading.TabIndex = 152;
            this.PicLoading.TabStop = false;
            // 
            // FrmAllShopListDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1490, 400);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TxtSearchShop);
            this.Controls.Add(this.BtnSearchShop);
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.DgvShopList);
            this.Controls.Add(this.PicLoading);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1506, 3000);
            this.MinimumSize = new System.Drawing.Size(1506, 438);
            this.Name = "FrmAllShopListDialog";
            this.Text = "全店舗一覧";
            this.Load += new System.EventHandler(this.ShopListDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DgvShopList)).EndInit();
            this.CmsRightClick.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicLoading)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.DataGridView DgvShopList;
        private System.Windows.Forms.TextBox TxtSearchShop;
        private System.Windows.Forms.Button BtnSearchShop;
        private System.Windows.Forms.ContextMenuStrip CmsRightClick;
        private System.Windows.Forms.ToolStripMenuItem SmiJumpToGurunavi;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem SmiJumpToTabelog;
        private System.Windows.Forms.ToolStripMenuItem SmiJumpToHotPepper;
        private System.Windows.Forms.ToolStripMenuItem SmiJumpToHitosara;
        private System.Windows.Forms.ToolStripMenuItem SmiJumpToBelmenia;
        private System.Windows.Forms.ToolStripMenuItem SmiGetLog;
        public System.Windows.Forms.PictureBox PicLoading;
    }
}
