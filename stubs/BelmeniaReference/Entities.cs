// Stand-in for the maker's library BelmeniaReference (see README.md): the entities, one class a
// table of stubs/db/schema.sql, whose columns are named as these properties.
using System;

namespace BelmeniaReference
{
    /// <summary>
    /// Columns that every shop-keyed table has.
    /// </summary>
    public abstract class ShopRecordEntity
    {
        public long ShopID { get; set; }
        public DateTime RegistDate { get; set; }
        public DateTime UpdateDate { get; set; }
    }

    public class CustomerMasterEntity
    {
        public string BelmeniaID { get; set; }
        public string BelmeniaPassword { get; set; }
        public string CustomerName { get; set; }
        public int ShopNum { get; set; }
        public DateTime OrderDate { get; set; }
        public int ChangeShopNum { get; set; }
        public string CustomerTantouName { get; set; }
        public string CustomerAddress { get; set; }
        public string CustomerTel { get; set; }
        public string CustomerMail { get; set; }
        public string EigyoTantouName { get; set; }
        public string DairitenName { get; set; }
        public DateTime DounyuDate { get; set; }
        public DateTime KakuninDate { get; set; }
        public DateTime OtameshiEndDate { get; set; }
        public DateTime KakinDate { get; set; }
        public DateTime TouketsuDate { get; set; }
        public DateTime OchiDate { get; set; }
        public DateTime DeleteDate { get; set; }
        public string OchiTantouName { get; set; }
        public string DeleteTantouName { get; set; }
        public string PrefId { get; set; }
        public string EigyoStatus { get; set; }
        public string JyuchuId { get; set; }
        public DateTime NextEndDate { get; set; }
        public string HoujinName { get; set; }
        public string RenrakuTimeStart { get; set; }
        public string RenrakuTimeEnd { get; set; }
        public string OemCode { get; set; }
        public DateTime RegistDate { get; set; }
        public DateTime UpdateDate { get; set; }
    }

    public class ShopMasterEntity : ShopRecordEntity
    {
        public string BelmeniaID { get; set; }
        public string GroupID { get; set; }
        public string ShopName { get; set; }
        public string ShopName2 { get; set; }
        public string LoginID { get; set; }
        public string LoginPassword { get; set; }
        public string LoginIDTabelog { get; set; }
        public string LoginPasswordTabelog { get; set; }
        public string LoginIDHotpepper { get; set; }
        public string LoginPasswordHotpepper { get; set; }
        public string LoginIDHitosara { get; set; }
        public string LoginPasswordHitosara { get; set; }
        public string LoginCheck { get; set; }
        public string LoginCheckGurunavi { get; set; }
        public string LoginCheckTabelog { get; set; }
        public string LoginCheckHotPepper { get; set; }
        public string LoginCheckHitosara { get; set; }
        public int SortNum { get; set; }
        public int ServerID { get; set; }
        public DateTime DelScheduleDate { get; set; }
        public string AlwaysTimerank { get; set; }
    }

    public class ContentMasterEntity
    {
        public string ContentID { get; set; }
    }

    public class YoubiMasterEntity
    {
        public string YoubiID { get; set; }
    }

    public class ShopThemeEntity : ShopRecordEntity
    {
        public int ThemeID { get; set; }
        public string TimeRankTimerExists { get; set; }
    }

    public class PageViewEntity : ShopRecordEntity
    {
    }

    public class TokusyuEntity : ShopRecordEntity
    {
    }

    public class UpdateCountEntity : ShopRecordEntity
    {
        public string ContentID { get; set; }
    }

    public class TimeRankStateEntity : ShopRecordEntity
    {
        public string ContentID { get; set; }
        public string PrefID { get; set; }
        public int ThemeID { get; set; }
        public string ThemeType { get; set; }
        public string TimerState { get; set; }
    }

    public class TimeRankTimerEntity : ShopRecordEntity
    {
        public int ThemeID { get; set; }
        public string ThemeType { get; set; }
        public int TimerID { get; set; }
        public string Time { get; set; }
    }

    public class TimerEntity : ShopRecordEntity
    {
        public string ContentID { get; set; }
        public int TimerID { get; set; }
        public string Time { get; set; }
        public string SubContentID { get; set; }
        public int TemplateID { get; set; }
    }

