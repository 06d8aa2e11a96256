using BelmeniaReference;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelvaLio
{
    public partial class CopyShop : Form
    {
        /// <summary>
        /// This is set only by the constructor that takes an ID. The parameterless constructor
        /// leaves it 0.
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
            ShopMasterEntity Entity = PhpAccess.SelectShopMaster(SrcShopId);
            CustomerMasterEntity CusEntity = PhpAccess.SelectCustomerMaster(Entity.BelmeniaID);

            lblSrcBelmeniaId.Text = Entity.BelmeniaID;
            lblSrcCustomerName.Text = CusEntity.CustomerName;
            lblSrcShopId.Text = Entity.ShopID.ToString();
            lblSrcShopName.Text = Entity.ShopName;

            // The copy button stays disabled until a valid target ID has been looked up.
            Clear();
        }


        #region イベント

        private void TxtShopId_TextChanged(object sender, EventArgs e)
        {
            long iId = 0;
            if (txtShopId.Text.Length != 0 )
            {
                try
                {
                    // long.Parse throws on non-digits and on values out of the long range. Both
                    // cases show the message and fall through to Clear with iId = 0.
                    iId = long.Parse(txtShopId.Text);
                }
                catch 
                {
                    MessageBox.Show("店舗IDは数字で入力してください");
                    iId = 0;
                }

                // Zero or negative IDs clear the target without a message.
                if (iId > 0)
                {
                    ShopMasterEntity Entity = PhpAccess.SelectShopMaster(iId);
                    // An empty BelmeniaID is treated as no shop found for this ID. The source shop
                    // itself is no target either, since its data would be deleted before the copy.
                    if (!string.IsNullOrEmpty(Entity.BelmeniaID) && iId != SrcShopId)
                    {
                        CustomerMasterEntity CusEntity = PhpAccess.SelectCustomerMaster(Entity.BelmeniaID);

                        lblDstBelmeniaId.Text = Entity.BelmeniaID;
                        lblDstCustomerName.Text = CusEntity.CustomerName;
                        lblDstShopId.Text = Entity.ShopID.ToString();
                        lblDstShopName.Text = Entity.ShopName;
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
            // Clicking the box wipes the entered ID and disables the copy until a new target is
            // found.
            Clear();
        }

        /// <summary>
        /// クリア
        /// </summary>
        private void Clear(bool prmKeepShopId = false)
        {
            // Emptying the text raises TextChanged, which returns at once on empty text, so this
            // does not loop.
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
            // The copy runs on the worker thread. RunWorkerAsync throws if a previous run is still
            // busy.
            bgwCopy.RunWorkerAsync();
        }

        /// <summary>
        /// コピー
        /// </summary>
        private string Copy()
        {
            string sReturn = "";

            // The target ID comes from the label, not the text box. The label is filled only after
            // a lookup finds a BelmeniaID, and BtnRegist is enabled at the same time, so a running
            // copy always sees a numeric ID here.
            long iId = long.Parse(lblDstShopId.Text);
            // The target's existing data is deleted before anything is copied. Nothing is copied
            // unless DeleteShop returns true, so a failed delete leaves the target as it was and
            // only the error text is returned.
            bool bDel = DeleteUtil.DeleteShop(iId, "", Define.BelmeNiaFolderPath, true);


            //DB削除に成功
            if (bDel)
            {
                //日付取得用
                DateTime dtmTime = DateTime.Now;
                //コンテンツマスター取得
                List<ContentMasterEntity> ContEntitys = PhpAccess.FindContentMaster();

                ShopMasterEntity ShopData = PhpAccess.SelectShopMaster(SrcShopId);
                // The source shop row is given the target's ID and name and saved with an update,
                // not an insert. The target shop row must already exist, as the form's note asks.
                // Every other field is taken from the source.
                ShopMasterEntity EditShop = ShopData;
                EditShop.ShopID = iId;
                EditShop.ShopName = lblDstShopName.Text;
                EditShop.UpdateDate = dtmTime;
                PhpAccess.UpdateShopMaster(EditShop);

                //---------------------------------------------------------------
                //テーマ設定コピー
                //---------------------------------------------------------------
                List<ShopThemeEntity> ThemeDatas = PhpAccess.SelectShopTheme(SrcShopId);
                foreach (ShopThemeEntity ThemeData in ThemeDatas)
                {
                    // Each record fetched for the source is re-keyed to the target shop and
                    // stamped before insert. The same pattern repeats for every section below.
                    ShopThemeEntity EditTheme = ThemeData;
                    EditTheme.ShopID = iId;
                    EditTheme.RegistDate = dtmTime;
                    EditTheme.UpdateDate = dtmTime;
                    PhpAccess.InsertShopTheme(EditTheme);
                }

                //---------------------------------------------------------------
                //ページビュー
                //---------------------------------------------------------------
                List<PageViewEntity> PageView = PhpAccess.SelectPageView(SrcShopId);
                foreach (PageViewEntity PageDatas in PageView)
                {
                    PageViewEntity EditPageView = PageDatas;
                    EditPageView.ShopID = iId;
                    EditPageView.RegistDate = dtmTime;
                    EditPageView.UpdateDate = dtmTime;
                    PhpAccess.InsertPageView(EditPageView);
                }

                //---------------------------------------------------------------
                //ランキング
                //---------------------------------------------------------------

                PhpAccess.DeleteTimeRankState(iId);
                TimeRankStateEntity TimeRank = PhpAccess.SelectTimeRankState(SrcShopId, "1");
                TimeRankStateEntity EditTimeRank = TimeRank;
                EditTimeRank.ShopID = iId;
                EditTimeRank.RegistDate = dtmTime;
                EditTimeRank.UpdateDate = dtmTime;
                PhpAccess.InsertTimeRankState(EditTimeRank);

                //更新回数
                foreach (ContentMasterEntity EtRecord in ContEntitys)
                {
                    // Update counts are copied once per content master row, keyed by that row's
                    // ContentID.
                    UpdateCountEntity Update = PhpAccess.SelectUpdateCount(SrcShopId, EtRecord.ContentID);
                    UpdateCountEntity EditUpdate = Update;
                    EditUpdate.ShopID = iId;
                    EditUpdate.ContentID = EtRecord.ContentID;
                    EditUpdate.RegistDate = dtmTime;
                    EditUpdate.UpdateDate = dtmTime;
                    PhpAccess.InsertUpdateCount(EditUpdate);
                }

                //---------------------------------------------------------------
                //ヒトサラお知らせボード
                //---------------------------------------------------------------
                List<HitosaraOshiraseboardEntity> HitosaraOshiraseboards = PhpAccess.SelectHitosaraOshiraseboard(SrcShopId);
                foreach (HitosaraOshiraseboardEntity Hto in HitosaraOshiraseboards)
                {
                    HitosaraOshiraseboardEntity EditHto = Hto;
                    EditHto.ShopID = iId;
                    EditHto.RegistDate = dtmTime;
                    EditHto.UpdateDate = dtmTime;
                    // Start and end dates earlier than CommonDefine.NullDate are raised to
                    // NullDate before insert. Later dates pass unchanged.
                    EditHto.HitosaraOshiraseboardStartDate = EditHto.HitosaraOshiraseboardStartDate < CommonDefine.NullDate ? CommonDefine.NullDate : EditHto.HitosaraOshiraseboardStartDate;
                    EditHto.HitosaraOshiraseboardEndDate = EditHto.HitosaraOshiraseboardEndDate < CommonDefine.NullDate ? CommonDefine.NullDate : EditHto.HitosaraOshiraseboardEndDate;
                    PhpAccess.InsertHitosaraOshiraseboard(EditHto);
                }

                //---------------------------------------------------------------
                //ホットペッパービューティー更新メッセージ
                //---------------------------------------------------------------
                List<HotpepperMessageEntity> HotpepperMessages = PhpAccess.SelectHotpepperMessage(SrcShopId);
                foreach (HotpepperMessageEntity Hpm in HotpepperMessages)
                {
                    HotpepperMessageEntity Edit = Hpm;
                    Edit.ShopID = iId;
                    Edit.RegistDate = dtmTime;
                    Edit.UpdateDate = dtmTime;
                    PhpAccess.InsertHotpepperMessage(Edit);
                }

                //---------------------------------------------------------------
                //空席情報セット
                //---------------------------------------------------------------
                List<KuusekiEntity> EKuuseki = PhpAccess.SelectKuuseki(SrcShopId);
                foreach (KuusekiEntity KuuData in EKuuseki)
                {
                    KuusekiEntity EditKuusekiEntity = KuuData;
                    EditKuusekiEntity.ShopID = iId;
                    EditKuusekiEntity.RegistDate = dtmTime;
                    EditKuusekiEntity.UpdateDate = dtmTime;
                    PhpAccess.InsertKuuseki(EditKuusekiEntity);
                }

                //---------------------------------------------------------------
                //最新情報セット
                //---------------------------------------------------------------
                List<SaishinEntity> ESaishin = PhpAccess.SelectSaishin(SrcShopId);
                foreach (SaishinEntity SaiData in ESaishin)
                {
                    SaishinEntity EditSaishinEntity = SaiData;
                    EditSaishinEntity.ShopID = iId;
                    EditSaishinEntity.RegistDate = dtmTime;
                    EditSaishinEntity.UpdateDate = dtmTime;
                    EditSaishinEntity.StartDate = EditSaishinEntity.StartDate < CommonDefine.NullDate ? CommonDefine.NullDate : EditSaishinEntity.StartDate;
                    EditSaishinEntity.EndDate = EditSaishinEntity.EndDate < CommonDefine.NullDate ? CommonDefine.NullDate : EditSaishinEntity.EndDate;
                    PhpAccess.InsertSaishin(EditSaishinEntity);
                }

                //---------------------------------------------------------------
                //特集セット
                //---------------------------------------------------------------
                List<TokusyuEntity> ETokushu = PhpAccess.SelectTokusyu(SrcShopId);
                foreach (TokusyuEntity TokData in ETokushu)
                {
                    TokusyuEntity EditTokushuEntity = TokData;
                    EditTokushuEntity.ShopID = iId;
                    EditTokushuEntity.RegistDate = dtmTime;
                    EditTokushuEntity.UpdateDate = dtmTime;
                    PhpAccess.InsertTokusyu(EditTokushuEntity);
                }

                //---------------------------------------------------------------
                //トピックスセット
                //---------------------------------------------------------------
                List<TopicsEntity> ESTopics = PhpAccess.SelectTopics(SrcShopId);
                foreach (TopicsEntity TopData in ESTopics)
                {
                    TopicsEntity EditTopicsEntity = TopData;
                    EditTopicsEntity.ShopID = iId;
                    EditTopicsEntity.RegistDate = dtmTime;
                    EditTopicsEntity.UpdateDate = dtmTime;
                    PhpAccess.InsertTopics(EditTopicsEntity);
                }

                //---------------------------------------------------------------
                //タイムランクタイマー
                //---------------------------------------------------------------
                List<TimeRankTimerEntity> ESTin = PhpAccess.SelectTimeRankTimer(SrcShopId);
                foreach (TimeRankTimerEntity TaiRak in ESTin)
                {
                    TimeRankTimerEntity EditTimeRak = TaiRak;
                    EditTimeRak.ShopID = iId;
                    EditTimeRak.RegistDate = dtmTime;
                    EditTimeRak.UpdateDate = dtmTime;
                    PhpAccess.InsertTimeRankTimer(EditTimeRak);
                }

                //---------------------------------------------------------------
                //タイマーテンプレートセット
                //---------------------------------------------------------------
                List<YoubiMasterEntity> ESYou = PhpAccess.FindYoubiMaster();
                // One template is copied for each pair of content row and youbi row. For example,
                // 3 content rows and 7 youbi rows mean 21 lookups and 21 inserts.
                foreach (ContentMasterEntity Conta in ContEntitys)
                {
                    foreach (YoubiMasterEntity Youb in ESYou)
                    {
                        TimerTemplateEntity Template = PhpAccess.SelectTimerTemplate(SrcShopId, Conta.ContentID, Youb.YoubiID);
                        TimerTemplateEntity EditTemp = Template;
                        EditTemp.ShopID = iId;
                        // ContentID and YoubiID are set from the loop values, not trusted from the
                        // fetched record.
                        EditTemp.ContentID = Conta.ContentID;
                        EditTemp.YoubiID = Youb.YoubiID;
                        EditTemp.RegistDate = dtmTime;
                        EditTemp.UpdateDate = dtmTime;
                        PhpAccess.InsertTimerTemplate(EditTemp);
                    }
                }

                //---------------------------------------------------------------
                //タイマーセット
                //---------------------------------------------------------------
                List<TimerEntity> ETime;
                foreach (ContentMasterEntity Content in ContEntitys)
                {
                    // Timers are fetched separately for each content ID, and ETime is replaced on
                    // each pass.
                    ETime = PhpAccess.SelectTimer(SrcShopId, Content.ContentID);
                    foreach (TimerEntity TimeData in ETime)
                    {
                        TimerEntity EditTimer = TimeData;
                        EditTimer.ShopID = iId;
                        EditTimer.ContentID = Content.ContentID;
                        EditTimer.RegistDate = dtmTime;
                        EditTimer.UpdateDate = dtmTime;
                        PhpAccess.InsertTimer(EditTimer);
                    }
                }
            }
            else
            {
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
            // Progress 0 and 100 are markers for showing and hiding the loading image. The
            // designer sets WorkerReportsProgress, which ReportProgress requires.
            bgwCopy.ReportProgress(0);

            string sReturn = Copy();
            e.Result = sReturn;

            bgwCopy.ReportProgress(100);

        }

        private void BgwCopy_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 0)
            {
                //ローディング開始
                PicLoading.Visible = true;
                // PicLoading is added to Controls last, which places it at the back of the
                // z-order. It must be brought to the front to cover the form while copying.
                PicLoading.BringToFront();
            }
            else if (e.ProgressPercentage == 100)
            {
                //ローディング終了
                PicLoading.Visible = false;
            }
        }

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

            MessageBox.Show(sMsg);
        }

        /// <summary>
        /// キャンセル
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
    }
}
