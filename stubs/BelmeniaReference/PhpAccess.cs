// Stand-in for the maker's library BelmeniaReference (see README.md): the access to the PHP server,
// here reading and writing the MariaDB database of stubs/db/schema.sql through Dapper.
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using MySqlConnector;

namespace BelmeniaReference
{
    /// <summary>
    /// The database that PhpAccess, DBAccess and DeleteUtil share.
    /// </summary>
    public static class Db
    {
        public static string ConnectionString = "Server=localhost;Database=telvalio;User ID=telvalio;Password=telvalio;CharacterSet=utf8mb4;ConvertZeroDateTime=true";

        /// <summary>
        /// The table of each entity; its columns are named as the entity's properties.
        /// </summary>
        internal static readonly Dictionary<Type, string> TableNames = new Dictionary<Type, string>()
        {
            { typeof(CustomerMasterEntity), "m_customer" },
            { typeof(ShopMasterEntity), "m_shop" },
            { typeof(ContentMasterEntity), "m_content" },
            { typeof(YoubiMasterEntity), "m_youbi" },
            { typeof(ShopThemeEntity), "t_shop_theme" },
            { typeof(PageViewEntity), "t_page_view" },
            { typeof(TokusyuEntity), "t_tokusyu" },
            { typeof(UpdateCountEntity), "t_update_count" },
            { typeof(TimeRankStateEntity), "t_timerank_state" },
            { typeof(TimeRankTimerEntity), "t_timerank_timer" },
            { typeof(TimerEntity), "t_timer" },
            { typeof(TimerTemplateEntity), "t_timer_template" },
            { typeof(TopicsEntity), "t_topics" },
            { typeof(SaishinEntity), "t_saishin" },
            { typeof(KuusekiEntity), "t_kuuseki" },
            { typeof(HotpepperMessageEntity), "m_hotpepper_message" },
            { typeof(HitosaraOshiraseboardEntity), "hitosara_oshiraseboard" },
            { typeof(ErrorEntity), "t_error" },
        };

        internal static MySqlConnection Open()
        {
            var connection = new MySqlConnection(ConnectionString);
            connection.Open();
            return connection;
        }
    }

    public static class PhpAccess
    {
        #region 共通

        private static List<T> Select<T>(string prmWhere, object prmParam)
        {
            using (var connection = Db.Open())
            {
                return connection.Query<T>("SELECT * FROM " + Db.TableNames[typeof(T)] + " " + prmWhere, prmParam).ToList();
            }
        }

        /// <summary>
        /// The first matching row, or a new empty entity when no row matches.
        /// </summary>
        private static T SelectOne<T>(string prmWhere, object prmParam) where T : class, new()
        {
            return Select<T>(prmWhere + " LIMIT 1", prmParam).FirstOrDefault() ?? new T();
        }

        private static List<T> SelectByShop<T>(long prmShopId)
        {
            return Select<T>("WHERE ShopID = @ShopID", new { ShopID = prmShopId });
        }

        private static void Insert<T>(T prmEntity)
        {
            var names = typeof(T).GetProperties().Select(p => p.Name).ToList();
            string sql = "INSERT INTO " + Db.TableNames[typeof(T)] + " (" + string.Join(",", names) + ") VALUES (@" + string.Join(",@", names) + ")";
            using (var connection = Db.Open())
            {
                connection.Execute(sql, prmEntity);
            }
        }

        #endregion

        #region マスター

        public static List<CustomerMasterEntity> FindCustomerMaster()
        {
            return Select<CustomerMasterEntity>("ORDER BY BelmeniaID", null);
        }

        public static CustomerMasterEntity SelectCustomerMaster(string prmBelmeniaId)
        {
            return SelectOne<CustomerMasterEntity>("WHERE BelmeniaID = @BelmeniaID", new { BelmeniaID = prmBelmeniaId });
        }

        public static List<ShopMasterEntity> FindShopMaster()
        {
            return Select<ShopMasterEntity>("ORDER BY ShopID", null);
        }

