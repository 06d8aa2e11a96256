// Stand-in for the maker's library BelmeniaReference (see README.md): the web client that the
// portal pages are read with, its form values and the reading of a page's input values.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace BelmeniaReference
{
    /// <summary>
    /// A WebClient that keeps the cookies of its session.
    /// </summary>
    public class CustomWebClient : WebClient
    {
        private readonly CookieContainer cookies = new CookieContainer();

        public CustomWebClient()
        {
            Encoding = Encoding.UTF8;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            if (request is HttpWebRequest httpRequest)
            {
                httpRequest.CookieContainer = cookies;
            }
            return request;
        }

        private void SetHeaders(string prmUserAgent, string prmReferer)
        {
            Headers.Remove(HttpRequestHeader.UserAgent);
            Headers.Remove(HttpRequestHeader.Referer);
            if (!string.IsNullOrEmpty(prmUserAgent)) Headers[HttpRequestHeader.UserAgent] = prmUserAgent;
            if (!string.IsNullOrEmpty(prmReferer)) Headers[HttpRequestHeader.Referer] = prmReferer;
        }

        public string DownloadStringEasy(string prmUrl, string prmUserAgent = null, string prmReferer = null)
        {
            SetHeaders(prmUserAgent, prmReferer);
            return DownloadString(prmUrl);
        }

        /// <summary>
        /// Posts URL-encoded form data and returns the answer.
        /// </summary>
        public string UploadStringEasy(string prmUrl, string prmData, string prmUserAgent, string prmReferer)
        {
            SetHeaders(prmUserAgent, prmReferer);
            Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            return UploadString(prmUrl, prmData);
        }

        /// <summary>
        /// Posts the form as multipart/form-data and returns the answer decoded with prmEncoding.
        /// </summary>
        public string UploadFileAndData(string prmUrl, NameValueCollection prmForm, Encoding prmEncoding, string prmUserAgent, string prmReferer)
        {
            SetHeaders(prmUserAgent, prmReferer);
            string boundary = "----" + Guid.NewGuid().ToString("N");
            var body = new StringBuilder();
            foreach (string key in prmForm.AllKeys)
            {
                body.Append("--" + boundary + "\r\n");
                body.Append("Content-Disposition: form-data; name=\"" + key + "\"\r\n\r\n");
                body.Append(prmForm[key] + "\r\n");
            }
            body.Append("--" + boundary + "--\r\n");
            Headers[HttpRequestHeader.ContentType] = "multipart/form-data; boundary=" + boundary;
            byte[] answer = UploadData(prmUrl, "POST", prmEncoding.GetBytes(body.ToString()));
            return prmEncoding.GetString(answer);
        }
    }

    public class CustomNameValueCollection : NameValueCollection
    {
        /// <summary>
        /// "name=value&amp;..." with names and values URL-encoded in prmEncoding.
        /// </summary>
        public string GetUrlEncodedString(Encoding prmEncoding)
        {
            return string.Join("&", AllKeys.Select(k => HttpUtility.UrlEncode(k, prmEncoding) + "=" + HttpUtility.UrlEncode(this[k], prmEncoding)));
        }
    }

    public static class CustomRegex
    {
        /// <summary>
        /// The value of the page's input of that name, or "" when it has none.
        /// </summary>
        public static string GetText(string prmHtml, string prmName)
        {
            Match input = Regex.Match(prmHtml ?? "", "<input[^>]*\\sname=[\"']" + Regex.Escape(prmName) + "[\"'][^>]*>", RegexOptions.IgnoreCase);
            Match value = Regex.Match(input.Value, "\\svalue=[\"'](?<1>[^\"']*)[\"']", RegexOptions.IgnoreCase);
            return value.Success ? HttpUtility.HtmlDecode(value.Groups[1].Value) : "";
        }
    }
}
