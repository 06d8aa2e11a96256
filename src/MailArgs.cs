/*
 * Groups four string properties with no logic; each stays null until set.
 */
namespace TelvaLio
{
  public  class MailArgs
    {
        public string ShopName { get; set; }
        public string BaitaiName { get; set; }
        public string ContentsName { get; set; }
        public string ErrorTitle { get; set; }

    }
}