        public static ShopMasterEntity SelectShopMaster(long prmShopId)
        {
            return SelectOne<ShopMasterEntity>("WHERE ShopID = @ShopID", new { ShopID = prmShopId });
        }

        /// <summary>
        /// Writes every column of the shop row with the entity's ShopID.
        /// </summary>
        public static void UpdateShopMaster(ShopMasterEntity prmEntity)
        {
            var names = typeof(ShopMasterEntity).GetProperties().Select(p => p.Name).Where(n => n != "ShopID");
            string sql = "UPDATE m_shop SET " + string.Join(",", names.Select(n => n + " = @" + n)) + " WHERE ShopID = @ShopID";
            using (var connection = Db.Open())
            {
                connection.Execute(sql, prmEntity);
            }
        }

        public static List<ContentMasterEntity> FindContentMaster()
        {
            return Select<ContentMasterEntity>("ORDER BY ContentID", null);
        }

        public static List<YoubiMasterEntity> FindYoubiMaster()
        {
            return Select<YoubiMasterEntity>("ORDER BY YoubiID", null);
        }

        #endregion

        #region 店舗データ

        public static List<ShopThemeEntity> SelectShopTheme(long prmShopId) { return SelectByShop<ShopThemeEntity>(prmShopId); }
        public static void InsertShopTheme(ShopThemeEntity prmEntity) { Insert(prmEntity); }

        public static List<PageViewEntity> SelectPageView(long prmShopId) { return SelectByShop<PageViewEntity>(prmShopId); }
        public static void InsertPageView(PageViewEntity prmEntity) { Insert(prmEntity); }

        public static List<TokusyuEntity> SelectTokusyu(long prmShopId) { return SelectByShop<TokusyuEntity>(prmShopId); }
        public static void InsertTokusyu(TokusyuEntity prmEntity) { Insert(prmEntity); }

        public static List<TopicsEntity> SelectTopics(long prmShopId) { return SelectByShop<TopicsEntity>(prmShopId); }
        public static void InsertTopics(TopicsEntity prmEntity) { Insert(prmEntity); }

        public static List<SaishinEntity> SelectSaishin(long prmShopId) { return SelectByShop<SaishinEntity>(prmShopId); }
        public static void InsertSaishin(SaishinEntity prmEntity) { Insert(prmEntity); }

        public static List<KuusekiEntity> SelectKuuseki(long prmShopId) { return SelectByShop<KuusekiEntity>(prmShopId); }
        public static void InsertKuuseki(KuusekiEntity prmEntity) { Insert(prmEntity); }

        public static List<HotpepperMessageEntity> SelectHotpepperMessage(long prmShopId) { return SelectByShop<HotpepperMessageEntity>(prmShopId); }
        public static void InsertHotpepperMessage(HotpepperMessageEntity prmEntity) { Insert(prmEntity); }

        public static List<HitosaraOshiraseboardEntity> SelectHitosaraOshiraseboard(long prmShopId) { return SelectByShop<HitosaraOshiraseboardEntity>(prmShopId); }
        public static void InsertHitosaraOshiraseboard(HitosaraOshiraseboardEntity prmEntity) { Insert(prmEntity); }

        public static List<TimeRankTimerEntity> SelectTimeRankTimer(long prmShopId) { return SelectByShop<TimeRankTimerEntity>(prmShopId); }
        public static void InsertTimeRankTimer(TimeRankTimerEntity prmEntity) { Insert(prmEntity); }

        public static List<ErrorEntity> SelectError(long prmShopId) { return SelectByShop<ErrorEntity>(prmShopId); }

        public static List<TimerEntity> SelectTimer(long prmShopId, string prmContentId)
        {
            return Select<TimerEntity>("WHERE ShopID = @ShopID AND ContentID = @ContentID ORDER BY TimerID", new { ShopID = prmShopId, ContentID = prmContentId });
        }
        public static void InsertTimer(TimerEntity prmEntity) { Insert(prmEntity); }

