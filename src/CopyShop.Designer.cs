namespace TelvaLio
{
    partial class CopyShop
    {
        private System.Windows.Forms.TextBox txtShopId;
        private System.Windows.Forms.Label lblInputShopId;
        private System.Windows.Forms.Label lblSrcBelmeniaId;
        private System.Windows.Forms.Label lblSrcShopId;
        private System.Windows.Forms.Label lblDstBelmeniaId;
        private System.Windows.Forms.Label lblDstShopId;
        private System.Windows.Forms.Button BtnRegist;
        private System.Windows.Forms.Label lblSrcCustomerName;
        private System.Windows.Forms.Label lblSrcShopName;
        private System.Windows.Forms.Label lblDstShopName;
        private System.Windows.Forms.Label lblDstCustomerName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblAnotation;
        private System.Windows.Forms.Label lblAnotation2;
        public System.Windows.Forms.PictureBox PicLoading;
        private System.ComponentModel.BackgroundWorker bgwCopy;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyShop));
            this.txtShopId = new System.Windows.Forms.TextBox();
            this.lblInputShopId = new System.Windows.Forms.Label();
            this.lblSrcBelmeniaId = new System.Windows.Forms.Label();
            this.lblSrcShopId = new System.Windows.Forms.Label();
            this.lblDstBelmeniaId = new System.Windows.Forms.Label();
            this.lblDstShopId = new System.Windows.Forms.Label();
            this.BtnRegist = new System.Windows.Forms.Button();
            this.lblSrcCustomerName = new System.Windows.Forms.Label();
            this.lblSrcShopName = new System.Windows.Forms.Label();
            this.lblDstShopName = new System.Windows.Forms.Label();
            this.lblDstCustomerName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblAnotation = new System.Windows.Forms.Label();
            this.lblAnotation2 = new System.Windows.Forms.Label();
            this.PicLoading = new System.Windows.Forms.PictureBox();
            this.bgwCopy = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.PicLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // txtShopId
            // 
            this.txtShopId.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.txtShopId.Location = new System.Drawing.Point(12, 68);
            this.txtShopId.Name = "txtShopId";
            this.txtShopId.Size = new System.Drawing.Size(100, 19);
            this.txtShopId.TabIndex = 0;
            this.txtShopId.TextChanged += new System.EventHandler(this.TxtShopId_TextChanged);
            this.txtShopId.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TxtShopId_MouseDown);
            // 
            // lblInputShopId
            // 
            this.lblInputShopId.AutoSize = true;
            this.lblInputShopId.Location = new System.Drawing.Point(15, 53);
            this.lblInputShopId.Name = "lblInputShopId";
            this.lblInputShopId.Size = new System.Drawing.Size(173, 12);
            this.lblInputShopId.TabIndex = 1;
            this.lblInputShopId.Text = "コピー先の店舗IDを入力してください";
            // 
            // lblSrcBelmeniaId
            // 
            this.lblSrcBelmeniaId.AutoSize = true;
            this.lblSrcBelmeniaId.Location = new System.Drawing.Point(12, 101);
            this.lblSrcBelmeniaId.Name = "lblSrcBelmeniaId";
            this.lblSrcBelmeniaId.Size = new System.Drawing.Size(60, 12);
            this.lblSrcBelmeniaId.TabIndex = 2;
            this.lblSrcBelmeniaId.Text = "BIDxxxxxx";
            // 
            // lblSrcShopId
            // 
            this.lblSrcShopId.AutoSize = true;
            this.lblSrcShopId.Location = new System.Drawing.Point(12, 125);
            this.lblSrcShopId.Name = "lblSrcShopId";
            this.lblSrcShopId.Size = new System.Drawing.Size(23, 12);
            this.lblSrcShopId.TabIndex = 3;
            this.lblSrcShopId.Text = "000";
            // 
            // lblDstBelmeniaId
            // 
            this.lblDstBelmeniaId.AutoSize = true;
            this.lblDstBelmeniaId.Location = new System.Drawing.Point(10, 182);
            this.lblDstBelmeniaId.Name = "lblDstBelmeniaId";
            this.lblDstBelmeniaId.Size = new System.Drawing.Size(60, 12);
            this.lblDstBelmeniaId.TabIndex = 4;
            this.lblDstBelmeniaId.Text = "BIDxxxxxx";
            // 
            // lblDstShopId
            // 
            this.lblDstShopId.AutoSize = true;
            this.lblDstShopId.Location = new System.Drawing.Point(12, 207);
            this.lblDstShopId.Name = "lblDstShopId";
            this.lblDstShopId.Size = new System.Drawing.Size(23, 12);
            this.lblDstShopId.TabIndex = 5;
            this.lblDstShopId.Text = "999";
            // 
            // BtnRegist
            // 
            this.BtnRegist.Location = new System.Drawing.Point(36, 253);
            this.BtnRegist.Name = "BtnRegist";
            this.BtnRegist.Size = new System.Drawing.Size(96, 32);
            this.BtnRegist.TabIndex = 1;
            this.BtnRegist.Text = "コピー実行";
            this.BtnRegist.UseVisualStyleBackColor = true;
            this.BtnRegist.Click += new System.EventHandler(this.BtnRegist_Click);
            // 
            // lblSrcCustomerName
            // 
            this.lblSrcCustomerName.AutoSize = true;
            this.lblSrcCustomerName.Location = new System.Drawing.Point(91, 101);
            this.lblSrcCustomerName.Name = "lblSrcCustomerName";
            this.lblSrcCustomerName.Size = new System.Drawing.Size(53, 12);
            this.lblSrcCustomerName.TabIndex = 160;
            this.lblSrcCustomerName.Text = "契約者名";
            // 
            // lblSrcShopName
            // 
            this.lblSrcShopName.AutoSize = true;
            this.lblSrcShopName.Location = new System.Drawing.Point(91, 125);
            this.lblSrcShopName.Name = "lblSrcShopName";
            this.lblSrcShopName.Size = new System.Drawing.Size(41, 12);
            this.lblSrcShopName.TabIndex = 161;
            this.lblSrcShopName.Text = "店舗名";
            // 
            // lblDstShopName
            // 
            this.lblDstShopName.AutoSize = true;
            this.lblDstShopName.Location = new System.Drawing.Point(91, 206);
            this.lblDstShopName.Name = "lblDstShopName";
            this.lblDstShopName.Size = new System.Drawing.Size(41, 12);
            this.lblDstShopName.TabIndex = 163;
            this.lblDstShopName.Text = "店舗名";
            // 
            // lblDstCustomerName
            // 
            this.lblDstCustomerName.AutoSize = true;
            this.lblDstCustomerName.Location = new System.Drawing.Point(91, 182);
            this.lblDstCustomerName.Name = "lblDstCustomerName";
            this.lblDstCustomerName.Size = new System.Drawing.Size(53, 12);
            this.lblDstCustomerName.TabIndex = 162;
            this.lblDstCustomerName.Text = "契約者名";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(98, 147);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 24);
            this.label1.TabIndex = 164;
            this.label1.Text = "↓";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(140, 253);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // lblAnotation
            // 
            this.lblAnotation.AutoSize = true;
            this.lblAnotation.Location = new System.Drawing.Point(15, 9);
            this.lblAnotation.Name = "lblAnotation";
            this.lblAnotation.Size = new System.Drawing.Size(185, 12);
            this.lblAnotation.TabIndex = 167;
            this.lblAnotation.Text = "※コピー先の情報は完全に失われます";
            // 
            // lblAnotation2
            // 
            this.lblAnotation2.AutoSize = true;
            this.lblAnotation2.Location = new System.Drawing.Point(15, 21);
            this.lblAnotation2.Name = "lblAnotation2";
            this.lblAnotation2.Size = new System.Drawing.Size(212, 12);
            this.lblAnotation2.TabIndex = 168;
            this.lblAnotation2.Text = "※店舗を新規作成してからコピーしてください";
            // 
            // PicLoading
            // 
            this.PicLoading.BackColor = System.Drawing.Color.White;
            this.PicLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PicLoading.Image = ((System.Drawing.Image)(resources.GetObject("PicLoading.Image")));
            this.PicLoading.Location = new System.Drawing.Point(0, 0);
            this.PicLoading.Name = "PicLoading";
            this.PicLoading.Size = new System.Drawing.Size(272, 305);
            this.PicLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PicLoading.TabIndex = 169;
            this.PicLoading.TabStop = false;
            this.PicLoading.Visible = false;
            // 
            // bgwCopy
            // 
            this.bgwCopy.WorkerReportsProgress = true;
            this.bgwCopy.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgwCopy_DoWork);
            this.bgwCopy.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BgwCopy_ProgressChanged);
            this.bgwCopy.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgwCopy_RunWorkerCompleted);
            // 
            // CopyShop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(272, 305);
            this.Controls.Add(this.lblAnotation2);
            this.Controls.Add(this.lblAnotation);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblDstShopName);
            this.Controls.Add(this.lblDstCustomerName);
            this.Controls.Add(this.lblSrcShopName);
            this.Controls.Add(this.lblSrcCustomerName);
            this.Controls.Add(this.BtnRegist);
            this.Controls.Add(this.lblDstShopId);
            this.Controls.Add(this.lblDstBelmeniaId);
            this.Controls.Add(this.lblSrcShopId);
            this.Controls.Add(this.lblSrcBelmeniaId);
            this.Controls.Add(this.lblInputShopId);
            this.Controls.Add(this.txtShopId);
            this.Controls.Add(this.PicLoading);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CopyShop";
            this.Text = "店舗のコピー";
            this.Load += new System.EventHandler(this.CopyShop_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PicLoading)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
