/*
 * Holds ten string properties describing a shop, with no logic beyond a constructor that sets each
 * one to an empty string.
 */
namespace TelvaLio
{
    public class ShopInfo
    {
        public string ShopName { get; set; }
        public string Tantou { get; set; }
        public string Status { get; set; }
        public string ShopType { get; set; }
        public string Area { get; set; }
        public string Address { get; set; }
        public string Tel { get; set; }
        public string Fax { get; set; }
        public string OfficialUrl { get; set; }
        public string Mail { get; set; }

        /// <summary>
        /// Starting every property at "" lets readers concatenate or compare without null checks; a
        /// setter can still assign null later.
        /// </summary>
        public ShopInfo()
        {
            ShopName = "";
            Tantou = "";
            Status = "";
            ShopType = "";
            Area = "";
            Address = "";
            Tel = "";
            Fax = "";
            OfficialUrl = "";
            Mail = "";
        }
    }
}