        public static TimeRankStateEntity SelectTimeRankState(long prmShopId, string prmContentId)
        {
            return SelectOne<TimeRankStateEntity>("WHERE ShopID = @ShopID AND ContentID = @ContentID", new { ShopID = prmShopId, ContentID = prmContentId });
        }
        public static void InsertTimeRankState(TimeRankStateEntity prmEntity) { Insert(prmEntity); }

        public static void DeleteTimeRankState(long prmShopId)
        {
            using (var connection = Db.Open())
            {
                connection.Execute("DELETE FROM t_timerank_state WHERE ShopID = @ShopID", new { ShopID = prmShopId });
            }
        }

        public static UpdateCountEntity SelectUpdateCount(long prmShopId, string prmContentId)
        {
            return SelectOne<UpdateCountEntity>("WHERE ShopID = @ShopID AND ContentID = @ContentID", new { ShopID = prmShopId, ContentID = prmContentId });
        }
        public static void InsertUpdateCount(UpdateCountEntity prmEntity) { Insert(prmEntity); }

        public static TimerTemplateEntity SelectTimerTemplate(long prmShopId, string prmContentId, string prmYoubiId)
        {
            return SelectOne<TimerTemplateEntity>("WHERE ShopID = @ShopID AND ContentID = @ContentID AND YoubiID = @YoubiID", new { ShopID = prmShopId, ContentID = prmContentId, YoubiID = prmYoubiId });
        }
        public static void InsertTimerTemplate(TimerTemplateEntity prmEntity) { Insert(prmEntity); }

        #endregion
    }

    /// <summary>
    /// One open connection for a series of shop updates.
    /// </summary>
    public class DBAccess : IDisposable
    {
        private readonly MySqlConnection connection = Db.Open();

        /// <summary>
        /// The customer's shops in SortNum order.
        /// </summary>
        public List<ShopMasterEntity> SelectShopMaster(string prmBelmeniaId)
        {
            return connection.Query<ShopMasterEntity>("SELECT * FROM m_shop WHERE BelmeniaID = @BelmeniaID ORDER BY SortNum, ShopID", new { BelmeniaID = prmBelmeniaId }).ToList();
        }

        public void UpdateShopBelmeniaId(long prmShopId, string prmBelmeniaId)
        {
            connection.Execute("UPDATE m_shop SET BelmeniaID = @BelmeniaID, UpdateDate = NOW() WHERE ShopID = @ShopID", new { ShopID = prmShopId, BelmeniaID = prmBelmeniaId });
        }

        public void ChangeShopNum(string prmBelmeniaId, int prmNumber)
        {
            connection.Execute("UPDATE m_customer SET ShopNum = @ShopNum, UpdateDate = NOW() WHERE BelmeniaID = @BelmeniaID", new { BelmeniaID = prmBelmeniaId, ShopNum = prmNumber });
        }

        public void UpdateShopSortNum(long prmShopId, int prmSortNum)
        {
            connection.Execute("UPDATE m_shop SET SortNum = @SortNum, UpdateDate = NOW() WHERE ShopID = @ShopID", new { ShopID = prmShopId, SortNum = prmSortNum });
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }

    public static class DeleteUtil
    {
        /// <summary>
        /// Deletes the shop's rows of every shop-keyed table in one transaction and keeps its m_shop
        /// row. The stand-in keeps no files, so the arguments after the ID are not used. False when
        /// the database fails.
        /// </summary>
        public static bool DeleteShop(long prmShopId, string prmShopName, string prmFolderPath, bool prmKeepShopMaster)
        {
            try
            {
                using (var connection = Db.Open())
                using (var transaction = connection.BeginTransaction())
                {
                    foreach (var kv in Db.TableNames)
                    {
                        if (kv.Key.IsSubclassOf(typeof(ShopRecordEntity)) && kv.Key != typeof(ShopMasterEntity) && kv.Key != typeof(ErrorEntity))
                        {
                            connection.Execute("DELETE FROM " + kv.Value + " WHERE ShopID = @ShopID", new { ShopID = prmShopId }, transaction);
                        }
                    }
                    transaction.Commit();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