    public class TimerTemplateEntity : ShopRecordEntity
    {
        public string ContentID { get; set; }
        public string YoubiID { get; set; }
        public string Valid { get; set; }
        public string Time1 { get; set; }
        public string Time2 { get; set; }
        public string Time3 { get; set; }
        public string Time4 { get; set; }
        public string Time5 { get; set; }
        public string Time6 { get; set; }
        public string Time7 { get; set; }
        public string Time8 { get; set; }
        public string Time9 { get; set; }
        public string Time10 { get; set; }
        public string Time11 { get; set; }
        public string Time12 { get; set; }
        public string Time13 { get; set; }
        public string Time14 { get; set; }
        public string Time15 { get; set; }
        public string Time16 { get; set; }
        public string Time17 { get; set; }
        public string Time18 { get; set; }
        public string Time19 { get; set; }
        public string Time20 { get; set; }
        public string Time21 { get; set; }
        public string Time22 { get; set; }
        public string Time23 { get; set; }
        public string Time24 { get; set; }
        public string SubContentID1 { get; set; }
        public string SubContentID2 { get; set; }
        public string SubContentID3 { get; set; }
        public string SubContentID4 { get; set; }
        public string SubContentID5 { get; set; }
        public string SubContentID6 { get; set; }
        public string SubContentID7 { get; set; }
        public string SubContentID8 { get; set; }
        public string SubContentID9 { get; set; }
        public string SubContentID10 { get; set; }
        public string SubContentID11 { get; set; }
        public string SubContentID12 { get; set; }
        public string SubContentID13 { get; set; }
        public string SubContentID14 { get; set; }
        public string SubContentID15 { get; set; }
        public string SubContentID16 { get; set; }
        public string SubContentID17 { get; set; }
        public string SubContentID18 { get; set; }
        public string SubContentID19 { get; set; }
        public string SubContentID20 { get; set; }
        public string SubContentID21 { get; set; }
        public string SubContentID22 { get; set; }
        public string SubContentID23 { get; set; }
        public string SubContentID24 { get; set; }
        public int TemplateID1 { get; set; }
        public int TemplateID2 { get; set; }
        public int TemplateID3 { get; set; }
        public int TemplateID4 { get; set; }
        public int TemplateID5 { get; set; }
        public int TemplateID6 { get; set; }
        public int TemplateID7 { get; set; }
        public int TemplateID8 { get; set; }
        public int TemplateID9 { get; set; }
        public int TemplateID10 { get; set; }
        public int TemplateID11 { get; set; }
        public int TemplateID12 { get; set; }
        public int TemplateID13 { get; set; }
        public int TemplateID14 { get; set; }
        public int TemplateID15 { get; set; }
        public int TemplateID16 { get; set; }
        public int TemplateID17 { get; set; }
        public int TemplateID18 { get; set; }
        public int TemplateID19 { get; set; }
        public int TemplateID20 { get; set; }
        public int TemplateID21 { get; set; }
        public int TemplateID22 { get; set; }
        public int TemplateID23 { get; set; }
        public int TemplateID24 { get; set; }
        public string KuusekiId1 { get; set; }
        public string KuusekiId2 { get; set; }
        public string KuusekiId3 { get; set; }
        public string KuusekiId4 { get; set; }
        public string KuusekiId5 { get; set; }
        public string KuusekiId6 { get; set; }
        public string KuusekiId7 { get; set; }
        public string KuusekiId8 { get; set; }
        public string KuusekiId9 { get; set; }
        public string KuusekiId10 { get; set; }
        public string KuusekiId11 { get; set; }
        public string KuusekiId12 { get; set; }
        public string KuusekiId13 { get; set; }
        public string KuusekiId14 { get; set; }
        public string KuusekiId15 { get; set; }
        public string KuusekiId16 { get; set; }
        public string KuusekiId17 { get; set; }
        public string KuusekiId18 { get; set; }
        public string KuusekiId19 { get; set; }
        public string KuusekiId20 { get; set; }
        public string KuusekiId21 { get; set; }
        public string KuusekiId22 { get; set; }
        public string KuusekiId23 { get; set; }
        public string KuusekiId24 { get; set; }
    }

    public class TopicsEntity : ShopRecordEntity
    {
        public string SubContentID { get; set; }
        public int TemplateID { get; set; }
        public string TemplateName { get; set; }
        public string TopicsContent { get; set; }
        public string TermID { get; set; }
    }

    public class SaishinEntity : ShopRecordEntity
    {
        public string SubContentID { get; set; }
        public int TemplateID { get; set; }
        public string TemplateName { get; set; }
        public string MainImage { get; set; }
        public string GenreID { get; set; }
        public string PR { get; set; }
        public string StartFlg { get; set; }
        public DateTime StartDate { get; set; }
        public string EndFlg { get; set; }
        public DateTime EndDate { get; set; }
    }

    public class KuusekiEntity : ShopRecordEntity
    {
        public string ContentID { get; set; }
        public int TimerID { get; set; }
        public string KuusekiId { get; set; }
    }

    public class HotpepperMessageEntity : ShopRecordEntity
    {
        public string SubContentID { get; set; }
        public int TemplateID { get; set; }
        public string TemplateName { get; set; }
        public string HotpepperMessage { get; set; }
    }

    public class HitosaraOshiraseboardEntity : ShopRecordEntity
    {
        public string SubContentID { get; set; }
        public int TemplateID { get; set; }
        public string TemplateName { get; set; }
        public string HitosaraOshiraseboardTitle { get; set; }
        public string HitosaraOshiraseboardPr { get; set; }
        public string HitosaraOshiraseboardLinkUrl { get; set; }
        public string HitosaraOshiraseboardKikanShiteiFlg { get; set; }
        public DateTime HitosaraOshiraseboardStartDate { get; set; }
        public DateTime HitosaraOshiraseboardEndDate { get; set; }
        public int HitosaraOshiraseboardDaySpan { get; set; }
    }

    public class ErrorEntity : ShopRecordEntity
    {
        public string SubContentID { get; set; }
        public int TemplateID { get; set; }
        public string ErrorCode { get; set; }
    }
}
