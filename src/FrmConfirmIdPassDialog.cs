/*
 * Fills two read-only text boxes with the ID and password given to the constructor, so they can be
 * selected and copied but not edited, in a fixed-size dialog centred on its parent whose only
 * action is closing.
 */
using System;
using System.Windows.Forms;

namespace TelvaLio
{
    /// <summary>
    /// 管理画面のログインに貼り付けるIDとパスワードを表示する
    /// </summary>
    public class FrmConfirmIdPassDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label LblId;
        private Label LblPass;
        private TextBox TxtId;
        private TextBox TxtPass;
        private Button BtnClose;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmConfirmIdPassDialog(string prmId, string prmPass)
        {
            // Must come before the two assignments, because TxtId and TxtPass are only created
            // inside it.
            InitializeComponent();
            TxtId.Text = prmId;
            TxtPass.Text = prmPass;
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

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
            this.LblId = new System.Windows.Forms.Label();
            this.LblPass = new System.Windows.Forms.Label();
            this.TxtId = new System.Windows.Forms.TextBox();
            this.TxtPass = new System.Windows.Forms.TextBox();
            this.BtnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblId
            // 
            this.LblId.AutoSize = true;
            this.LblId.Location = new System.Drawing.Point(12, 15);
            this.LblId.Name = "LblId";
            this.LblId.Text = "ID";
            // 
            // LblPass
            // 
            this.LblPass.AutoSize = true;
            this.LblPass.Location = new System.Drawing.Point(12, 44);
            this.LblPass.Name = "LblPass";
            this.LblPass.Text = "パスワード";
            // 
            // TxtId
            // 
            this.TxtId.Location = new System.Drawing.Point(80, 12);
            this.TxtId.Name = "TxtId";
            this.TxtId.ReadOnly = true;
            this.TxtId.Size = new System.Drawing.Size(200, 19);
            this.TxtId.TabIndex = 0;
            // 
            // TxtPass
            // 
            this.TxtPass.Location = new System.Drawing.Point(80, 41);
            this.TxtPass.Name = "TxtPass";
            this.TxtPass.ReadOnly = true;
            this.TxtPass.Size = new System.Drawing.Size(200, 19);
            this.TxtPass.TabIndex = 1;
            // 
            // BtnClose
            // 
            this.BtnClose.Location = new System.Drawing.Point(184, 72);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(96, 32);
            this.BtnClose.TabIndex = 2;
            this.BtnClose.Text = "閉じる";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // FrmConfirmIdPassDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 116);
            this.Controls.Add(this.LblId);
            this.Controls.Add(this.LblPass);
            this.Controls.Add(this.TxtId);
            this.Controls.Add(this.TxtPass);
            this.Controls.Add(this.BtnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConfirmIdPassDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ID・パスワード確認";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
