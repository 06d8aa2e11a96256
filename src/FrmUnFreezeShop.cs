/*
 * Moves shops registered under BID0000000 onto the given customer's account and renumbers that
 * customer's shop order. On load it reads both the customer's shops and the BID0000000 shops. The
 * left grid lists the BID0000000 shops with check boxes, and the right grid starts with the
 * customer's own shops. "Select" adds the checked shops to the right list in SortNum order, and
 * the arrow buttons reorder it. "Commit" then reassigns only the added shops, raises the
 * customer's shop count and writes SortNum 1..n in grid order.
 */
using BelmeniaReference;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TelvaLio
{
  public class FrmUnFreezeShop : Form
  {
    /// <summary>
    /// Row where the next Search starts. It moves past a name match so that repeated searches step
    /// through matches, and it goes back to 0 on an exact ID match, at the end of the list or on
    /// any non-Enter key.
    /// </summary>
    private int SearchRowIndex = 0;
    private IContainer components = null;
    private DataGridView DgvShopList;
    private Button btnConfirm;
    private TextBox txtSearch;
    private Button btnSearch;
    private DataGridView DgvConfirm;
    private Button btnCommit;
    private Label label1;
    private Label lblCustomerName;
    private Label lblBelmeniaId;
    private Label label2;
    private Button btnClear;
    private Button btnUp;
    private Button btnDown;
    /// <summary>
    /// Set only by the parameterized constructor. Load reads its BelmeniaID at once, so the
    /// parameterless constructor alone does not give a usable form.
    /// </summary>
    private CustomerMasterEntity CustomerInfo { get; set; }

    /// <summary>
    /// The customer's shops as loaded. Clear rebuilds the right grid from it, and btnCommit
    /// compares its count with ConfirmShopList to see whether anything was added.
    /// </summary>
    private List<ShopMasterEntity> ShopList { get; set; }

    private List<ShopMasterEntity> FreezeShopList { get; set; }

    /// <summary>
    /// Source of the left grid; DgvShopList_CellContentClick toggles each row's Chk.
    /// </summary>
    private BindingList<ShopData> SelectShopList { get; set; }

    /// <summary>
    /// Source of the right grid. Clear and btnConfirm_Click replace the whole list rather than
    /// editing it, so each of them rebinds DgvConfirm.DataSource.
    /// </summary>
    private BindingList<UnFreezeShopConfirmData> ConfirmShopList { get; set; }

    public FrmUnFreezeShop()
    {
      this.InitializeComponent();
    }

    public FrmUnFreezeShop(CustomerMasterEntity prmCustomerInfo)
    {
      this.InitializeComponent();
      this.CustomerInfo = prmCustomerInfo;
    }

    private void FrmUnFreezeShop_Load(object sender, EventArgs e)
    {
      using (DBAccess dbAccess = new DBAccess())
        this.ShopList = dbAccess.SelectShopMaster(this.CustomerInfo.BelmeniaID);
      this.lblBelmeniaId.Text = this.CustomerInfo.BelmeniaID;
      this.lblCustomerName.Text = this.CustomerInfo.CustomerName;
      this.SelectShopList = new BindingList<ShopData>();
      this.FreezeShopList = new List<ShopMasterEntity>();
      // Replaces the empty list created just above with the shops registered under BID0000000.
      using (DBAccess dbAccess = new DBAccess())
        this.FreezeShopList = dbAccess.SelectShopMaster("BID0000000");
      foreach (ShopMasterEntity freezeShop in this.FreezeShopList)
      {
        ShopData shopData = new ShopData();
        shopData.ShopId = freezeShop.ShopID;
        shopData.ShopName = freezeShop.ShopName;
        shopData.SortNum = freezeShop.SortNum;
        this.SelectShopList.Add(shopData);
      }
      this.DgvShopList.DataSource = this.SelectShopList;
      this.DgvShopList.RowHeadersVisible = false;
      this.DgvShopList.ColumnHeadersVisible = true;
      this.DgvShopList.Columns[0].Width = 30;
      this.DgvShopList.Columns[0].HeaderText = "";
      this.DgvShopList.Columns[1].Width = 50;
      this.DgvShopList.Columns[1].HeaderText = "ID";
      this.DgvShopList.Columns[2].Width = 200;
      this.DgvShopList.Columns[2].HeaderText = "店舗名";
      this.DgvShopList.Columns[3].Width = 50;
      this.DgvShopList.Columns[3].HeaderText = "並";
      this.Clear();
      this.DgvConfirm.DataSource = this.ConfirmShopList;
      this.DgvConfirm.RowHeadersVisible = false;
      this.DgvConfirm.ColumnHeadersVisible = true;
      this.DgvConfirm.Columns[0].Width = 30;
      this.DgvConfirm.Columns[0].HeaderText = "ID";
      this.DgvConfirm.Columns[1].Width = 200;
      this.DgvConfirm.Columns[1].HeaderText = "店舗名";
      this.DgvConfirm.Columns[2].Width = 50;
      this.DgvConfirm.Columns[2].HeaderText = "並";
      this.DgvConfirm.Columns[3].Width = 100;
      this.DgvConfirm.Columns[3].HeaderText = "";
    }

    /// <summary>
    /// Each press starts from Clear, so an earlier selection is dropped and the list becomes the
    /// customer's shops plus every checked shop. OrderBy is stable, so on equal SortNum the
    /// customer's shop stays first. For example, customer shops 1,2,3 and a picked shop 2 give 1, 2
    /// (customer), 2 (picked), 3.
    /// </summary>
    private void btnConfirm_Click(object sender, EventArgs e)
    {
      this.Clear();
      List<UnFreezeShopConfirmData> list = this.ConfirmShopList.ToList();
      foreach (ShopData selectShop in this.SelectShopList)
      {
        if (selectShop.Chk)
        {
          UnFreezeShopConfirmData shopConfirmData = new UnFreezeShopConfirmData();
          shopConfirmData.ShopId = selectShop.ShopId;
          shopConfirmData.ShopName = selectShop.ShopName;
          shopConfirmData.SortNum = selectShop.SortNum;
          // This tag is the only mark that btnCommit_Click uses to tell picked shops from the
          // customer's own.
          shopConfirmData.BelmeniaId = "BID0000000";
          list.Add(shopConfirmData);
        }
      }
      List<UnFreezeShopConfirmData> orderedList = list.OrderBy(x => x.SortNum).ToList();
      this.ConfirmShopList = new BindingList<UnFreezeShopConfirmData>();
      orderedList.ForEach(data => this.ConfirmShopList.Add(data));
      this.DgvConfirm.DataSource = this.ConfirmShopList;
    }

    private void btnClear_Click(object sender, EventArgs e)
    {
      this.Clear();
    }

    /// <summary>
    /// Resets the right grid to just the customer's shops. These rows leave BelmeniaId unset, so a
    /// commit never reassigns them.
    /// </summary>
    private void Clear()
    {
      this.ConfirmShopList = new BindingList<UnFreezeShopConfirmData>();
      foreach (ShopMasterEntity shop in this.ShopList)
      {
        UnFreezeShopConfirmData shopConfirmData = new UnFreezeShopConfirmData();
        shopConfirmData.ShopId = shop.ShopID;
        shopConfirmData.ShopName = shop.ShopName;
        shopConfirmData.SortNum = shop.SortNum;
        this.ConfirmShopList.Add(shopConfirmData);
      }
      this.DgvConfirm.DataSource = this.ConfirmShopList;
    }

    private void btnCommit_Click(object sender, EventArgs e)
    {
      // btnConfirm_Click only ever adds rows to the customer's shops, so equal counts mean no shop
      // was picked.
      if (this.ConfirmShopList.Count == this.ShopList.Count)
      {
        MessageBox.Show("対象店舗が選択されていません");
      }
      else
      {
        DialogResult result = MessageBox.Show("この並び順で、一部凍結解除します。よろしいですか?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        if (result != DialogResult.Yes)
          return;
        Log.Output(Log.LogKindInfo, this.CustomerInfo.CustomerName + "[" + this.CustomerInfo.BelmeniaID + "]一部凍結解除開始----", "", false);
        using (DBAccess dbAccess = new DBAccess())
        {
          foreach (UnFreezeShopConfirmData shopConfirmData in this.ConfirmShopList)
          {
            // Only rows tagged by btnConfirm_Click are reassigned. The customer's existing rows
            // have no BelmeniaId and are left alone.
            if (shopConfirmData.BelmeniaId == "BID0000000")
            {
              dbAccess.UpdateShopBelmeniaId(shopConfirmData.ShopId, this.CustomerInfo.BelmeniaID);
              Log.Output(Log.LogKindInfo, string.Format("一部凍結解除[({0}){1}]", shopConfirmData.ShopId, shopConfirmData.ShopName), "", false);
            }
          }
          // Adds one shop per tagged row; for example, ShopNum 3 with two picked shops becomes 5.
          int newShopNum = this.CustomerInfo.ShopNum + this.ConfirmShopList.Count(x => x.BelmeniaId == "BID0000000");
          dbAccess.ChangeShopNum(this.CustomerInfo.BelmeniaID, newShopNum);
          Log.Output(Log.LogKindInfo, string.Format("店舗数変更[{0}⇒{1}", this.CustomerInfo.ShopNum, newShopNum), "", false);
          Log.Output(Log.LogKindInfo, "変更後の並び順[" + string.Join(",", this.ConfirmShopList.Select(x => x.ShopId)) + "]", "", false);
          // Numbers the rows 1..n in their current grid order and writes only rows whose stored
          // SortNum differs. For example, SortNum values [1,2,2,3] lead to writes of 3 for the
          // third row and 4 for the fourth.
          int sortNum = 1;
          foreach (UnFreezeShopConfirmData shopConfirmData in this.ConfirmShopList)
          {
            if (shopConfirmData.SortNum != sortNum)
              dbAccess.UpdateShopSortNum(shopConfirmData.ShopId, sortNum);
            ++sortNum;
          }
        }
        Log.Output(Log.LogKindInfo, this.CustomerInfo.CustomerName + "[" + this.CustomerInfo.BelmeniaID + "]一部凍結解除終了----", "", false);
        MessageBox.Show("一部凍結解除処理を完了しました");
        ((FrmMain) this.Owner).ReloadCustomerList();
        this.Close();
      }
    }

    private void btnSearch_Click(object sender, EventArgs e)
    {
      this.Search();
    }

    /// <summary>
    /// Enter runs Search; any other key resets the start row, so edited text is searched from the
    /// top again.
    /// </summary>
    private void txtSearch_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
        this.Search();
      else
        this.SearchRowIndex = 0;
    }

    /// <summary>
    /// For each row from SearchRowIndex on, it first checks for an exact ID match and then for a
    /// name containing the text. An ID match ends the stepping; a name match resumes from the next
    /// row. If nothing matches before the end, it shows a message and returns to the first row.
    /// </summary>
    private void Search()
    {
      string searchText = this.txtSearch.Text;
      // This guard also keeps the final jump to row 0 from running on an empty grid.
      if (string.IsNullOrEmpty(searchText) || this.DgvShopList.Rows.Count <= 0)
        return;
      for (int index = this.SearchRowIndex; index < this.DgvShopList.Rows.Count; ++index)
      {
        DataGridViewRow row = this.DgvShopList.Rows[index];
        if (row.Cells[1].Value.ToString() == searchText)
        {
          this.DgvShopList.CurrentCell = this.DgvShopList[0, index];
          this.SearchRowIndex = 0;
          return;
        }
        if (row.Cells[2].Value.ToString().Contains(searchText))
        {
          this.DgvShopList.CurrentCell = this.DgvShopList[0, index];
          this.SearchRowIndex = index + 1;
          return;
        }
      }
      MessageBox.Show("終端まで検索しました");
      this.SearchRowIndex = 0;
      this.DgvShopList.CurrentCell = this.DgvShopList[0, 0];
    }

    /// <summary>
    /// Swaps the current row with the one above it. Assigning through the BindingList indexer
    /// raises ListChanged, so the grid redraws, and the selection then follows the moved row.
    /// </summary>
    private void btnUp_Click(object sender, EventArgs e)
    {
      if (this.DgvConfirm.CurrentRow == null)
        return;
      int currentIndex = this.DgvConfirm.CurrentRow.Index;
      if (currentIndex <= 0)
        return;
      int swapIndex = currentIndex - 1;
      UnFreezeShopConfirmData shopConfirmData = this.ConfirmShopList[swapIndex];
      this.ConfirmShopList[swapIndex] = this.ConfirmShopList[currentIndex];
      this.ConfirmShopList[currentIndex] = shopConfirmData;
      this.DgvConfirm.CurrentCell = this.DgvConfirm[0, swapIndex];
    }

    private void btnDown_Click(object sender, EventArgs e)
    {
      if (this.DgvConfirm.CurrentRow == null)
        return;
      int currentIndex = this.DgvConfirm.CurrentRow.Index;
      // The last row cannot move down; Rows.Count matches the list because user-added rows are
      // turned off.
      if (currentIndex >= this.DgvConfirm.Rows.Count - 1)
        return;
      int swapIndex = currentIndex + 1;
      UnFreezeShopConfirmData shopConfirmData = this.ConfirmShopList[swapIndex];
      this.ConfirmShopList[swapIndex] = this.ConfirmShopList[currentIndex];
      this.ConfirmShopList[currentIndex] = shopConfirmData;
      this.DgvConfirm.CurrentCell = this.DgvConfirm[0, swapIndex];
    }

    /// <summary>
    /// The grid is ReadOnly, so the check box in column 0 (Chk) is toggled here in code. Clicks on
    /// the header row (index -1) and on other columns are ignored.
    /// </summary>
    private void DgvShopList_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex < 0 || e.ColumnIndex != 0)
        return;
      this.DgvShopList[0, e.RowIndex].Value = !(bool) this.DgvShopList[0, e.RowIndex].Value;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout and attaches every event handler, including Load, which does the data
    /// setup.
    /// </summary>
    private void InitializeComponent()
    {
      this.DgvShopList = new DataGridView();
      this.btnConfirm = new Button();
      this.txtSearch = new TextBox();
      this.btnSearch = new Button();
      this.DgvConfirm = new DataGridView();
      this.btnCommit = new Button();
      this.label1 = new Label();
      this.lblCustomerName = new Label();
      this.lblBelmeniaId = new Label();
      this.label2 = new Label();
      this.btnClear = new Button();
      this.btnUp = new Button();
      this.btnDown = new Button();
      ((ISupportInitialize) this.DgvShopList).BeginInit();
      ((ISupportInitialize) this.DgvConfirm).BeginInit();
      this.SuspendLayout();
      this.DgvShopList.AllowUserToAddRows = false;
      this.DgvShopList.AllowUserToDeleteRows = false;
      this.DgvShopList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
      this.DgvShopList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.DgvShopList.Location = new Point(12, 128);
      this.DgvShopList.Name = "DgvShopList";
      this.DgvShopList.ReadOnly = true;
      this.DgvShopList.RowTemplate.Height = 21;
      this.DgvShopList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.DgvShopList.Size = new Size(360, 310);
      this.DgvShopList.TabIndex = 1;
      this.DgvShopList.CellContentClick += new DataGridViewCellEventHandler(this.DgvShopList_CellContentClick);
      this.btnConfirm.Font = new Font("MS UI Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte) 128);
      this.btnConfirm.Location = new Point(297, 70);
      this.btnConfirm.Name = "btnConfirm";
      this.btnConfirm.Size = new Size(75, 23);
      this.btnConfirm.TabIndex = 2;
      this.btnConfirm.Text = "選択";
      this.btnConfirm.UseVisualStyleBackColor = true;
      this.btnConfirm.Click += new EventHandler(this.btnConfirm_Click);
      this.txtSearch.Location = new Point(12, 101);
      this.txtSearch.Name = "txtSearch";
      this.txtSearch.Size = new Size(279, 19);
      this.txtSearch.TabIndex = 99;
      this.txtSearch.KeyDown += new KeyEventHandler(this.txtSearch_KeyDown);
      this.btnSearch.Location = new Point(297, 99);
      this.btnSearch.Name = "btnSearch";
      this.btnSearch.Size = new Size(75, 23);
      this.btnSearch.TabIndex = 100;
      this.btnSearch.Text = "検索";
      this.btnSearch.UseVisualStyleBackColor = true;
      this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
      this.DgvConfirm.AllowUserToAddRows = false;
      this.DgvConfirm.AllowUserToDeleteRows = false;
      this.DgvConfirm.AllowUserToOrderColumns = true;
      this.DgvConfirm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
      this.DgvConfirm.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.DgvConfirm.Location = new Point(445, 128);
      this.DgvConfirm.Name = "DgvConfirm";
      this.DgvConfirm.ReadOnly = true;
      this.DgvConfirm.RowTemplate.Height = 21;
      this.DgvConfirm.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.DgvConfirm.Size = new Size(420, 310);
      this.DgvConfirm.TabIndex = 101;
      this.btnCommit.BackColor = Color.Red;
      this.btnCommit.Font = new Font("MS UI Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte) 128);
      this.btnCommit.ForeColor = Color.White;
      this.btnCommit.Location = new Point(445, 82);
      this.btnCommit.Name = "btnCommit";
      this.btnCommit.Size = new Size(136, 40);
      this.btnCommit.TabIndex = 102;
      this.btnCommit.Text = "一部凍結解除\u3000実行";
      this.btnCommit.UseVisualStyleBackColor = false;
      this.btnCommit.Click += new EventHandler(this.btnCommit_Click);
      this.label1.AutoSize = true;
      this.label1.Location = new Point(387, 34);
      this.label1.Name = "label1";
      this.label1.Size = new Size(324, 36);
      this.label1.TabIndex = 103;
      this.label1.Text = "1. 左側のリストで解除対象店舗をチェックし、「選択」ボタンをクリック。\r\n2. 並び順が元に戻るように調整します。\r\n3. 「実行」ボタンクリックで一部凍結解除されます。";
      this.lblCustomerName.AutoSize = true;
      this.lblCustomerName.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte) 128);
      this.lblCustomerName.Location = new Point(126, 9);
      this.lblCustomerName.Name = "lblCustomerName";
      this.lblCustomerName.Size = new Size(52, 16);
      this.lblCustomerName.TabIndex = 105;
      this.lblCustomerName.Text = "label2";
      this.lblBelmeniaId.AutoSize = true;
      this.lblBelmeniaId.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte) 128);
      this.lblBelmeniaId.Location = new Point(12, 9);
      this.lblBelmeniaId.Name = "lblBelmeniaId";
      this.lblBelmeniaId.Size = new Size(91, 16);
      this.lblBelmeniaId.TabIndex = 104;
      this.lblBelmeniaId.Text = "BIDxxxxxxx";
      this.label2.AutoSize = true;
      this.label2.Location = new Point(15, 82);
      this.label2.Name = "label2";
      this.label2.Size = new Size(214, 12);
      this.label2.TabIndex = 106;
      this.label2.Text = "BID0000000に登録されている店舗一覧です";
      this.btnClear.Location = new Point(601, 98);
      this.btnClear.Name = "btnClear";
      this.btnClear.Size = new Size(75, 23);
      this.btnClear.TabIndex = 107;
      this.btnClear.Text = "クリア";
      this.btnClear.UseVisualStyleBackColor = true;
      this.btnClear.Click += new EventHandler(this.btnClear_Click);
      this.btnUp.Font = new Font("MS UI Gothic", 18f, FontStyle.Bold, GraphicsUnit.Point, (byte) 128);
      this.btnUp.Location = new Point(886, 238);
      this.btnUp.Name = "btnUp";
      this.btnUp.Size = new Size(38, 39);
      this.btnUp.TabIndex = 108;
      this.btnUp.Text = "⇧";
      this.btnUp.UseVisualStyleBackColor = true;
      this.btnUp.Click += new EventHandler(this.btnUp_Click);
      this.btnDown.Font = new Font("MS UI Gothic", 18f, FontStyle.Bold, GraphicsUnit.Point, (byte) 128);
      this.btnDown.Location = new Point(886, 303);
      this.btnDown.Name = "btnDown";
      this.btnDown.Size = new Size(38, 39);
      this.btnDown.TabIndex = 109;
      this.btnDown.Text = "⇩";
      this.btnDown.UseVisualStyleBackColor = true;
      this.btnDown.Click += new EventHandler(this.btnDown_Click);
      this.AutoScaleDimensions = new SizeF(6f, 12f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(942, 450);
      this.Controls.Add(this.btnDown);
      this.Controls.Add(this.btnUp);
      this.Controls.Add(this.btnClear);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.lblCustomerName);
      this.Controls.Add(this.lblBelmeniaId);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.btnCommit);
      this.Controls.Add(this.DgvConfirm);
      this.Controls.Add(this.btnSearch);
      this.Controls.Add(this.txtSearch);
      this.Controls.Add(this.btnConfirm);
      this.Controls.Add(this.DgvShopList);
      this.MaximumSize = new Size(958, 3000);
      this.MinimumSize = new Size(958, 489);
      this.Name = nameof (FrmUnFreezeShop);
      this.Text = "一部凍結解除";
      this.Load += new EventHandler(this.FrmUnFreezeShop_Load);
      ((ISupportInitialize) this.DgvShopList).EndInit();
      ((ISupportInitialize) this.DgvConfirm).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Row of the left grid; its property order gives the column order that Load sets up by index.
    /// </summary>
    public class ShopData
    {
      public bool Chk { get; set; }

      public long ShopId { get; set; }

      public string ShopName { get; set; }

      public int SortNum { get; set; }
    }

    /// <summary>
    /// Row of the confirm grid. BelmeniaId is set only on shops picked from the holding account.
    /// </summary>
    public class UnFreezeShopConfirmData
    {
      public long ShopId { get; set; }

      public string ShopName { get; set; }

      /// <summary>
      /// SortNum as read at load; btnCommit_Click compares it with the row's new position to skip
      /// unchanged rows.
      /// </summary>
      public int SortNum { get; set; }

      public string BelmeniaId { get; set; }
    }
  }
}
