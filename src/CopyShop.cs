/*
 * Copies one shop's settings and content rows onto another, existing shop, replacing the target's
 * data. The form is built with a source shop ID and shows that shop and its customer on load. Each
 * edit of the ID box looks up a target, fills the target labels and enables the copy button only
 * when the lookup returns a BelmeniaID for a different shop. The copy button starts the background
 * worker, which deletes the target's data and then re-inserts the source's rows table by table
 * under the target ID. Progress reports show and hide a loading overlay, and the completion
 * handler shows the outcome.
 */
using BelmeniaReference;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelvaLio
{
    public partial class CopyShop : Form
    {
        /// <summary>
        /// Source shop for the load display, the target check in TxtShopId_TextChanged and every
        /// select in Copy. Only the parameterized constructor sets it; the parameterless one leaves
        /// it at 0.
        /// </summary>
        private long SrcShopId { get; set; }

        public CopyShop()
        {
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="prmShopId"></param>
        public CopyShop(long prmShopId)
        {
            // Controls must exist before the Load handler fills the labels.
            InitializeComponent();

            SrcShopId = prmShopId;
        }

        /// <summary>
        /// フォーム読み込み時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyShop_Load(object sender, EventArgs e)
        {
            // The customer lookup needs the BelmeniaID from the shop row, so the two selects run
            // in this order.
            ShopMasterEntity Entity = PhpAccess.SelectShopMaster(SrcShopId);
            CustomerMasterEntity CusEntity = PhpAccess.SelectCustomerMaster(Entity.BelmeniaID);

            lblSrcBelmeniaId.Text = Entity.BelmeniaID;
            lblSrcCustomerName.Text = CusEntity.CustomerName;
            lblSrcShopId.Text = Entity.ShopID.ToString();
            lblSrcShopName.Text = Entity.ShopName;

            // Replaces the designer's placeholder target text with blanks and disables BtnRegist
            // until a target lookup succeeds.
            Clear();
        }


        #region イベント

        /// <summary>
        /// Runs on every keystroke, so each edit triggers a new lookup. Clear() sets the text to
        /// "", which raises this event again, but the length check makes that call do nothing.
        /// </summary>
        private void TxtShopId_TextChanged(object sender, EventArgs e)
        {
            long iId = 0;
            if (txtShopId.Text.Length != 0 )
            {
                try
                {
                    // Non-digit text or a value outside the long range throws; the catch shows the
                    // message and sets 0. For example, "12a" shows the message and then the box is
                    // emptied by Clear() below.
                    iId = long.Parse(txtShopId.Text);
                }
                catch 
                {
                    MessageBox.Show("店舗IDは数字で入力してください");
                    iId = 0;
                }

                // Zero, negative input such as "-5", and failed parses all end in Clear(), which
                // wipes the box.
                if (iId > 0)
                {
                    ShopMasterEntity Entity = PhpAccess.SelectShopMaster(iId);
                    // An empty BelmeniaID is treated as no shop found for this ID. The source shop
                    // itself is no target either, since its data would be deleted before the copy.
                    if (!string.IsNullOrEmpty(Entity.BelmeniaID) && iId != SrcShopId)
                    {
                        // Only reached after a BelmeniaID was found, so the customer select always
                        // has a key.
                        CustomerMasterEntity CusEntity = PhpAccess.SelectCustomerMaster(Entity.BelmeniaID);

                        lblDstBelmeniaId.Text = Entity.BelmeniaID;
                        lblDstCustomerName.Text = CusEntity.CustomerName;
                        lblDstShopId.Text = Entity.ShopID.ToString();
                        lblDstShopName.Text = Entity.ShopName;
                        // Enabled only here, after all four target labels are filled; Copy depends
                        // on those labels.
                        BtnRegist.Enabled = true;
                    }
                    else
                    {
                        // The entered ID stays, so that an ID whose first digits match no shop can
                        // still be typed in.
                        Clear(true);
                    }
                }
                else
                {
                    Clear();
                }
            }
        }

        /// <summary>
        /// クリア
        /// </summary>
        private void TxtShopId_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicking into the box discards the previous target and disables the copy, so a new
            // ID is typed from an empty box.
            Clear();
        }

        /// <summary>
        /// クリア
        /// </summary>
        private void Clear(bool prmKeepShopId = false)
        {
            // With prmKeepShopId true the typed text stays and TextChanged is not raised again.
            if (!prmKeepShopId)
            {
                txtShopId.Text = "";
            }
            lblDstBelmeniaId.Text = "";
            lblDstCustomerName.Text = "";
            lblDstShopId.Text = "";
            lblDstShopName.Text = "";
            BtnRegist.Enabled = false;
        }

        private void BtnRegist_Click(object sender, EventArgs e)
        {
            // The copy runs on a worker thread. RunWorkerAsync throws if the worker is still busy
            // with an earlier copy.
            bgwCopy.RunWorkerAsync();
        }

        /// <summary>
        /// コピー
        /// </summary>
        private string Copy()
        {
            // An empty string signals success to BgwCopy_RunWorkerCompleted; any other value is
            // shown as the error.
            string sReturn = "";

            // The target ID comes from the label, not the text box. The label is filled only after
            // a lookup finds a BelmeniaID, and BtnRegist is enabled at the same time, so a running
            // copy always sees a numeric ID here.
            long iId = long.Parse(lblDstShopId.Text);
            // The target's existing data is removed first; nothing is copied unless this returns
            // true.
            bool bDel = DeleteUtil.DeleteShop(iId, "", Define.BelmeNiaFolderPath, true);


            //DB削除に成功
            if (bDel)
            {
                //日付取得用
                DateTime dtmTime = DateTime.Now;
                //コンテンツマスター取得
                List<ContentMasterEntity> ContEntitys = PhpAccess.FindContentMaster();

                // The source row is reloaded and re-keyed, so the target takes every source field
                // except ID, name and update date. The name comes from the target label, so the
                // target keeps its own name. All copied rows share the single timestamp taken in
                // dtmTime.
                ShopMasterEntity ShopData = PhpAccess.SelectShopMaster(SrcShopId);
                ShopData.ShopID = iId;
                ShopData.ShopName = lblDstShopName.Text;
                ShopData.UpdateDate = dtmTime;
                PhpAccess.UpdateShopMaster(ShopData);

                //---------------------------------------------------------------
                //テーマ設定コピー
                //---------------------------------------------------------------
                List<ShopThemeEntity> ThemeDatas = PhpAccess.SelectShopTheme(SrcShopId);
                // Each source entity is changed in place and inserted under the target ID with new
                // register and update dates; the same pattern repeats for the lists below.
                foreach (ShopThemeEntity ThemeData in ThemeDatas)
                {
                    ThemeData.ShopID = iId;
                    ThemeData.RegistDate = dtmTime;
                    ThemeData.UpdateDate = dtmTime;
                    PhpAccess.InsertShopTheme(ThemeData);
                }

                //---------------------------------------------------------------
                //ページビュー
                //---------------------------------------------------------------
                List<PageViewEntity> PageView = PhpAccess.SelectPageView(SrcShopId);
                foreach (PageViewEntity PageDatas in PageView)
                {
                    PageDatas.ShopID = iId;
                    PageDatas.RegistDate = dtmTime;
                    PageDatas.UpdateDate = dtmTime;
                    PhpAccess.InsertPageView(PageDatas);
                }

                //---------------------------------------------------------------
                //ランキング
                //---------------------------------------------------------------

                PhpAccess.DeleteTimeRankState(iId);
                // A single row is selected here, not a list. The preceding DeleteTimeRankState
                // clears the target's rows before this insert.
                TimeRankStateEntity TimeRank = PhpAccess.SelectTimeRankState(SrcShopId, "1");
                TimeRank.ShopID = iId;
                TimeRank.RegistDate = dtmTime;
                TimeRank.UpdateDate = dtmTime;
                PhpAccess.InsertTimeRankState(TimeRank);

                //更新回数
                foreach (ContentMasterEntity Content in ContEntitys)
                {
                    // One row per entry in the content master, so ContentID is set from the loop
                    // as well as ShopID.
                    UpdateCountEntity Update = PhpAccess.SelectUpdateCount(SrcShopId, Content.ContentID);
                    Update.ShopID = iId;
                    Update.ContentID = Content.ContentID;
                    Update.RegistDate = dtmTime;
                    Update.UpdateDate = dtmTime;
                    PhpAccess.InsertUpdateCount(Update);
                }

                //---------------------------------------------------------------
                //ヒトサラお知らせボード
                //---------------------------------------------------------------
                List<HitosaraOshiraseboardEntity> HitosaraOshiraseboards = PhpAccess.SelectHitosaraOshiraseboard(SrcShopId);
                foreach (HitosaraOshiraseboardEntity Hto in HitosaraOshiraseboards)
                {
                    Hto.ShopID = iId;
                    Hto.RegistDate = dtmTime;
                    Hto.UpdateDate = dtmTime;
                    // Start and end dates earlier than CommonDefine.NullDate are raised to it
                    // before insert; later dates pass unchanged.
                    Hto.HitosaraOshiraseboardStartDate = Hto.HitosaraOshiraseboardStartDate < CommonDefine.NullDate ? CommonDefine.NullDate : Hto.HitosaraOshiraseboardStartDate;
                    Hto.HitosaraOshiraseboardEndDate = Hto.HitosaraOshiraseboardEndDate < CommonDefine.NullDate ? CommonDefine.NullDate : Hto.HitosaraOshiraseboardEndDate;
                    PhpAccess.InsertHitosaraOshiraseboard(Hto);
                }

                //---------------------------------------------------------------
                //ホットペッパービューティー更新メッセージ
                //---------------------------------------------------------------
                List<HotpepperMessageEntity> HotpepperMessages = PhpAccess.SelectHotpepperMessage(SrcShopId);
                foreach (HotpepperMessageEntity Hpm in HotpepperMessages)
                {
                    Hpm.ShopID = iId;
                    Hpm.RegistDate = dtmTime;
                    Hpm.UpdateDate = dtmTime;
                    PhpAccess.InsertHotpepperMessage(Hpm);
                }

                //---------------------------------------------------------------
                //空席情報セット
                //---------------------------------------------------------------
                List<KuusekiEntity> EKuuseki = PhpAccess.SelectKuuseki(SrcShopId);
                foreach (KuusekiEntity KuuData in EKuuseki)
                {
                    KuuData.ShopID = iId;
                    KuuData.RegistDate = dtmTime;
                    KuuData.UpdateDate = dtmTime;
                    PhpAccess.InsertKuuseki(KuuData);
                }

                //---------------------------------------------------------------
                //最新情報セット
                //---------------------------------------------------------------
                List<SaishinEntity> ESaishin = PhpAccess.SelectSaishin(SrcShopId);
                foreach (SaishinEntity SaiData in ESaishin)
                {
                    SaiData.ShopID = iId;
                    SaiData.RegistDate = dtmTime;
                    SaiData.UpdateDate = dtmTime;
                    // Same date floor as the notice board rows above.
                    SaiData.StartDate = SaiData.StartDate < CommonDefine.NullDate ? CommonDefine.NullDate : SaiData.StartDate;
                    SaiData.EndDate = SaiData.EndDate < CommonDefine.NullDate ? CommonDefine.NullDate : SaiData.EndDate;
                    PhpAccess.InsertSaishin(SaiData);
                }

                //---------------------------------------------------------------
                //特集セット
                //---------------------------------------------------------------
                List<TokusyuEntity> ETokushu = PhpAccess.SelectTokusyu(SrcShopId);
                foreach (TokusyuEntity TokData in ETokushu)
                {
                    TokData.ShopID = iId;
                    TokData.RegistDate = dtmTime;
                    TokData.UpdateDate = dtmTime;
                    PhpAccess.InsertTokusyu(TokData);
                }

                //---------------------------------------------------------------
                //トピックスセット
                //---------------------------------------------------------------
                List<TopicsEntity> ESTopics = PhpAccess.SelectTopics(SrcShopId);
                foreach (TopicsEntity TopData in ESTopics)
                {
                    TopData.ShopID = iId;
                    TopData.RegistDate = dtmTime;
                    TopData.UpdateDate = dtmTime;
                    PhpAccess.InsertTopics(TopData);
                }

                //---------------------------------------------------------------
                //タイムランクタイマー
                //---------------------------------------------------------------
                List<TimeRankTimerEntity> ETimeRankTimer = PhpAccess.SelectTimeRankTimer(SrcShopId);
                foreach (TimeRankTimerEntity TimeRankTimer in ETimeRankTimer)
                {
                    TimeRankTimer.ShopID = iId;
                    TimeRankTimer.RegistDate = dtmTime;
                    TimeRankTimer.UpdateDate = dtmTime;
                    PhpAccess.InsertTimeRankTimer(TimeRankTimer);
                }

                //---------------------------------------------------------------
                //タイマーテンプレートセット
                //---------------------------------------------------------------
                List<YoubiMasterEntity> EYoubi = PhpAccess.FindYoubiMaster();
                // One template is read and inserted for every pair of content and FindYoubiMaster
                // row; for example, 3 contents and 7 rows give 21 inserts.
                foreach (ContentMasterEntity Content in ContEntitys)
                {
                    foreach (YoubiMasterEntity Youbi in EYoubi)
                    {
                        TimerTemplateEntity Template = PhpAccess.SelectTimerTemplate(SrcShopId, Content.ContentID, Youbi.YoubiID);
                        Template.ShopID = iId;
                        Template.ContentID = Content.ContentID;
                        Template.YoubiID = Youbi.YoubiID;
                        Template.RegistDate = dtmTime;
                        Template.UpdateDate = dtmTime;
                        PhpAccess.InsertTimerTemplate(Template);
                    }
                }

                //---------------------------------------------------------------
                //タイマーセット
                //---------------------------------------------------------------
                List<TimerEntity> ETime;
                foreach (ContentMasterEntity Content in ContEntitys)
                {
                    // Reassigned for each content ID, so timers are copied one content at a time.
                    ETime = PhpAccess.SelectTimer(SrcShopId, Content.ContentID);
                    foreach (TimerEntity TimeData in ETime)
                    {
                        TimeData.ShopID = iId;
                        TimeData.ContentID = Content.ContentID;
                        TimeData.RegistDate = dtmTime;
                        TimeData.UpdateDate = dtmTime;
                        PhpAccess.InsertTimer(TimeData);
                    }
                }
            }
            else
            {
                // Only this failure is returned as text; an exception from any call above leaves
                // Copy and reaches the completion handler as e.Error.
                sReturn = "書き込み先のデータ削除に失敗しました";
            }
            return sReturn;
        }

        /// <summary>
        /// 処理中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BgwCopy_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // ReportProgress hands the value to the UI thread, where 0 shows the loading overlay;
            // it requires WorkerReportsProgress, which the designer sets.
            bgwCopy.ReportProgress(0);

            string sReturn = Copy();
            // Read as a string by BgwCopy_RunWorkerCompleted.
            e.Result = sReturn;

            // Not reached when Copy throws, so the overlay stays until the completion handler
            // hides it.
            bgwCopy.ReportProgress(100);

        }

        /// <summary>
        /// Runs on the UI thread; only the values 0 and 100 are used.
        /// </summary>
        private void BgwCopy_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 0)
            {
                //ローディング開始
                PicLoading.Visible = true;
                // The overlay is docked to fill the form but was added last to Controls, so it
                // sits behind the other controls until brought to the front.
                PicLoading.BringToFront();
            }
            else if (e.ProgressPercentage == 100)
            {
                //ローディング終了
                PicLoading.Visible = false;
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends, whether it returned or threw.
        /// </summary>
        private void BgwCopy_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            string sMsg = "コピーが完了しました";
            // An empty result means success. Any other text is the error message from Copy. When
            // Copy threw, progress 100 was never reported, so the loading image is hidden here.
            if (e.Error != null)
            {
                PicLoading.Visible = false;
                sMsg = e.Error.Message;
            }
            else if ((string)e.Result != "")
            {
                sMsg = (string)e.Result;
            }

            // Shows one of three texts: the success message, the error string returned by Copy, or
            // the exception message.
            MessageBox.Show(sMsg);
        }

        /// <summary>
        /// キャンセル
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Closing does not stop a copy that is still running.
            Close();
        }
        #endregion
    }
}
