/*
 * Names the columns of the all-shops grid, numbered from 0 in declaration order, so DairitenName
 * is 13.
 */
namespace TelvaLio
{
    /// <summary>
    /// 全店舗一覧の列番号（ShopListDialog_Load の列順）
    /// </summary>
    public enum ShopColumns
    {
        No = 0,
        ShopName,
        GurunaviId,
        GurunaviPass,
        TabelogId,
        TabelogPass,
        HotPepperId,
        HotPepperPass,
        HitosaraId,
        HitosaraPass,
        CustomerName,
        BelmeniaId,
        BelmeniaPass,
        DairitenName
    }
}
