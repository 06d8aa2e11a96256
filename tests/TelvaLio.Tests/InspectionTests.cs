/*
 * These tests cover the investigation log written from the all-shops dialog and the notice pages
 * fetched from the main window, with no real portal reached. Each instance starts an HttpListener
 * on a free loopback port and points the four portal classes' BaseUrl at it. Answer serves every
 * request with a page that echoes the requested URL and the posted body, followed by fixed markup.
 * The tests then read the files written to LogsDir, so each assertion shows which address and form
 * the code under test used. Dispose closes the listener and removes the admin file that a test may
 * create.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using BelmeniaReference;
using Xunit;

namespace TelvaLio.Tests
{
    /// <summary>
    /// The investigation log and the notices, with the four portals' base URLs
    /// pointed at a loopback listener that answers every page with its own address.
    /// </summary>
    public class InspectionTests : TestBase
    {
        private readonly HttpListener portal = new HttpListener();
        private readonly string portalUrl;
        private readonly string adminFile = Define.AdminFilePath.Replace('\\', '/');

        public InspectionTests()
        {
            // Port 0 lets the system pick a free port. The probe is stopped at once so that the
            // HttpListener can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            portalUrl = "http://localhost:" + port + "/";
            // The * prefix makes the listener answer whatever host name a request carries, which
            // the proxy test needs for requests aimed at other hosts.
            portal.Prefixes.Add("http://*:" + port + "/");
            portal.Start();
            // Only one request is awaited at a time. Answer re-arms the listener before serving,
            // so later requests are still accepted.
            portal.BeginGetContext(Answer, null);
            // BaseUrl is set on the classes themselves, not on an instance, so it outlasts the
            // test. Every instance sets it again to its own port.
            TopicsBaitaiAction.BaseUrl = KuusekiTabelogBaitaiAction.BaseUrl = HotpepperMessageBaitaiAction.BaseUrl = HitosaraOshiraseboardBaitaiAction.BaseUrl = portalUrl;
        }

        private void Answer(IAsyncResult prmResult)
        {
            HttpListenerContext context;
            try
            {
                // EndGetContext throws once Dispose has closed the listener, and the pending
                // callback then just returns.
                context = portal.EndGetContext(prmResult);
                portal.BeginGetContext(Answer, null);
            }
            catch (Exception)
            {
                return;
            }
            // The two NEWS_ID inputs, 31 and 32, are what the log test later finds posted back as
            // NEWS_ID=31 and NEWS_ID=32. The link points to the notice path on this same listener.
            string posted = new StreamReader(context.Request.InputStream).ReadToEnd();
            string page = "<html><p>" + context.Request.Url + "</p><p>" + posted + "</p><h1>今夜の空席情報</h1>"
                        + "<p>本日は、あと<strong>2</strong>回更新できます。</p><input name=\"NEWS_ID[31]\"><input name=\"NEWS_ID[32]\">"
                        + "<h2>システムからのお知らせ</h2><a href=\"" + portalUrl + "notice\">過去のお知らせ</a></html>";
            byte[] body = Encoding.UTF8.GetBytes(page);
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public override void Dispose()
        {
            portal.Close();
            // Deleting the admin file matters because its presence alone makes the log entry
            // available to the next test.
            File.Delete(adminFile);
            base.Dispose();
        }

        private string ReadLog(string prmFolder, string prmPattern)
        {
            // Single() makes the read fail when the pattern matches no file or more than one.
            return File.ReadAllText(Directory.GetFiles(prmFolder, prmPattern).Single());
        }

        [Fact]
        public void GetLog_ShownForAdminsWritesTheShopsTablesAndPortalPages()
        {
            FrmMain main = StartMain();
            Find<Button>(main, "BtnAllShopList").PerformClick();
            FrmAllShopListDialog dialog = Application.OpenForms.OfType<FrmAllShopListDialog>().Single();
            Raise(Find<DataGridView>(dialog, "DgvShopList").ContextMenuStrip, "OnOpening", new CancelEventArgs());
            // Without the admin file the log entry stays hidden. The dialog is closed so that the
            // next click opens a new one, which Single() requires.
            Assert.False(Field<ToolStripMenuItem>(dialog, "SmiGetLog").Available);
            dialog.Close();

            // An empty file is enough to make the entry available.
            File.WriteAllText(adminFile, "");
            Find<Button>(main, "BtnAllShopList").PerformClick();
            dialog = Application.OpenForms.OfType<FrmAllShopListDialog>().Single();
            Raise(Find<DataGridView>(dialog, "DgvShopList").ContextMenuStrip, "OnOpening", new CancelEventArgs());
            ToolStripMenuItem getLog = Field<ToolStripMenuItem>(dialog, "SmiGetLog");
            Assert.True(getLog.Available);
            var shown = new List<string>();
            WithDialogs(() =>
            {
                getLog.PerformClick();
                // The test waits for the loading image to hide, and no message at all is expected.
                WaitFor(() => !dialog.PicLoading.Visible);
            }, form => { shown.Add(TextOf(form)); return true; });
            Assert.Empty(shown);

            string folder = Directory.GetDirectories(LogsDir).Single();
            // The folder name starts with the shop ID of row 0, 101, followed by today's date.
            Assert.StartsWith("101_" + DateTime.Now.ToString("yyyyMMdd"), Path.GetFileName(folder));
            string tables = ReadLog(folder, "Tables.csv");
            // \r is stripped so the checks hold with either line ending. The m_customer header
            // must have as many comma fields as its first data row.
            Assert.Contains("■m_customer\nbelmenia_id,", tables.Replace("\r", ""));
            string[] customer = tables.Replace("\r", "").Split(new[] { "■m_customer\n" }, StringSplitOptions.None)[1].Split('\n');
            Assert.Equal(customer[0].Split(',').Length, customer[1].Split(',').Length);
            Assert.Contains("BID0000001,sakura01,株式会社さくら食堂,2,", tables);
            Assert.Contains("101,1,1,11:00,S1,11,2024/04/02 00:00:00,", tables);
            Assert.Contains("101,1,1,1,10:00,", tables);
            Assert.Contains("101,S1,11,E101,", tables);
            // Portal pages are saved under fixed file names, and each must contain the URL the
            // listener echoed, which shows the path that was requested.
            Assert.Contains(portalUrl + "SP/ShopAdmin/top/index.php", ReadLog(folder, "ぐるなび特集TOP.html"));
            Assert.Contains(portalUrl + "owner_vacancy/top", ReadLog(folder, "食べログ空席情報.html"));
            // The NEWS_ID values come from the inputs on the served page, one per saved page.
            Assert.Contains("NEWS_ID=31&", ReadLog(folder, "ぐるなび最新情報1.html"));
            Assert.Contains("NEWS_ID=32&", ReadLog(folder, "ぐるなび最新情報2.html"));
        }

        [Fact]
        public void GetOshirase_SavesEachPortalsNoticePageOfShops695And717()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // A proxy at the listener makes requests for hosts other than the portal base URLs
            // reach Answer as well. The finally block restores the default proxy even when a step
            // throws.
            WebRequest.DefaultWebProxy = new WebProxy(portalUrl);
            try
            {
                FrmMain main = StartMain();
                Button getOshirase = Find<Button>(main, "BtnGetOshirase");
                getOshirase.PerformClick();
                // The button is expected to be disabled while fetching and enabled again when the
                // fetch ends.
                WaitFor(() => getOshirase.Enabled);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }

            // Each notice file name ends in a suffix matched by the wildcard. Its body must echo
            // the address that was fetched for it.
            Assert.Contains(portalUrl + "Pro/info_history/", ReadLog(LogsDir, "ぐるなび(お知らせ)_*.html"));
            Assert.Contains(portalUrl + "owner_rst/top", ReadLog(LogsDir, "食べログ(お知らせ)_*.html"));
            Assert.Contains(portalUrl + "notice", ReadLog(LogsDir, "HotPepper(お知らせ)_*.html"));
            Assert.Contains(portalUrl + "</p>", ReadLog(LogsDir, "ヒトサラ(お知らせ)_*.html"));
            Assert.Contains("/119/index.html", ReadLog(LogsDir, "WinServer_*.html"));
        }
    }
}
