/*
 * A form that lists the customer rows handed over by its caller and lets the user open
 * FrmMailDialog for one of them. The constructor stores the customer dictionary, shop list, source
 * grid rows and staff list. The Load handler then fills the sender combo box from the staff list,
 * restores the saved sender, and copies the source rows into the grid. Clicking a row's button
 * cell gathers that customer's shops and opens the dialog with the selected sender. Clicking a
 * checkbox cell flips its value by hand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BelmeniaReference;

namespace TelvaLio
{
	public class KeizokuReport : Form
	{
		private List<ShopMasterEntity> shopList = new List<ShopMasterEntity>();

		/// <summary>
		/// Keyed by customer ID string; the click handler looks customers up by the grid's ID cell.
		/// </summary>
		public Dictionary<string, CustomerMasterEntity> CustomerDic = new Dictionary<string, CustomerMasterEntity>();

		/// <summary>
		/// Cells of these rows are read by column name, so each row needs BelmeniaId, Name,
		/// EigyoTantouName, KakuninDate and OtameshiEndDate.
		/// </summary>
		private List<DataGridViewRow> TargetRowList = new List<DataGridViewRow>();

		private List<Tantousya> tantouList = new List<Tantousya>();

		private IContainer components = null;

		private Label LblTantou;

		private ComboBox cmbTantou;

		private DataGridView dgvDataList;

		private DataGridViewTextBoxColumn txtBelmeniaId;

		private DataGridViewTextBoxColumn txtCustomerName;

		private DataGridViewTextBoxColumn txtTantouName;

		private DataGridViewTextBoxColumn kakuninDate;

		private DataGridViewTextBoxColumn OtameshiEndDate;

		private DataGridViewButtonColumn btnCreateMail;

		private DataGridViewCheckBoxColumn chkCheck;

		public KeizokuReport()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Only references are stored; nothing is read until the Load event fires.
		/// </summary>
		public KeizokuReport(Dictionary<string, CustomerMasterEntity> prmDic, List<ShopMasterEntity> prmShopList, List<DataGridViewRow> prmRowList, List<Tantousya> prmTantouList)
		{
			this.InitializeComponent();
			this.CustomerDic = prmDic;
			this.shopList = prmShopList;
			this.TargetRowList = prmRowList;
			this.tantouList = prmTantouList;
		}

		private void KeizokuReport_Load(object sender, EventArgs e)
		{
			DataTable dataTable = new DataTable();
			// Both columns hold RealName, so SelectedValue is the staff name string itself.
			dataTable.Columns.Add("key", Type.GetType("System.String"));
			dataTable.Columns.Add("value", Type.GetType("System.String"));
			foreach (Tantousya item in this.tantouList)
			{
				dataTable.Rows.Add(item.RealName, item.RealName);
			}
			this.cmbTantou.DisplayMember = "key";
			this.cmbTantou.ValueMember = "value";
			this.cmbTantou.DataSource = dataTable;
			// A saved name is selected only if it equals a RealName in the list; otherwise the first
			// entry is.
			string savedTantou = FileAccess.ReadFile(Define.TantouSavePath);
			if (savedTantou != "" && this.tantouList.Exists(x => x.RealName == savedTantou))
			{
				this.cmbTantou.SelectedValue = savedTantou;
			}
			else
			{
				// Index 0 exists only if the staff list has at least one entry.
				this.cmbTantou.SelectedIndex = 0;
			}
			this.SetDataToGrid();
		}

		private void SetDataToGrid()
		{
			this.dgvDataList.Rows.Clear();
			int rowIndex = 0;
			foreach (DataGridViewRow targetRow in this.TargetRowList)
			{
				this.dgvDataList.Rows.Add();
				// Each source cell's Value must be non-null, or ToString throws.
				string id = targetRow.Cells["BelmeniaId"].Value.ToString();
				string customerName = targetRow.Cells["Name"].Value.ToString();
				string tantouName = targetRow.Cells["EigyoTantouName"].Value.ToString();
				string confirmDate = targetRow.Cells["KakuninDate"].Value.ToString();
				string trialEndDate = targetRow.Cells["OtameshiEndDate"].Value.ToString();
				// Indices 0–4 follow the column order set in InitializeComponent; index 5 is the
				// button column, whose text comes from the column.
				this.dgvDataList.Rows[rowIndex].Cells[0].Value = id;
				this.dgvDataList.Rows[rowIndex].Cells[1].Value = customerName;
				this.dgvDataList.Rows[rowIndex].Cells[2].Value = tantouName;
				this.dgvDataList.Rows[rowIndex].Cells[3].Value = confirmDate;
				this.dgvDataList.Rows[rowIndex].Cells[4].Value = trialEndDate;
				// Seeding false lets the bool cast in the click handler succeed on first toggle.
				this.dgvDataList.Rows[rowIndex].Cells[6].Value = false;
				rowIndex++;
			}
		}

		private void BtnClose_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void DgvDataList_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// Header clicks arrive with RowIndex -1.
			if (e.RowIndex < 0)
			{
				return;
			}
			if (e.ColumnIndex == 6)
			{
				// The grid is ReadOnly, so the checkbox does not change by itself; this flips it.
				this.dgvDataList.Rows[e.RowIndex].Cells[6].Value = !(bool)this.dgvDataList.Rows[e.RowIndex].Cells[6].Value;
				return;
			}
			if (e.ColumnIndex != 5)
			{
				return;
			}
			string customerId = this.dgvDataList.Rows[e.RowIndex].Cells[0].Value.ToString();
			// Matches by ID: if the row's customer has an address that fails Check.IsMailAddress,
			// the click does nothing and shows no message.
			foreach (CustomerMasterEntity customer in this.CustomerDic.Values)
			{
				if (customer.BelmeniaID == customerId && !Check.IsMailAddress(customer.CustomerMail))
				{
					return;
				}
			}
			CustomerMasterEntity customerMasterEntity = null;
			if (this.CustomerDic.ContainsKey(customerId))
			{
				customerMasterEntity = this.CustomerDic[customerId];
			}
			if (customerMasterEntity == null)
			{
				MessageBox.Show("顧客名が見つかりません");
				return;
			}
			// Example: a customer with ID "A1" gets every shop whose BelmeniaID is "A1", possibly
			// none.
			List<ShopMasterEntity> shops = new List<ShopMasterEntity>();
			foreach (ShopMasterEntity shop in this.shopList)
			{
				if (shop.BelmeniaID == customerMasterEntity.BelmeniaID)
				{
					shops.Add(shop);
				}
			}
			FrmMailDialog frmMailDialog = new FrmMailDialog(customerMasterEntity, shops, this.cmbTantou.SelectedValue.ToString(), this.tantouList);
			frmMailDialog.ShowDialog(this);
			// A form shown with ShowDialog is not disposed on close, so it is disposed here.
			frmMailDialog.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The AddRange order fixes the column indices 0–6 that both handlers use.
		/// </summary>
		private void InitializeComponent()
		{
			this.LblTantou = new System.Windows.Forms.Label();
			this.cmbTantou = new System.Windows.Forms.ComboBox();
			this.dgvDataList = new System.Windows.Forms.DataGridView();
			this.txtBelmeniaId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.txtCustomerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.txtTantouName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.kakuninDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.OtameshiEndDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnCreateMail = new System.Windows.Forms.DataGridViewButtonColumn();
			this.chkCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			((System.ComponentModel.ISupportInitialize)this.dgvDataList).BeginInit();
			this.SuspendLayout();
			this.LblTantou.AutoSize = true;
			this.LblTantou.Font = new System.Drawing.Font("MS UI Gothic", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
			this.LblTantou.Location = new System.Drawing.Point(12, 9);
			this.LblTantou.Name = "LblTantou";
			this.LblTantou.Size = new System.Drawing.Size(70, 12);
			this.LblTantou.TabIndex = 173;
			this.LblTantou.Text = "送信者選択";
			this.cmbTantou.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTantou.FormattingEnabled = true;
			this.cmbTantou.Location = new System.Drawing.Point(83, 6);
			this.cmbTantou.Name = "cmbTantou";
			this.cmbTantou.Size = new System.Drawing.Size(105, 20);
			this.cmbTantou.TabIndex = 172;
			this.dgvDataList.AllowUserToAddRows = false;
			this.dgvDataList.AllowUserToDeleteRows = false;
			this.dgvDataList.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom);
			this.dgvDataList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDataList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
			{
				this.txtBelmeniaId,
				this.txtCustomerName,
				this.txtTantouName,
				this.kakuninDate,
				this.OtameshiEndDate,
				this.btnCreateMail,
				this.chkCheck
			});
			this.dgvDataList.Location = new System.Drawing.Point(12, 47);
			this.dgvDataList.MaximumSize = new System.Drawing.Size(675, 3000);
			this.dgvDataList.MinimumSize = new System.Drawing.Size(675, 427);
			this.dgvDataList.Name = "dgvDataList";
			this.dgvDataList.ReadOnly = true;
			this.dgvDataList.RowHeadersVisible = false;
			this.dgvDataList.RowTemplate.Height = 21;
			this.dgvDataList.Size = new System.Drawing.Size(675, 427);
			this.dgvDataList.TabIndex = 174;
			this.dgvDataList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(DgvDataList_CellContentClick);
			this.txtBelmeniaId.HeaderText = "ID";
			this.txtBelmeniaId.Name = "txtBelmeniaId";
			this.txtBelmeniaId.ReadOnly = true;
			this.txtCustomerName.HeaderText = "契約者";
			this.txtCustomerName.Name = "txtCustomerName";
			this.txtCustomerName.ReadOnly = true;
			this.txtCustomerName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.txtCustomerName.Width = 200;
			this.txtTantouName.HeaderText = "担当者";
			this.txtTantouName.Name = "txtTantouName";
			this.txtTantouName.ReadOnly = true;
			this.txtTantouName.Width = 75;
			this.kakuninDate.HeaderText = "確認日";
			this.kakuninDate.Name = "kakuninDate";
			this.kakuninDate.ReadOnly = true;
			this.kakuninDate.Width = 75;
			this.OtameshiEndDate.HeaderText = "お試し終了日";
			this.OtameshiEndDate.Name = "OtameshiEndDate";
			this.OtameshiEndDate.ReadOnly = true;
			this.OtameshiEndDate.Width = 75;
			this.btnCreateMail.HeaderText = "";
			this.btnCreateMail.Name = "btnCreateMail";
			this.btnCreateMail.ReadOnly = true;
			this.btnCreateMail.Text = "作成";
			this.btnCreateMail.UseColumnTextForButtonValue = true;
			this.btnCreateMail.Width = 80;
			this.chkCheck.HeaderText = "";
			this.chkCheck.Name = "chkCheck";
			this.chkCheck.ReadOnly = true;
			this.chkCheck.Width = 50;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(699, 484);
			base.Controls.Add(this.dgvDataList);
			base.Controls.Add(this.LblTantou);
			base.Controls.Add(this.cmbTantou);
			base.MaximumSize = new System.Drawing.Size(715, 3000);
			base.MinimumSize = new System.Drawing.Size(715, 523);
			base.Name = "KeizokuReport";
			this.Text = "エラー報告まとめ";
			base.Load += new System.EventHandler(KeizokuReport_Load);
			((System.ComponentModel.ISupportInitialize)this.dgvDataList).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
