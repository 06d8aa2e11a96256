// Stand-in for the maker's library BelmeniaReference (see README.md): shared settings, code tables,
// checks, conversions, files, the default browser and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;

namespace BelmeniaReference
{
    /// <summary>
    /// A portal error message and the title that the error mail gives it.
    /// </summary>
    public class LogMessageDefine
    {
        public string LogMessage { get; set; }
        public string MailTitle { get; set; }
    }

    public static class CommonDefine
    {
        /// <summary>
        /// The user's documents folder.
        /// </summary>
        public static string MyDocumentPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        public static bool KakumeiFlg = true;

        /// <summary>
        /// The earliest date the database keeps for an unset date.
        /// </summary>
        public static DateTime NullDate = new DateTime(1900, 1, 1);

        public static List<LogMessageDefine> MessageList = new List<LogMessageDefine>()
        {
            new LogMessageDefine() { LogMessage = "ログインに失敗しました。", MailTitle = "ログインID・パスワード変更のお願い" },
            new LogMessageDefine() { LogMessage = "本日の更新回数の上限に達しました。", MailTitle = "更新回数上限のお知らせ" },
            new LogMessageDefine() { LogMessage = "テンプレートが登録されていません。", MailTitle = "テンプレート未登録のお知らせ" },
            new LogMessageDefine() { LogMessage = "媒体の契約が終了しています。", MailTitle = "媒体契約終了のご確認" },
        };

        /// <summary>
        /// 代理店コードと代理店名
        /// </summary>
        public static Dictionary<string, string> DairitenNameDic = new Dictionary<string, string>()
        {
            { "D001", "東京グルメ販売株式会社" },
            { "D002", "関西フードサポート株式会社" },
        };

        /// <summary>
        /// OEMコードとOEM名
        /// </summary>
        public static Dictionary<string, string> OemNameDic = new Dictionary<string, string>()
        {
            { "OEM1", "飲食店応援ツール" },
        };

        /// <summary>
        /// OEMコードと管理画面URL
        /// </summary>
        public static Dictionary<string, string> OemUrlDic = new Dictionary<string, string>()
        {
            { "OEM1", "http://cp.oem-a.example/bladmin/login" },
        };
    }

    public static class Check
    {
        /// <summary>
        /// True when the search text occurs in the value, case ignored.
        /// </summary>
        public static bool IsMatch(string prmValue, string prmSearchText)
        {
            return prmValue != null && prmValue.IndexOf(prmSearchText ?? "", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// An agency's ID starts with "DID".
        /// </summary>
        public static bool IsDairitenId(string prmId)
        {
            return prmId != null && prmId.StartsWith("DID");
        }

        public static bool IsMailAddress(string prmMail)
        {
            return prmMail != null && Regex.IsMatch(prmMail, @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$");
        }
    }

    public static class Convert
    {
        public static string GetDairitenName(string prmCode)
        {
            return Look(CommonDefine.DairitenNameDic, prmCode, prmCode);
        }

        public static string ConvertOemCodeToOemName(string prmOemCode)
        {
            return Look(CommonDefine.OemNameDic, prmOemCode, prmOemCode);
        }

        public static string GetOemUrl(string prmOemCode)
        {
            return Look(CommonDefine.OemUrlDic, prmOemCode, "");
        }

        private static string Look(Dictionary<string, string> prmDic, string prmKey, string prmDefault)
        {
            string value;
            return prmKey != null && prmDic.TryGetValue(prmKey, out value) ? value : prmDefault;
        }
    }

    public static class FileAccess
    {
        /// <summary>
        /// The file's text, or "" when the file is missing.
        /// </summary>
        public static string ReadFile(string prmFilePath)
        {
            return File.Exists(prmFilePath) ? File.ReadAllText(prmFilePath) : "";
        }

        public static void WriteTextFile(string prmFilePath, string prmText)
        {
            File.WriteAllText(prmFilePath, prmText);
        }

        /// <summary>
        /// Deletes the file and returns once it is gone, retrying while it is still held open
        /// (for up to ten seconds).
        /// </summary>
        public static void DeleteFileSync(string prmFilePath)
        {
            for (int i = 0; i < 100 && File.Exists(prmFilePath); i++)
            {
                try
                {
                    File.Delete(prmFilePath);
                }
                catch (IOException)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }

    public static class Browser
    {
        /// <summary>
        /// The system's default browser program.
        /// </summary>
        public static string GetDefaultBrowserExePath()
        {
            return "/usr/bin/x-www-browser";
        }
    }

    public static class Log
    {
        public const string LogKindInfo = "INFO";

        private static readonly string LogFilePath = Path.Combine(CommonDefine.MyDocumentPath, "BelmeniaReference.log");

        /// <summary>
        /// Appends a dated line to the log file; the stand-in shows nothing, whatever prmShow says.
        /// </summary>
        public static void Output(string prmKind, string prmMessage, string prmDetail, bool prmShow)
        {
            File.AppendAllText(LogFilePath, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + prmKind + "\t" + prmMessage + "\t" + prmDetail + Environment.NewLine);
        }
    }
}
