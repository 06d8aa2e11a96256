/*
 * Four settable properties with no logic: a 64-bit ShopId and three strings.
 */
namespace TelvaLio
{
    public class ShopDataForApo
    {
        public long ShopId { get; set; }
        public string ShopName { get; set; }
        public string LoginId { get; set; }
        public string LoginPass { get; set; }
    }
}
