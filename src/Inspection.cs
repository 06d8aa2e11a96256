/*
 * Collects a diagnostic snapshot for one shop into a new timestamped folder. It holds a CSV-style
 * dump of the shop's database rows, then HTML copies of the admin pages reached after logging in
 * to each of four listing sites. GetLog creates the folder and loads the shop master once. It
 * passes both first to GetDBLog and then to GetSiteLog, and both write into that folder, so it
 * must exist before either runs. GetOshirase is a separate entry point that saves notice pages for
 * fixed shops into a folder the caller supplies. ReplaceText flattens text for the CSV, and
 * WriteHtmlFile saves each fetched page in the encoding its web client reports.
 */
using BelmeniaReference;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace TelvaLio
{
    /// <summary>
    /// Has no instance state: the two lookup tables are its only fields, and every call builds its
    /// own buffers and web clients.
    /// </summary>
    public static class Inspection
    {
        #region 列挙
        /// <summary>
        /// Maps the content IDs, passed as strings to SelectTimer, SelectTimeRankState and
        /// SelectTimerTemplate, to the labels printed as 【...】 subheadings. GetDBLog loops over it
        /// three times, so adding an entry adds a query and a subsection to each of those three
        /// tables.
        /// </summary>
        private static Dictionary<string, string> ContentIdNameDic = new Dictionary<string, string>()
        {
            {"1", "特集"},
            {"2", "最新情報"},
            {"3", "空席情報"},
            {"4", "お店からのメッセージ"},
            {"5", "お知らせボード"}
        };
        /// <summary>
        /// Maps the day IDs "1" to "7" used by SelectTimerTemplate to the labels printed as ・
        /// lines. Together with the five content IDs it drives 5 × 7 = 35 template queries per
        /// dump.
        /// </summary>
        private static Dictionary<string, string> YoubiIdNameDic = new Dictionary<string, string>()
        {
            {"1", "月曜日"},
            {"2", "火曜日"},
            {"3", "水曜日"},
            {"4", "木曜日"},
            {"5", "金曜日"},
            {"6", "土曜日"},
            {"7", "日曜日"}
        };
        #endregion
        /// <summary>
        /// Entry point for one shop: builds the folder, loads the shop master once and hands that
        /// same entity to both writers, then tries to open the folder. An exception from creating
        /// the folder, from the master query or from GetDBLog is not caught here, so it ends the
        /// run before any site page is fetched.
        /// </summary>
        public static void GetLog(long prmShopId)
        {
            // Joins the shop ID and the local time to the second: shop 42 gives a name of the form
            // "42_yyyyMMdd_HHmmss". Two runs for the same shop within one second get the same
            // name, and the second one writes into the folder that already exists.
            string dirName = prmShopId + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
            // LogsPath is joined by plain concatenation, so it has to end with a path separator
            // for the new folder to sit inside it rather than next to it under a merged name.
            string folderPath = Define.LogsPath + dirName;

            // The check is only a shortcut, because CreateDirectory does nothing for a folder that
            // already exists and also creates any missing parent folders.
            if (!System.IO.Directory.Exists(folderPath))
            {
                System.IO.Directory.CreateDirectory(folderPath);
            }

            //--------------------------------

            var shopM = PhpAccess.SelectShopMaster(prmShopId);

            // The database dump runs before the site pages, and both write into folderPath. The
            // folder must already exist here because the StreamWriter used by WriteHtmlFile does
            // not create folders.
            GetDBLog(shopM, folderPath);
            GetSiteLog(shopM, folderPath);

            // Opens the folder in Explorer through the shell. A shell that can't open a folder
            // (Mono's) leaves the written log as it is, with no error.
            try
            {
                Process.Start(folderPath);
            }
            catch { }
        }

        /// <summary>
        /// Writes Tables.csv as one text made of sections. Each section starts with a ■ line naming
        /// a table, followed by a header row and one comma-joined row per record. Every query runs
        /// before anything is written, so a query that throws leaves no file and the exception
        /// reaches GetLog. Only the customer master's free-text fields go through ReplaceText;
        /// every other value is written exactly as returned.
        /// </summary>
        private static void GetDBLog(ShopMasterEntity prmShop, string prmFolderPath)
        {
            // The backslash join assumes a Windows-style path; every page file in this class is
            // named the same way.
            string tablesFilePath = prmFolderPath + @"\Tables.csv";
            StringBuilder sw = new StringBuilder();
            // AppendLine(br) writes "\n" and then Environment.NewLine, so each use leaves an empty
            // line. Nested loops stack two or three of them between subsections.
            string br = "\n";

            var shopM = prmShop;
            long shopId = shopM.ShopID;

            #region 利き店テーブル取得
            // Each section opens with a ■ line naming the table, so a reader can find a table by
            // that marker.
            sw.AppendLine("■m_customer");
            // The customer row is looked up by the shop's BelmeniaID, not by its ShopID.
            var bencustM = PhpAccess.SelectCustomerMaster(shopM.BelmeniaID);
            // The header's column order must match the concatenation below field for field, so
            // adding a column means editing both lines.
            sw.AppendLine("belmenia_id,belmenia_password,customer_name,shop_num,order_date,change_shop_num,customer_tantou_name,customer_address,customer_tel,customer_mail,eigyo_tantou_name,dairiten_name,dounyu_date,kakunin_date,otameshi_end_date,kakin_date,touketsu_date,ochi_date,delete_date,ochi_tantou_name,delete_tantou_name,pref_id,eigyo_status,jyuchu_id,next_end_date,houjin_name,renraku_time_start,renraku_time_end,regist_date,update_date");
            // Text fields go through ReplaceText so that a comma or line break inside a name or
            // address cannot split the row. Date fields use yyyy/MM/dd, and the two timestamps add
            // HH:mm:ss. A null text field comes out as an empty cell, because string concatenation
            // treats null as empty.
            sw.AppendLine(
                bencustM.BelmeniaID + "," +
                bencustM.BelmeniaPassword + "," +
                ReplaceText(bencustM.CustomerName) + "," +
                bencustM.ShopNum.ToString() + "," +
                bencustM.OrderDate.ToString("yyyy/MM/dd") + "," +
                bencustM.ChangeShopNum.ToString() + "," +
                ReplaceText(bencustM.CustomerTantouName) + "," +
                ReplaceText(bencustM.CustomerAddress) + "," +
                ReplaceText(bencustM.CustomerTel) + "," +
                ReplaceText(bencustM.CustomerMail) + "," +
                ReplaceText(bencustM.EigyoTantouName) + "," +
                ReplaceText(bencustM.DairitenName) + "," +
                bencustM.DounyuDate.ToString("yyyy/MM/dd") + "," +
                bencustM.KakuninDate.ToString("yyyy/MM/dd") + "," +
                bencustM.OtameshiEndDate.ToString("yyyy/MM/dd") + "," +
                bencustM.KakinDate.ToString("yyyy/MM/dd") + "," +
                bencustM.TouketsuDate.ToString("yyyy/MM/dd") + "," +
                bencustM.OchiDate.ToString("yyyy/MM/dd") + "," +
                bencustM.DeleteDate.ToString("yyyy/MM/dd") + "," +
                ReplaceText(bencustM.OchiTantouName) + "," +
                ReplaceText(bencustM.DeleteTantouName) + "," +
                bencustM.PrefId + "," +
                bencustM.EigyoStatus + "," +
                bencustM.JyuchuId + "," +
                bencustM.NextEndDate.ToString("yyyy/MM/dd") + "," +
                ReplaceText(bencustM.HoujinName) + "," +
                bencustM.RenrakuTimeStart + "," +
                bencustM.RenrakuTimeEnd + "," +
                bencustM.RegistDate.ToString("yyyy/MM/dd HH:mm:ss") + "," +
                bencustM.UpdateDate.ToString("yyyy/MM/dd HH:mm:ss")
            );
            sw.AppendLine(br);

            // This row comes from the entity GetLog already loaded, so it shows the same login
            // values that GetSiteLog uses to decide which sites to visit.
            sw.AppendLine("■m_shop");
            sw.AppendLine("shop_id,belmenia_id,group_id,shop_name,shop_name2,login_id,login_password,login_id_tabelog,login_password_tabelog,login_id_hotpepper,login_password_hotpepper,login_id_hitosara,login_password_hitosara,login_check,login_check_gurunavi,login_check_tabelog,login_check_hotpepper,login_check_hitosara,sort_num,server_id,del_schedule_date,always_timerank,regist_date,update_date");
            // Unlike the customer row, no value here goes through ReplaceText, so a comma inside a
            // shop name adds a cell to this row.
            sw.AppendLine(
                shopM.ShopID.ToString() + "," +
                shopM.BelmeniaID + "," +
                shopM.GroupID + "," +
                shopM.ShopName + "," +
                shopM.ShopName2 + "," +
                shopM.LoginID + "," +
                shopM.LoginPassword + "," +
                shopM.LoginIDTabelog + "," +
                shopM.LoginPasswordTabelog + "," +
                shopM.LoginIDHotpepper + "," +
                shopM.LoginPasswordHotpepper + "," +
                shopM.LoginIDHitosara + "," +
                shopM.LoginPasswordHitosara + "," +
                shopM.LoginCheck + "," +
                shopM.LoginCheckGurunavi + "," +
                shopM.LoginCheckTabelog + "," +
                shopM.LoginCheckHotPepper + "," +
                shopM.LoginCheckHitosara + "," +
                shopM.SortNum.ToString() + "," +
                shopM.ServerID.ToString() + "," +
                shopM.DelScheduleDate.ToString("yyyy/MM/dd") + "," +
                shopM.AlwaysTimerank + "," +
                shopM.RegistDate.ToString("yyyy/MM/dd HH:mm:ss") + "," +
                shopM.UpdateDate.ToString("yyyy/MM/dd HH:mm:ss")
            );
            sw.AppendLine(br);

            // Timers are queried per content ID, so this table gets one labelled subsection for
            // each entry of ContentIdNameDic.
            sw.AppendLine("■t_timer");
            // Each pass writes the label, the header, and then every row SelectTimer returns. An
            // empty result leaves the header with no data rows beneath it.
            foreach (var kv in ContentIdNameDic)
            {
                sw.AppendLine("【" + kv.Value + "】");
                var timers = PhpAccess.SelectTimer(shopId, kv.Key);
                sw.AppendLine("shop_id,content_id,timer_id,time,sub_content_id,template_id,regist_date,update_date");
                foreach (var entity in timers)
                {
                    sw.AppendLine(
                        entity.ShopID.ToString() + "," +
                        entity.ContentID + "," +
                        entity.TimerID.ToString() + "," +
                        entity.Time + "," +
                        entity.SubContentID + "," +
                        entity.TemplateID.ToString() + "," +
                        entity.RegistDate.ToString("yyyy/MM/dd HH:mm:ss") + "," +
                        entity.UpdateDate.ToString("yyyy/MM/dd HH:mm:ss")
                    );
                }
                // Separates one content ID's timers from the next.
                sw.AppendLine(br);
            }
            // Adds a further blank line after the last subsection, so tables stand apart from
            // subsections.
            sw.AppendLine(br);

            // Time-rank timers are queried once for the whole shop, not per content ID, so this
            // section has a single header.
            sw.AppendLine("■t_timerank_timer");
            var timerankTimers = PhpAccess.SelectTimeRankTimer(shopId);
            sw.AppendLine("shop_id,theme_id,theme_type,timer_id,time,regist_date,update_date");
            foreach (var entity in timerankTimers)
            {
                sw.AppendLine(
                    entity.ShopID.ToString() + "," +
                    entity.ThemeID.ToString() + "," +
                    entity.ThemeType + "," +
                    entity.TimerID.ToString() + "," +
                    entity.Time + "," +
                    entity.RegistDate.ToString("yyyy/MM/dd HH:mm:ss") + "," +
                    entity.UpdateDate.ToString("yyyy/MM/dd HH:mm:ss")
                );
            }
            sw.AppendLine(br);

            // SelectTimeRankState returns one entity per content ID, so each subsection holds
            // exactly one data row.
            sw.AppendLine("■t_timerank_state");
            foreach (var kv in ContentIdNameDic)
            {
                sw.AppendLine("【" + kv.Value + "】");
                var timerankState = PhpAccess.SelectTimeRankState(shopId, kv.Key);
                sw.AppendLine("shop_id,content_id,pref_id,theme_id,theme_type,timer_state,regist_date,update_date");
                // The member accesses below require the returned entity to be non-null. A null
                // result throws, which ends GetDBLog without writing the file.
                sw.AppendLine(
                    timerankState.ShopID + "," +
                    timerankState.ContentID + "," +
                    timerankState.PrefID + "," +
                    timerankState.ThemeID + "," +
                    timerankState.ThemeType + "," +
                    timerankState.TimerState + "," +
                    timerankState.RegistDate.ToString("yyyy/MM/dd HH:mm:ss") + "," +
                    timerankState.UpdateDate.ToString("yyyy/MM/dd HH:mm:ss")
                );
                sw.AppendLine(br);
            }
            sw.AppendLine(br);

            // The content ID loop is the outer one and the day ID loop the inner one. This gives
            // 35 one-row blocks, each a ・day line under its 【content】 label.
            sw.AppendLine("■t_timer_template");
            foreach (var kv2 in ContentIdNameDic)
            {
                sw.AppendLine("【" + kv2.Value + "】");
                // For each content ID every day of the week is queried, including days that may
                // hold no template. Each query's single entity is written as one row.
                foreach (var kv in YoubiIdNameDic)
                {
                    sw.AppendLine("・" + kv.Value);
                    // The arguments are passed in the order shop, content ID, then day ID.
                    var timerTemp = PhpAccess.SelectTimerTemplate(shopId, kv2.Key, kv.Key);
                    // A template has 24 slots of four kinds. The header lists all 24 times, then
                    // all 24 sub-content IDs, then all 24 template IDs, then all 24 kuuseki IDs,
                    // grouped by kind rather than by slot.
                    sw.AppendLine("shop_id,content_id,youbi_id,valid,time1,time2,time3,time4,time5,time6,time7,time8,time9,time10,time11,time12,time13,time14,time15,time16,time17,time18,time19,time20,time21,time22,time23,time24,sub_content_id1,sub_content_id2,sub_content_id3,sub_content_id4,sub_content_id5,sub_content_id6,sub_content_id7,sub_content_id8,sub_content_id9,sub_content_id10,sub_content_id11,sub_content_id12,sub_content_id13,sub_content_id14,sub_content_id15,sub_content_id16,sub_content_id17,sub_content_id18,sub_content_id19,sub_content_id20,sub_content_id21,sub_content_id22,sub_content_id23,sub_content_id24,template_id1,template_id2,template_id3,template_id4,template_id5,template_id6,template_id7,template_id8,template_id9,template_id10,template_id11,template_id12,template_id13,template_id14,template_id15,template_id16,template_id17,template_id18,template_id19,template_id20,template_id21,template_id22,template_id23,template_id24,kuuseki_id1,kuuseki_id2,kuuseki_id3,kuuseki_id4,kuuseki_id5,kuuseki_id6,kuuseki_id7,kuuseki_id8,kuuseki_id9,kuuseki_id10,kuuseki_id11,kuuseki_id12,kuuseki_id13,kuuseki_id14,kuuseki_id15,kuuseki_id16,kuuseki_id17,kuuseki_id18,kuuseki_id19,kuuseki_id20,kuuseki_id21,kuuseki_id22,kuuseki_id23,kuuseki_id24,regist_date,update_date");
                    // The concatenation follows the header's grouping. There are 4 leading
                    // columns, 96 slot columns and 2 timestamps, 102 values in all, so a missing
                    // or extra term shifts every later column.
                    sw.AppendLine(
                        timerTemp.ShopID + "," +
                        timerTemp.ContentID + "," +
                        timerTemp.YoubiID + "," +
                        timerTemp.Valid + "," +
                        timerTemp.Time1 + "," +
                        timerTemp.Time2 + "," +
                        timerTemp.Time3 + "," +
                        timerTemp.Time4 + "," +
                        timerTemp.Time5 + "," +
                        timerTemp.Time6 + "," +
                        timerTemp.Time7 + "," +
                        timerTemp.Time8 + "," +
                        timerTemp.Time9 + "," +
                        timerTemp.Time10 + "," +
                        timerTemp.Time11 + "," +
                        timerTemp.Time12 + "," +
                        timerTemp.Time13 + "," +
                        timerTemp.Time14 + "," +
                        timerTemp.Time15 + "," +
                        timerTemp.Time16 + "," +
                        timerTemp.Time17 + "," +
                        timerTemp.Time18 + "," +
                        timerTemp.Time19 + "," +
                        timerTemp.Time20 + "," +
                        timerTemp.Time21 + "," +
                        timerTemp.Time22 + "," +
                        timerTemp.Time23 + "," +
                        timerTemp.Time24 + "," +
                        timerTemp.SubContentID1 + "," +
                        timerTemp.SubContentID2 + "," +
                        timerTemp.SubContentID3 + "," +
                        timerTemp.SubContentID4 + "," +
                        timerTemp.SubContentID5 + "," +
                        timerTemp.SubContentID6 + "," +
                        timerTemp.SubContentID7 + "," +
                        timerTemp.SubContentID8 + "," +
                        timerTemp.SubContentID9 + "," +
                        timerTemp.SubContentID10 + "," +
                        timerTemp.SubContentID11 + "," +
                        timerTemp.SubContentID12 + "," +
                        timerTemp.SubContentID13 + "," +
                        timerTemp.SubContentID14 + "," +
                        timerTemp.SubContentID15 + "," +
                        timerTemp.SubContentID16 + "," +
                        timerTemp.SubContentID17 + "," +
                        timerTemp.SubContentID18 + "," +
                        timerTemp.SubContentID19 + "," +
                        timerTemp.SubContentID20 + "," +
                        timerTemp.SubContentID21 + "," +
                        timerTemp.SubContentID22 + "," +
                        timerTemp.SubContentID23 + "," +
                        timerTemp.SubContentID24 + "," +
                        timerTemp.TemplateID1 + "," +
                        timerTemp.TemplateID2 + "," +
                        timerTemp.TemplateID3 + "," +
                        timerTemp.TemplateID4 + "," +
                        timerTemp.TemplateID5 + "," +
                        timerTemp.TemplateID6 + "," +
                        timerTemp.TemplateID7 + "," +
                        timerTemp.TemplateID8 + "," +
                        timerTemp.TemplateID9 + "," +
                        timerTemp.TemplateID10 + "," +
                        timerTemp.TemplateID11 + "," +
                        timerTemp.TemplateID12 + "," +
                        timerTemp.TemplateID13 + "," +
                        timerTemp.TemplateID14 + "," +
                        timerTemp.TemplateID15 + "," +
                        timerTemp.TemplateID16 + "," +
                        timerTemp.TemplateID17 + "," +
                        timerTemp.TemplateID18 + "," +
                        timerTemp.TemplateID19 + "," +
                        timerTemp.TemplateID20 + "," +
                        timerTemp.TemplateID21 + "," +
                        timerTemp.TemplateID22 + "," +
                        timerTemp.TemplateID23 + "," +
                        timerTemp.TemplateID24 + "," +
                        timerTemp.KuusekiId1 + "," +
                        timerTemp.KuusekiId2 + "," +
                        timerTemp.KuusekiId3 + "," +
                        timerTemp.KuusekiId4 + "," +
                        timerTemp.KuusekiId5 + "," +
                        timerTemp.KuusekiId6 + "," +
                        timerTemp.KuusekiId7 + "," +
                        timerTemp.KuusekiId8 + "," +
                        timerTemp.KuusekiId9 + "," +
                        timerTemp.KuusekiId10 + "," +
                        timerTemp.KuusekiId11 + "," +
                        timerTemp.KuusekiId12 + "," +
                        timerTemp.KuusekiId13 + "," +
                        timerTemp.KuusekiId14 + "," +
                        timerTemp.KuusekiId15 + "," +
                        timerTemp.KuusekiId16 + "," +
                        timerTemp.KuusekiId17 + "," +
                        timerTemp.KuusekiId18 + "," +
                        timerTemp.KuusekiId19 + "," +
                        timerTemp.KuusekiId20 + "," +
                        timerTemp.KuusekiId21 + "," +
                        timerTemp.KuusekiId22 + "," +
                        timerTemp.KuusekiId23 + "," +
                        timerTemp.KuusekiId24 + "," +
                        timerTemp.RegistDate.ToString("yyyy/MM/dd HH:mm:ss") + "," +
                        timerTemp.UpdateDate.ToString("yyyy/MM/dd HH:mm:ss")
                    );
                    sw.AppendLine(br);
                }
                sw.AppendLine(br);
            }
            sw.AppendLine(br);

            // Shop themes are queried once per shop and written without subsections.
            sw.AppendLine("■t_shop_theme");
            var shopThemes = PhpAccess.SelectShopTheme(shopId);
            sw.AppendLine("shop_id,theme_id,timerank_timer_exists,regist_date,update_date");
            // The explicit element type makes foreach cast each item to ShopThemeEntity.
            foreach (ShopThemeEntity entity in shopThemes)
            {
                sw.AppendLine(
                    entity.ShopID.ToString() + "," +
                    entity.ThemeID.ToString() + "," +
                    entity.TimeRankTimerExists + "," +
                    entity.RegistDate.ToString("yyyy/MM/dd HH:mm:ss") + "," +
                    entity.UpdateDate.ToString("yyyy/MM/dd HH:mm:ss")
                );
            }
            sw.AppendLine(br);

            // Here the header is written before the query runs. The output matches the other
            // sections because nothing else is appended in between.
            sw.AppendLine("■t_topics");
            sw.AppendLine("shop_id,sub_content_id,template_id,template_name,topics,term_id,regist_date,update_date");
            var topics = PhpAccess.SelectTopics(shopId);
            foreach (var entity in topics)
            {
                sw.AppendLine(
                    entity.ShopID.ToString() + "," +
                    entity.SubContentID + "," +
                    entity.TemplateID.ToString() + "," +
                    entity.TemplateName + "," +
                    entity.TopicsContent + "," +
                    entity.TermID + "," +
                    entity.RegistDate.ToString("yyyy/MM/dd HH:mm:ss") + "," +
                    entity.UpdateDate.ToString("yyyy/MM/dd HH:mm:ss")
                );
            }
            sw.AppendLine(br);

            // Start and end dates are written date-only, each right after its flag, while the
            // registration and update times keep the time of day.
            sw.AppendLine("■t_saishin");
            sw.AppendLine("shop_id,sub_content_id,template_id,template_name,main_image,genre_id,pr,start_flg,start_date,end_flg,end_date,regist_date,update_date");
            var saishins = PhpAccess.SelectSaishin(shopId);
            foreach (SaishinEntity entity in saishins)
            {
                // PR and other free text are written raw, so commas or line breaks in them spread
                // this record over extra cells or lines.
                sw.AppendLine(
                    entity.ShopID.ToString() + "," +
                    entity.SubContentID + "," +
                    entity.TemplateID.ToString() + "," +
                    entity.TemplateName + "," +
                    entity.MainImage + "," +
                    entity.GenreID + "," +
                    entity.PR + "," +
                    entity.StartFlg + "," +
                    entity.StartDate.ToString("yyyy/MM/dd") + "," +
                    entity.EndFlg + "," +
                    entity.EndDate.ToString("yyyy/MM/dd") + "," +
                    entity.RegistDate.ToString("yyyy/MM/dd HH:mm:ss") + "," +
                    entity.UpdateDate.ToString("yyyy/MM/dd HH:mm:ss")
                );
            }
            sw.AppendLine(br);

            // Vacancy rows carry a content ID and timer ID, so they can be matched against the
            // t_timer section above.
            sw.AppendLine("■t_kuuseki");
            sw.AppendLine("shop_id,content_id,timer_id,kuuseki_id,regist_date,update_date");
            var kuuseki = PhpAccess.SelectKuuseki(shopId);
            foreach (var entity in kuuseki)
            {
                sw.AppendLine(
                    entity.ShopID.ToString() + "," +
                    entity.ContentID + "," +
                    entity.TimerID.ToString() + "," +
                    entity.KuusekiId + "," +
                    entity.RegistDate.ToString("yyyy/MM/dd HH:mm:ss") + "," +
                    entity.UpdateDate.ToString("yyyy/MM/dd HH:mm:ss")
                );
            }
            sw.AppendLine(br);

            // The message text is written as returned, including any commas or line breaks it
            // contains.
            sw.AppendLine("■m_hotpepper_message");
            sw.AppendLine("shop_id,sub_content_id,template_id,template_name,message,regist_date,update_date");
            var hpMes = PhpAccess.SelectHotpepperMessage(shopId);
            foreach (var entity in hpMes)
            {
                sw.AppendLine(
                    entity.ShopID.ToString() + "," +
                    entity.SubContentID + "," +
                    entity.TemplateID.ToString() + "," +
                    entity.TemplateName + "," +
                    entity.HotpepperMessage + "," +
                    entity.RegistDate.ToString("yyyy/MM/dd HH:mm:ss") + "," +
                    entity.UpdateDate.ToString("yyyy/MM/dd HH:mm:ss")
                );
            }
            sw.Append(br);

            // Besides its two dates, this section writes the day span as a separate numeric
            // column.
            sw.AppendLine("■hitosara_oshiraseboard");
            sw.AppendLine("shop_id,sub_content_id,template_id,template_name,title,pr,link_url,kikan_shitei_flg,start_date,end_date,dayspan,regist_date,update_date");
            var oshirase = PhpAccess.SelectHitosaraOshiraseboard(shopId);
            foreach (var entity in oshirase)
            {
                // Every column name in the header has one matching term here, in the same order.
                sw.AppendLine(
                    entity.ShopID.ToString() + "," +
                    entity.SubContentID + "," +
                    entity.TemplateID.ToString() + "," +
                    entity.TemplateName + "," +
                    entity.HitosaraOshiraseboardTitle + "," +
                    entity.HitosaraOshiraseboardPr + "," +
                    entity.HitosaraOshiraseboardLinkUrl + "," +
                    entity.HitosaraOshiraseboardKikanShiteiFlg + "," +
                    entity.HitosaraOshiraseboardStartDate.ToString("yyyy/MM/dd") + "," +
                    entity.HitosaraOshiraseboardEndDate.ToString("yyyy/MM/dd") + "," +
                    entity.HitosaraOshiraseboardDaySpan.ToString() + "," +
                    entity.RegistDate.ToString("yyyy/MM/dd HH:mm:ss") + "," +
                    entity.UpdateDate.ToString("yyyy/MM/dd HH:mm:ss")
                );
            }
            sw.AppendLine(br);

            // The error table is the last section. No separator line follows it before the buffer
            // is written.
            sw.AppendLine("■t_error");
            sw.AppendLine("shop_id,sub_content_id,template_id,error_code,regist_date,update_date");
            var errors = PhpAccess.SelectError(shopId);
            foreach (var entity in errors)
            {
                sw.AppendLine(
                    entity.ShopID.ToString() + "," +
                    entity.SubContentID + "," +
                    entity.TemplateID.ToString() + "," +
                    entity.ErrorCode + "," +
                    entity.RegistDate.ToString("yyyy/MM/dd HH:mm:ss") + "," +
                    entity.UpdateDate.ToString("yyyy/MM/dd HH:mm:ss")
                );
            }

            // The whole buffer is written in one call at the end. Because of this, a failure in
            // any earlier query means no partial file exists.
            BelmeniaReference.FileAccess.WriteTextFile(tablesFilePath, sw.ToString());
            #endregion
        }

        /// <summary>
        /// Visits each site section in turn with the shop's stored credentials and saves the admin
        /// pages reached after login. A section is skipped when its LoginCheck value is "2" or
        /// either of its credentials is empty. The sections share the cwc variable: each takes the
        /// client from its action object after LoginCheck, and each finally block disposes it and
        /// resets it to null. Any failure inside a section is swallowed, so the remaining sites are
        /// still tried.
        /// </summary>
        private static void GetSiteLog(ShopMasterEntity prmShop, string prmFolderPath)
        {
            // Holds whichever site's client is current; null between sections.
            CustomWebClient cwc = null;
            string logPagesPath = prmFolderPath;
            string logFilePath = "";
            string resultHtml = "";
            string baitaiUrl = "";
            Regex reg;

            #region ぐるなび
            var shopM = prmShop;

            // Only the value "2" skips the site; any other value, including null or empty, lets
            // the section run.
            if (shopM.LoginCheckGurunavi != "2")
            {
                // Both the login ID and the password must be present. Otherwise no login is tried
                // and nothing is saved for this site.
                if (!string.IsNullOrEmpty(shopM.LoginID) && !string.IsNullOrEmpty(shopM.LoginPassword))
                {
                    // Login IDs starting with "idea", in any letter case, are left out; the empty
                    // branch is the skip.
                    if (shopM.LoginID.ToLower().StartsWith("idea"))
                    {
                        //取得を保留
                    }
                    else
                    {
                        // The action object performs the login, and its client carries the session
                        // afterwards, so every request below goes through that same client.
                        IBaitai ba = new TopicsBaitaiAction(shopM.LoginID, shopM.LoginPassword, shopM.ShopName);
                        try
                        {
                            // LoginCheck(false) returns a result code, and pages are fetched only
                            // when that code contains "0". Logout still runs when it does not.
                            string rstCodeLogin = ba.LoginCheck(false);
                            // The client and base URL are taken only after LoginCheck, so they
                            // reflect the logged-in session.
                            cwc = ba.Cwc;
                            baitaiUrl = ba.Url;

                            // A failed login skips all page fetches for this site but still
                            // reaches Logout and the finally block.
                            if (rstCodeLogin.Contains("0"))
                            {
                                //特集TOPを取得
                                resultHtml = cwc.DownloadStringEasy(baitaiUrl + "SP/ShopAdmin/top/index.php", Define.UserAgent, baitaiUrl);
                                // Each page is written right after it is fetched, so pages saved
                                // before a later failure stay on disk.
                                logFilePath = logPagesPath + @"\ぐるなび特集TOP.html";
                                Inspection.WriteHtmlFile(logFilePath, resultHtml, cwc.Encoding);

                                //--TOPページ--------------------------------------------------------
                                //特集登録確認
                                bool isTopicsRegistPage = false;
                                // When the page shows the separate-contract notice, the
                                // remaining-update count is not read and no edit page is fetched.
                                if (!resultHtml.Contains(">このコンテンツをご利用いただくには、別途ご契約が必要です。<"))
                                {
                                    int restCnt = 0;
                                    // Reads the number of updates left today from the strong
                                    // element. For "あと<strong style=...>3</strong>回" restCnt
                                    // becomes 3. If the pattern is missing or the digits do not
                                    // parse, restCnt stays 0.
                                    reg = new Regex(@"本日は、あと<strong style="".+"">(?<1>[0-9]+?)</strong>回、更新できます。");
                                    Match tmpM = reg.Match(resultHtml);
                                    if (tmpM.Success)
                                    {
                                        int.TryParse(tmpM.Groups[1].Value, out restCnt);
                                    }
                                    // A count of 0, whether read or defaulted, leaves
                                    // isTopicsRegistPage false and skips the edit pages.
                                    if (restCnt > 0)
                                        isTopicsRegistPage = true;
                                }
                                // The latest-info section below runs whether or not these edit
                                // pages were fetched.
                                if (isTopicsRegistPage)
                                {
                                    // One-second pauses separate consecutive requests throughout
                                    // these sections.
                                    Thread.Sleep(1000);

                                    //特集記入画面取得  
                                    resultHtml = cwc.DownloadStringEasy(baitaiUrl + "SP/ShopAdmin/topics/topics_edit.php", Define.UserAgent, baitaiUrl + "SP/ShopAdmin/top/index.php");
                                    logFilePath = logPagesPath + @"\ぐるなびTOPICS.html";
                                    Inspection.WriteHtmlFile(logFilePath, resultHtml, cwc.Encoding);

                                    Thread.Sleep(1000);

                                    //一覧ページ取得
                                    resultHtml = cwc.DownloadStringEasy(baitaiUrl + "SP/ShopAdmin/boxEdit/standard_box.php", Define.UserAgent, baitaiUrl + "SP/ShopAdmin/top/index.php");
                                    logFilePath = logPagesPath + @"\ぐるなび特集一覧.html";
                                    Inspection.WriteHtmlFile(logFilePath, resultHtml, cwc.Encoding);

                                    Thread.Sleep(1000);

                                    // Opens boxes 1 to 5 in turn by posting box_no and mode=edit
                                    // back to the list page URL. Each response is saved as its own
                                    // numbered file.
                                    for (int i = 1; i <= 5; i++)
                                    {
                                        CustomNameValueCollection nvc =
                                            new CustomNameValueCollection();
                                        nvc.Set("box_no", i.ToString());
                                        nvc.Set("mode", "edit");
                                        // post_token is read from resultHtml. On the first pass
                                        // that is the list page; after that it is the previous
                                        // box's response. Each post therefore uses the token from
                                        // the page fetched just before it.
                                        nvc.Set("post_token", CustomRegex.GetText(resultHtml, "post_token"));

                                        // The list page is sent as both target and referrer. The
                                        // response replaces resultHtml and so feeds the next
                                        // pass's token.
                                        resultHtml = cwc.UploadFileAndData(baitaiUrl + "SP/ShopAdmin/boxEdit/standard_box.php", nvc, cwc.Encoding, Define.UserAgent, baitaiUrl + "SP/ShopAdmin/boxEdit/standard_box.php");
                                        // With i from 1 to 5, the files are named 特集1番.html
                                        // through 特集5番.html after the ぐるなび prefix.
                                        logFilePath = logPagesPath + @"\ぐるなび特集" + i.ToString() + "番.html";
                                        Inspection.WriteHtmlFile(logFilePath, resultHtml, cwc.Encoding);

                                        Thread.Sleep(1000);
                                    }
                                }

                                //--最新情報TOPページ--------------------------------------------------------
                                resultHtml = cwc.DownloadStringEasy(baitaiUrl + "rest_edit/latest/?sc_lid=admin_top_lc_wnew", Define.UserAgent, baitaiUrl);
                                logFilePath = logPagesPath + @"\ぐるなび最新情報TOP.html";
                                Inspection.WriteHtmlFile(logFilePath, resultHtml, cwc.Encoding);

                                //最新情報登録確認
                                bool isSaishinRegistPage = false;
                                // If this page shows the contract notice, both the news edit pages
                                // and the vacancy page below are skipped, because the vacancy
                                // fetch sits inside this block.
                                if (!resultHtml.Contains(">このコンテンツをご利用いただくには、別途ご契約が必要です。<"))
                                {
                                    int restCnt = 0;
                                    // This pattern is looser than the one used for the top page.
                                    // It allows any text between あと and <strong, any attributes,
                                    // and any text before 回更新できます。
                                    reg = new Regex(@"本日は、あと.*?<strong.*?>(?<1>[0-9]+?)</strong>.*?回更新できます。");
                                    Match tmpM = reg.Match(resultHtml);
                                    if (tmpM.Success)
                                    {
                                        int.TryParse(tmpM.Groups[1].Value, out restCnt);
                                    }
                                    if (restCnt > 0)
                                        isSaishinRegistPage = true;

                                    // Only a positive remaining count opens the news edit pages.
                                    if (isSaishinRegistPage)
                                    {
                                        #region 最新情報登録
                                        //ニュースIDを取得（１つ目）
                                        List<string> newsIdList = new List<string>();
                                        // Collects the bracketed value of every NEWS_ID[...] on
                                        // the page in order of appearance. An ID that appears
                                        // twice is added twice.
                                        var tmpMCol = new Regex(@"NEWS_ID\[(?<1>.+?)\]").Matches(resultHtml);
                                        foreach (Match regRstM in tmpMCol)
                                        {
                                            newsIdList.Add(regRstM.Groups[1].Value);
                                        }

                                        // Zero IDs fetch nothing. One ID saves 最新情報1.html, and two
                                        // IDs save pages 1 and 2. Each edit page is opened by
                                        // posting NEWS_ID and form_flg=edit, URL-encoded in the
                                        // client's encoding.
                                        if (newsIdList.Count == 0)
                                        {
                                            //記入する項目がなし
                                        }
                                        else if (newsIdList.Count == 1)
                                        {
                                            Thread.Sleep(1000);

                                            CustomNameValueCollection nvc2 = new CustomNameValueCollection();
                                            nvc2.Set("NEWS_ID", newsIdList[0]);
                                            nvc2.Set("form_flg", "edit");

                                            //編集画面
                                            resultHtml = cwc.UploadStringEasy(baitaiUrl + "rest_edit/latest/edit/", nvc2.GetUrlEncodedString(cwc.Encoding), Define.UserAgent, baitaiUrl + "rest_edit/latest/");
                                            // The edit response is saved under the fixed name
                                            // 最新情報1, so a later run into the same folder
                                            // overwrites it.
                                            logFilePath = logPagesPath + @"\ぐるなび最新情報1.html";
                                            Inspection.WriteHtmlFile(logFilePath, resultHtml, cwc.Encoding);
                                        }
                                        else if (newsIdList.Count == 2)  
                                        {
                                            Thread.Sleep(1000);

                                            CustomNameValueCollection nvc2 = new CustomNameValueCollection();
                                            nvc2.Set("NEWS_ID", newsIdList[0]);
                                            nvc2.Set("form_flg", "edit");

                                            //編集画面
                                            resultHtml = cwc.UploadStringEasy(baitaiUrl + "rest_edit/latest/edit/", nvc2.GetUrlEncodedString(cwc.Encoding), Define.UserAgent, baitaiUrl + "rest_edit/latest/");
                                            logFilePath = logPagesPath + @"\ぐるなび最新情報1.html";
                                            Inspection.WriteHtmlFile(logFilePath, resultHtml, cwc.Encoding);

                                            Thread.Sleep(1000);

                                            // Builds a fresh form for the second request. It sends
                                            // the second entry's ID, and the response is saved
                                            // under the "2" file name.
                                            nvc2 = new CustomNameValueCollection();
                                            nvc2.Set("NEWS_ID", newsIdList[1]);
                                            nvc2.Set("form_flg", "edit");

                                            //編集画面
                                            resultHtml = cwc.UploadStringEasy(baitaiUrl + "rest_edit/latest/edit/", nvc2.GetUrlEncodedString(cwc.Encoding), Define.UserAgent, baitaiUrl + "rest_edit/latest/");
                                            logFilePath = logPagesPath + @"\ぐるなび最新情報2.html";
                                            Inspection.WriteHtmlFile(logFilePath, resultHtml, cwc.Encoding);
                                        }
                                        #endregion
                                    }

                                    //--今夜の空席情報ページ--------------------------------------------------------
                                    Thread.Sleep(1000);
                                    // The vacancy page is fetched whenever the latest-info page
                                    // lacks the contract notice, whether or not any news page was
                                    // opened.
                                    resultHtml = cwc.DownloadStringEasy(baitaiUrl + "ShopAdmin/vacancy/", Define.UserAgent, baitaiUrl);
                                    // If the admin vacancy page lacks the 今夜の空席情報 heading, a fixed
                                    // alternate address is fetched instead, without a referrer.
                                    // That second response is the one that gets saved.
                                    if (!resultHtml.Contains(">今夜の空席情報<"))
                                    {
                                        Thread.Sleep(1000);
                                        resultHtml = cwc.DownloadStringEasy("https://novice.gnavi.co.jp/c/vacancy/", Define.UserAgent);
                                    }
                                    // Whichever of the two responses is in resultHtml is written
                                    // under the same file name.
                                    logFilePath = logPagesPath + @"\ぐるなび空席情報.html";
                                    Inspection.WriteHtmlFile(logFilePath, resultHtml, cwc.Encoding);
                                }
                            }
                            // Logout runs only when nothing above threw. On an exception, control
                            // goes to the empty catch and then to finally.
                            ba.Logout();
                        }
                        catch { }
                        finally
                        {
                            // Disposing and resetting to null here means the next site section
                            // starts with cwc null until its own login assigns a client.
                            if (cwc != null)
                            {
                                cwc.Dispose();
                                cwc = null;
                            }
                        }
                    }
                }
            }
            #endregion

            #region 食ログ
            // Same gate as above: a value of "2" or a missing credential skips this site.
            if (shopM.LoginCheckTabelog != "2")
            {
                if (!string.IsNullOrEmpty(shopM.LoginIDTabelog) && !string.IsNullOrEmpty(shopM.LoginPasswordTabelog))
                {
                    // The action gets the shop's second name and "0" as extra arguments; this
                    // method uses only its login, client and base URL.
                    IBaitai ba = new KuusekiTabelogBaitaiAction(shopM.LoginIDTabelog, shopM.LoginPasswordTabelog, shopM.ShopName, shopM.ShopName2, "0");
                    try
                    {
                        string rstCodeLogin = ba.LoginCheck(false);
                        cwc = ba.Cwc;
                        baitaiUrl = ba.Url;

                        // On login success only the vacancy top page is fetched, with no referrer.
                        if (rstCodeLogin.Contains("0"))
                        {
                            //空席TOPを取得
                            resultHtml = cwc.DownloadStringEasy(baitaiUrl + "owner_vacancy/top", Define.UserAgent);
                            logFilePath = logPagesPath + @"\食べログ空席情報.html";
                            Inspection.WriteHtmlFile(logFilePath, resultHtml, cwc.Encoding);
                        }
                        ba.Logout();
                    }
                    catch { }
                    finally
                    {
                        if (cwc != null)
                        {
                            cwc.Dispose();
                            cwc = null;
                        }
                    }
                }
            }
            #endregion

            #region HotPepper
            // Same gate again, on the HotPepper-named fields.
            if (shopM.LoginCheckHotPepper != "2")
            {
                if (!string.IsNullOrEmpty(shopM.LoginIDHotpepper) && !string.IsNullOrEmpty(shopM.LoginPasswordHotpepper))
                {
                    // DateTime.Now is passed to the action's constructor; here only its login,
                    // client and base URL are used.
                    IBaitai ba = new HotpepperMessageBaitaiAction(shopM.LoginIDHotpepper, shopM.LoginPasswordHotpepper, shopM.ShopName, shopM.ShopName2, DateTime.Now);
                    try
                    {
                        string rstCodeLogin = ba.LoginCheck(false);
                        cwc = ba.Cwc;
                        baitaiUrl = ba.Url;

                        // On login success only the timeline page is saved, with the base URL as
                        // referrer.
                        if (rstCodeLogin.Contains("0"))
                        {
                            //メッセージTOPを取得
                            resultHtml = cwc.DownloadStringEasy(baitaiUrl + "CLP/ctw010/doDbTimeline", Define.UserAgent, baitaiUrl);
                            logFilePath = logPagesPath + @"\HotPepperお店からのメッセージ.html";
                            Inspection.WriteHtmlFile(logFilePath, resultHtml, cwc.Encoding);
                        }
                        ba.Logout();
                    }
                    catch { }
                    finally
                    {
                        if (cwc != null)
                        {
                            cwc.Dispose();
                            cwc = null;
                        }
                    }
                }
            }

            #endregion

            #region ヒトサラ
            // Same gate again, on the Hitosara-named fields.
            if (shopM.LoginCheckHitosara != "2")
            {
                if (!string.IsNullOrEmpty(shopM.LoginIDHitosara) && !string.IsNullOrEmpty(shopM.LoginPasswordHitosara))
                {
                    // This action takes just the ID, password and first shop name.
                    IBaitai ba = new HitosaraOshiraseboardBaitaiAction(shopM.LoginIDHitosara, shopM.LoginPasswordHitosara, shopM.ShopName);
                    try
                    {
                        string rstCodeLogin = ba.LoginCheck(false);
                        cwc = ba.Cwc;
                        baitaiUrl = ba.Url;

                        // Only the board's top page is saved.
                        if (rstCodeLogin.Contains("0"))
                        {
                            //お知らせボードTOPを取得
                            resultHtml = cwc.DownloadStringEasy(baitaiUrl + "?action_owner_informationBoard_index=true", Define.UserAgent, baitaiUrl);
                            logFilePath = logPagesPath + @"\ヒトサラお知らせボードトップ.html";
                            Inspection.WriteHtmlFile(logFilePath, resultHtml, cwc.Encoding);
                        }
                        ba.Logout();
                    }
                    catch { }
                    finally
                    {
                        if (cwc != null)
                        {
                            cwc.Dispose();
                            cwc = null;
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Saves each site's notice page for fixed shops rather than a caller-given one. The first,
        /// second and fourth sections use shop 695's master, and the third uses shop 717's. Each
        /// file name carries the current time to the second, so repeated runs add files to
        /// prmFolderPath instead of overwriting. A final section downloads one fixed page without
        /// logging in. The folder must already exist, and the closing Process.Start is not wrapped,
        /// so a failure to open the folder reaches the caller.
        /// </summary>
        public static void GetOshirase(string prmFolderPath)
        {
            CustomWebClient cwc = null;
            string logPagesPath = prmFolderPath;
            string logFilePath = "";
            string resultHtml = "";
            string baitaiUrl = "";

            #region ぐるなび
            // shopId is reassigned before later sections, so each section reads whatever shop
            // master shopM holds at that point.
            long shopId = 695;
            // A failed master query is not caught and ends the whole method before any page for
            // the remaining sections is saved.
            var shopM = PhpAccess.SelectShopMaster(shopId);

            if (shopM.LoginCheckGurunavi != "2")
            {
                if (!string.IsNullOrEmpty(shopM.LoginID) && !string.IsNullOrEmpty(shopM.LoginPassword))
                {
                    if (shopM.LoginID.ToLower().StartsWith("idea"))
                    {
                        //取得を保留
                    }
                    else
                    {
                        IBaitai ba = new TopicsBaitaiAction(shopM.LoginID, shopM.LoginPassword, shopM.ShopName);
                        try
                        {
                            string rstCodeLogin = ba.LoginCheck(false);
                            cwc = ba.Cwc;
                            baitaiUrl = ba.Url;

                            // Uses the same TopicsBaitaiAction login as GetSiteLog but fetches
                            // only the notice history page.
                            if (rstCodeLogin.Contains("0"))
                            {
                                //お知らせTOPを取得
                                resultHtml = cwc.DownloadStringEasy(baitaiUrl + "Pro/info_history/", Define.UserAgent, baitaiUrl);
                                // The timestamp is taken at save time, giving names of the form
                                // ぐるなび(お知らせ)_yyyyMMdd_HHmmss.html.
                                logFilePath = logPagesPath + @"\ぐるなび(お知らせ)_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".html";
                                Inspection.WriteHtmlFile(logFilePath, resultHtml, cwc.Encoding);
                            }
                            ba.Logout();
                        }
                        catch { }
                        finally
                        {
                            if (cwc != null)
                            {
                                cwc.Dispose();
                                cwc = null;
                            }
                        }
                    }
                }
            }
            #endregion

            #region 食ログ
            // Still reads shop 695's master loaded above.
            if (shopM.LoginCheckTabelog != "2")
            {
                if (!string.IsNullOrEmpty(shopM.LoginIDTabelog) && !string.IsNullOrEmpty(shopM.LoginPasswordTabelog))
                {
                    // Built with the same arguments as in GetSiteLog; only the page fetched
                    // differs.
                    IBaitai ba = new KuusekiTabelogBaitaiAction(shopM.LoginIDTabelog, shopM.LoginPasswordTabelog, shopM.ShopName, shopM.ShopName2, "0");
                    try
                    {
                        string rstCodeLogin = ba.LoginCheck(false);
                        cwc = ba.Cwc;
                        baitaiUrl = ba.Url;

                        if (rstCodeLogin.Contains("0"))
                        {
                            //お知らせTOPを取得
                            resultHtml = cwc.DownloadStringEasy(baitaiUrl + "owner_rst/top", Define.UserAgent);
                            // Each site's file gets its own timestamp, so files from one run can
                            // differ by a second or more.
                            logFilePath = logPagesPath + @"\食べログ(お知らせ)_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".html";
                            Inspection.WriteHtmlFile(logFilePath, resultHtml, cwc.Encoding);
                        }
                        ba.Logout();
                    }
                    catch { }
                    finally
                    {
                        if (cwc != null)
                        {
                            cwc.Dispose();
                            cwc = null;
                        }
                    }
                }
            }
            #endregion

            #region HotPepper
            // Switches shopM to shop 717 for this section only. The fourth section switches back
            // before it reads any credentials.
            shopId = 717;
            // Like the first lookup, this query sits outside the try, so a failure here ends the
            // method.
            shopM = PhpAccess.SelectShopMaster(shopId);

            if (shopM.LoginCheckHotPepper != "2")
            {
                if (!string.IsNullOrEmpty(shopM.LoginIDHotpepper) && !string.IsNullOrEmpty(shopM.LoginPasswordHotpepper))
                {
                    IBaitai ba = new HotpepperMessageBaitaiAction(shopM.LoginIDHotpepper, shopM.LoginPasswordHotpepper, shopM.ShopName, shopM.ShopName2, DateTime.Now);
                    try
                    {
                        string rstCodeLogin = ba.LoginCheck(false);
                        cwc = ba.Cwc;
                        baitaiUrl = ba.Url;

                        if (rstCodeLogin.Contains("0"))
                        {
                            //メッセージTOPを取得
                            resultHtml = cwc.DownloadStringEasy(baitaiUrl + "CLN/topMenu/", Define.UserAgent, baitaiUrl);

                            //「システムからのお知らせ」ページのリンクを取得
                            var reg = new Regex(@"システムからのお知らせ</h2>.*?href=""(?<1>.+?)"".*?>過去のお知らせ", RegexOptions.Singleline);
                            // The pattern runs in Singleline mode so .*? can cross line breaks. It
                            // captures the first href after the システムからのお知らせ heading, provided
                            // 過去のお知らせ appears further on.
                            var tmpM = reg.Match(resultHtml);
                            // Without a match the section saves nothing, though Logout and
                            // disposal still run.
                            if (tmpM.Success)
                            {
                                //お知らせ取得
                                resultHtml = cwc.DownloadStringEasy(tmpM.Groups[1].Value, Define.UserAgent, baitaiUrl);
                                // Only the linked notice page is saved, not the menu page it was
                                // found on.
                                logFilePath = logPagesPath + @"\HotPepper(お知らせ)_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".html";
                                Inspection.WriteHtmlFile(logFilePath, resultHtml, cwc.Encoding);
                            }
                        }
                        ba.Logout();
                    }
                    catch { }
                    finally
                    {
                        if (cwc != null)
                        {
                            cwc.Dispose();
                            cwc = null;
                        }
                    }
                }
            }

            #endregion

            #region ヒトサラ
            // Back to shop 695 for the fourth section.
            shopId = 695;
            shopM = PhpAccess.SelectShopMaster(shopId);

            if (shopM.LoginCheckHitosara != "2")
            {
                if (!string.IsNullOrEmpty(shopM.LoginIDHitosara) && !string.IsNullOrEmpty(shopM.LoginPasswordHitosara))
                {
                    IBaitai ba = new HitosaraOshiraseboardBaitaiAction(shopM.LoginIDHitosara, shopM.LoginPasswordHitosara, shopM.ShopName);
                    try
                    {
                        string rstCodeLogin = ba.LoginCheck(false);
                        cwc = ba.Cwc;
                        baitaiUrl = ba.Url;

                        if (rstCodeLogin.Contains("0"))
                        {
                            //お知らせTOPを取得
                            resultHtml = cwc.DownloadStringEasy(baitaiUrl, Define.UserAgent, baitaiUrl);
                            // Here the saved page is the site's base URL itself, requested with
                            // that same URL as referrer.
                            logFilePath = logPagesPath + @"\ヒトサラ(お知らせ)_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".html";
                            Inspection.WriteHtmlFile(logFilePath, resultHtml, cwc.Encoding);
                        }
                        ba.Logout();
                    }
                    catch { }
                    finally
                    {
                        if (cwc != null)
                        {
                            cwc.Dispose();
                            cwc = null;
                        }
                    }
                }
            }
            #endregion

            #region wizserver
            // Uses a fresh client with no login. Its failure is swallowed like the other sections,
            // so the folder still opens afterwards.
            try
            {
                cwc = new CustomWebClient();
                // The encoding is set on this client, so WriteHtmlFile writes the saved file back
                // in Shift_JIS.
                cwc.Encoding = Encoding.GetEncoding("shift_jis");
                resultHtml = cwc.DownloadStringEasy("http://winserver.ne.jp/119/index.html");
                // The file name carries the same kind of timestamp as the notice pages above.
                logFilePath = logPagesPath + @"\WinServer_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".html";
                Inspection.WriteHtmlFile(logFilePath, resultHtml, cwc.Encoding);
            }
            catch { }
            finally
            {
                if (cwc != null)
                {
                    cwc.Dispose();
                    cwc = null;
                }
            }
            #endregion

            Process.Start(logPagesPath); //エクスプローラ起動
        }

        /// <summary>
        /// Makes a value fit in one CSV cell: commas become the ideographic comma 、 and CRLF and LF
        /// line breaks are removed. For example, "A,B\r\nC" becomes "A、BC". A lone \r is kept.
        /// </summary>
        private static string ReplaceText(string prmText)
        {
            string text = prmText;
            if (!string.IsNullOrEmpty(text))
            {
                // Removing \r\n before \n matters; in the other order, the \r of each CRLF would
                // stay in the text.
                text = text.Replace(",", "、").Replace("\r\n", "").Replace("\n", "");
            }

            // Null or empty input is returned unchanged, and the caller's concatenation turns a
            // null into an empty cell.
            return text;
        }

        /// <summary>
        /// Writes prmText to prmFilePath in prmEnc, replacing any existing file. Returns false only
        /// when the write itself throws. An exception while opening the file, such as for a missing
        /// folder, is outside the try and reaches the caller. Every call in this class ignores the
        /// return value.
        /// </summary>
        public static bool WriteHtmlFile(string prmFilePath, string prmText, Encoding prmEnc)
        {
            bool isSuccess = true;

            // The using block closes the file even when the write fails, so a false result never
            // leaves it open.
            using (StreamWriter sw = new StreamWriter(prmFilePath, false, prmEnc))
            {
                // Only the write is guarded; any exception from it is turned into the false
                // result.
                try
                {
                    sw.Write(prmText);
                }
                catch
                {
                    isSuccess = false;
                }
            }

            // True means the text was handed to the writer without an exception.
            return isSuccess;
        }
    }
}
