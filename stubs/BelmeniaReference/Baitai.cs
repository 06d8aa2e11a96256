// Stand-in for the maker's library BelmeniaReference (see README.md): the logins to the four
// portal sites, which can't be reached here. Each posts its ID and password to its portal's base
// URL, a static setting that tests point at a loopback listener.
using System;
using System.Net;

namespace BelmeniaReference
{
    public interface IBaitai
    {
        /// <summary>
        /// "0" when logged in.
        /// </summary>
        string LoginCheck(bool prmShowMessage);

        CustomWebClient Cwc { get; }

        string Url { get; }

        void Logout();
    }

    public abstract class BaitaiAction : IBaitai
    {
        private readonly string loginId;
        private readonly string loginPass;

        protected BaitaiAction(string prmUrl, string prmLoginId, string prmLoginPass)
        {
            Url = prmUrl;
            loginId = prmLoginId;
            loginPass = prmLoginPass;
            Cwc = new CustomWebClient();
        }

        public CustomWebClient Cwc { get; private set; }

        public string Url { get; private set; }

        /// <summary>
        /// "0" when the site answers the login, "9" when it can't be reached.
        /// </summary>
        public string LoginCheck(bool prmShowMessage)
        {
            var form = new CustomNameValueCollection();
            form.Set("login_id", loginId);
            form.Set("password", loginPass);
            try
            {
                Cwc.UploadStringEasy(Url, form.GetUrlEncodedString(Cwc.Encoding), null, Url);
                return "0";
            }
            catch (WebException)
            {
                return "9";
            }
        }

        /// <summary>
        /// The stand-in keeps no session on the site, so there is nothing to end.
        /// </summary>
        public void Logout()
        {
        }
    }

    public class TopicsBaitaiAction : BaitaiAction
    {
        public static string BaseUrl = "https://pro.gnavi.co.jp/";

        public TopicsBaitaiAction(string prmLoginId, string prmLoginPass, string prmShopName)
            : base(BaseUrl, prmLoginId, prmLoginPass) { }
    }

    public class KuusekiTabelogBaitaiAction : BaitaiAction
    {
        public static string BaseUrl = "https://owner.tabelog.com/";

        public KuusekiTabelogBaitaiAction(string prmLoginId, string prmLoginPass, string prmShopName, string prmShopName2, string prmMode)
            : base(BaseUrl, prmLoginId, prmLoginPass) { }
    }

    public class HotpepperMessageBaitaiAction : BaitaiAction
    {
        public static string BaseUrl = "https://www.cms.hotpepper.jp/";

        public HotpepperMessageBaitaiAction(string prmLoginId, string prmLoginPass, string prmShopName, string prmShopName2, DateTime prmNow)
            : base(BaseUrl, prmLoginId, prmLoginPass) { }
    }

    public class HitosaraOshiraseboardBaitaiAction : BaitaiAction
    {
        public static string BaseUrl = "https://owner.hitosara.com/";

        public HitosaraOshiraseboardBaitaiAction(string prmLoginId, string prmLoginPass, string prmShopName)
            : base(BaseUrl, prmLoginId, prmLoginPass) { }
    }
}
