/*
 * Builds a mail from a text template and hands it to the system's mailto: handler. The follow-mail
 * constructor stores the customer, the sender's name and the staff list and picks the follow
 * template. The error-mail constructor runs it first, then swaps in the error rows and the error
 * template. On Load the template is read, its tags are filled by ReplaceTags, and the text is
 * split into the subject and body boxes. Sending saves the sender's name and opens a mailto: link
 * built from the boxes as they then stand.
 */
using BelmeniaReference;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TelvaLio
{
    /// <summary>
    /// フォローメール・エラーメールを雛形から作成し、メールソフトに渡す。雛形の1行目が件名、残りが本文。
    /// </summary>
    public class FrmMailDialog : Form
    {
        #region フィールド

        private System.ComponentModel.IContainer components = null;
        private Label LblMailTo;
        private TextBox TxtMailTo;
        private Label LblSubject;
        private TextBox TxtSubject;
        private TextBox TxtBody;
        private Button BtnSend;
        private Button BtnClose;

        private CustomerMasterEntity customerInfo;

        /// <summary>
        /// Starts empty because only the error-mail constructor replaces it, so in a follow mail
        /// the error-list tag becomes an empty string.
        /// </summary>
        private List<MailArgs> mailArgsList = new List<MailArgs>();

        private string sendTantou;

        private List<Tantousya> tantouList;

        /// <summary>
        /// 雛形ファイル
        /// </summary>
        private string baseFilePath;

        #endregion

        /// <summary>
        /// フォローメール
        /// </summary>
        public FrmMailDialog(CustomerMasterEntity prmCustomerInfo, List<ShopMasterEntity> prmShopList, string prmTantou, List<Tantousya> prmTantouList)
        {
            InitializeComponent();
            customerInfo = prmCustomerInfo;
            sendTantou = prmTantou;
            tantouList = prmTantouList;
            baseFilePath = Define.FollowMailBaseFilePath;
        }

        /// <summary>
        /// エラーメール
        /// </summary>
        public FrmMailDialog(CustomerMasterEntity prmCustomerInfo, List<ShopMasterEntity> prmShopList, List<MailArgs> prmMailArgsList, string prmTantou, List<Tantousya> prmTantouList)
            : this(prmCustomerInfo, prmShopList, prmTantou, prmTantouList)
        {
            // Runs after the chained constructor, so these two lines overwrite the empty list and
            // the follow-mail path it set.
            mailArgsList = prmMailArgsList;
            baseFilePath = Define.ErrorBaseFilePath;
        }

        private void FrmMailDialog_Load(object sender, EventArgs e)
        {
            // CRLF is reduced to LF so no line keeps a trailing CR; tags are filled before the
            // split, so a multi-line value such as the error list adds lines here.
            string[] lines = ReplaceTags(BelmeniaReference.FileAccess.ReadFile(baseFilePath)).Replace("\r\n", "\n").Split('\n');

            TxtMailTo.Text = customerInfo.CustomerMail;
            // Split always yields at least one element, so a subject exists even for an empty
            // template; lines Subj, A, B give subject Subj and body A and B joined by CRLF.
            TxtSubject.Text = lines[0];
            TxtBody.Text = string.Join("\r\n", lines.Skip(1));
        }

        /// <summary>
        /// 雛形のタグを顧客・エラー行・送信者の値に置き換える
        /// </summary>
        private string ReplaceTags(string prmText)
        {
            StringBuilder sb = new StringBuilder(prmText);
            // Each Replace changes every occurrence, in this order, so a value that contains a tag
            // handled further down gets that tag filled as well; a null value removes its tag.
            // Dates are written as yyyy/MM/dd. The error list is one line per MailArgs, starting
            // with ・ and with its four fields separated by full-width spaces.
            sb.Replace(Define.TagProductName, Define.ProductName)
              .Replace(Define.TagOfficialUrl, Define.OfficialUrl)
              .Replace(Define.TagMail, Define.SupportMail)
              .Replace(Define.TagCpUrl, Define.CpUrl)
              .Replace(Define.TagBelmeniaId, customerInfo.BelmeniaID)
              .Replace(Define.TagBelmeniaPass, customerInfo.BelmeniaPassword)
              .Replace(Define.TagDounyuDate, customerInfo.DounyuDate.ToString("yyyy/MM/dd"))
              .Replace(Define.TagOtameshiEndDate, customerInfo.OtameshiEndDate.ToString("yyyy/MM/dd"))
              .Replace(Define.TagDairitenName, BelmeniaReference.Convert.GetDairitenName(customerInfo.DairitenName))
              .Replace(Define.TagCustomerName, customerInfo.CustomerName)
              .Replace(Define.TagCustomerTantouName, customerInfo.CustomerTantouName)
              .Replace(Define.TagCustomerAddress, customerInfo.CustomerAddress)
              .Replace(Define.TagCustomerTel, customerInfo.CustomerTel)
              .Replace(Define.TagCustomerMail, customerInfo.CustomerMail)
              .Replace(Define.TagShopNum, customerInfo.ShopNum.ToString())
              .Replace(Define.TagEigyoTantouName, customerInfo.EigyoTantouName)
              .Replace(Define.TagErrorList, string.Join("\r\n", mailArgsList.Select(x => "・" + x.ShopName + "　" + x.BaitaiName + "　" + x.ContentsName + "　" + x.ErrorTitle)));

            // 送信者は担当者リストの RealName で探す
            Tantousya tantou = tantouList.Find(x => x.RealName == sendTantou);
            // With no staff entry whose RealName equals sendTantou, the three sender tags stay in
            // the text as written.
            if (tantou != null)
            {
                sb.Replace(Define.TagTantouName, tantou.BusinessFamilyName)
                  .Replace(Define.TagTantouFullName, tantou.BusinessFamilyName + " " + tantou.BusinessFirstName)
                  .Replace(Define.TagTeamName, tantou.TeamName);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 送信者を保存し、mailto: でメールソフトに渡す
        /// </summary>
        private void BtnSend_Click(object sender, EventArgs e)
        {
            // Written before launching, so the sender is saved even when the mail handler cannot
            // start.
            BelmeniaReference.FileAccess.WriteTextFile(Define.TantouSavePath, sendTantou);
            try
            {
                // The address goes in as typed, while subject and body are percent-encoded so that
                // &, ? or line breaks stay inside their parameter; A&B becomes A%26B.
                Process.Start("mailto:" + TxtMailTo.Text + "?subject=" + Uri.EscapeDataString(TxtSubject.Text) + "&body=" + Uri.EscapeDataString(TxtBody.Text));
            }
            catch
            {
                // Any exception from Process.Start ends here with this notice only.
                MessageBox.Show("規定のメールソフトを設定してください。", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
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
            this.LblMailTo = new System.Windows.Forms.Label();
            this.TxtMailTo = new System.Windows.Forms.TextBox();
            this.LblSubject = new System.Windows.Forms.Label();
            this.TxtSubject = new System.Windows.Forms.TextBox();
            this.TxtBody = new System.Windows.Forms.TextBox();
            this.BtnSend = new System.Windows.Forms.Button();
            this.BtnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblMailTo
            // 
            this.LblMailTo.AutoSize = true;
            this.LblMailTo.Location = new System.Drawing.Point(12, 15);
            this.LblMailTo.Name = "LblMailTo";
            this.LblMailTo.Text = "宛先";
            // 
            // TxtMailTo
            // 
            this.TxtMailTo.Location = new System.Drawing.Point(60, 12);
            this.TxtMailTo.Name = "TxtMailTo";
            this.TxtMailTo.Size = new System.Drawing.Size(400, 19);
            this.TxtMailTo.TabIndex = 0;
            // 
            // LblSubject
            // 
            this.LblSubject.AutoSize = true;
            this.LblSubject.Location = new System.Drawing.Point(12, 40);
            this.LblSubject.Name = "LblSubject";
            this.LblSubject.Text = "件名";
            // 
            // TxtSubject
            // 
            this.TxtSubject.Location = new System.Drawing.Point(60, 37);
            this.TxtSubject.Name = "TxtSubject";
            this.TxtSubject.Size = new System.Drawing.Size(600, 19);
            this.TxtSubject.TabIndex = 1;
            // 
            // TxtBody
            // 
            this.TxtBody.Location = new System.Drawing.Point(12, 64);
            this.TxtBody.Multiline = true;
            this.TxtBody.Name = "TxtBody";
            this.TxtBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TxtBody.Size = new System.Drawing.Size(648, 400);
            this.TxtBody.TabIndex = 2;
            // 
            // BtnSend
            // 
            this.BtnSend.Location = new System.Drawing.Point(462, 472);
            this.BtnSend.Name = "BtnSend";
            this.BtnSend.Size = new System.Drawing.Size(96, 32);
            this.BtnSend.TabIndex = 3;
            this.BtnSend.Text = "メール作成";
            this.BtnSend.UseVisualStyleBackColor = true;
            this.BtnSend.Click += new System.EventHandler(this.BtnSend_Click);
            // 
            // BtnClose
            // 
            this.BtnClose.Location = new System.Drawing.Point(564, 472);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(96, 32);
            this.BtnClose.TabIndex = 4;
            this.BtnClose.Text = "閉じる";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // FrmMailDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(672, 516);
            this.Controls.Add(this.LblMailTo);
            this.Controls.Add(this.TxtMailTo);
            this.Controls.Add(this.LblSubject);
            this.Controls.Add(this.TxtSubject);
            this.Controls.Add(this.TxtBody);
            this.Controls.Add(this.BtnSend);
            this.Controls.Add(this.BtnClose);
            this.Name = "FrmMailDialog";
            this.Text = "メール作成";
            this.Load += new System.EventHandler(this.FrmMailDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
