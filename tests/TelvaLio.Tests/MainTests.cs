/*
 * Tests the main window and the program's entry points against the fixture data: the customer grid
 * and folders at start, the /up start that awaits an earlier process, the unhandled-exception
 * handler, the saved browser path and the buttons that open other screens. WithDialogs runs an
 * action and hands each dialog it raises to a callback.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TelvaLio.Tests
{
    /// <summary>
    /// The start, the start after an update, the exception handler, the browser setting.
    /// </summary>
    public class MainTests : TestBase
    {
        [Fact]
        public void Start_ListsEveryCustomerAndCreatesTheFolders()
        {
            // Every folder except the first is deleted, so the last assertion shows that start-up
            // recreates them.
            foreach (string dir in Define.DirList.Skip(1))
            {
                // DirList uses backslashes, which are turned into forward slashes for the file
                // system the tests run on.
                Directory.Delete(dir.Replace('\\', '/'), true);
            }

            FrmMain main = StartMain();

            Assert.Equal(new[] { "BID0000000", "BID0000001", "BID0000002", "BID0000003", "BID0000004", "DID0000001" },
                         Rows(main.DgvCustomerList).Select(r => r[0]));
            // Row 1 is the customer that most other tests use. After the ID come its name, its
            // sales contact and two dates.
            Assert.Equal(new[] { "株式会社さくら食堂", "佐藤", "2024/05/10", "2024/04/30" }, Rows(main.DgvCustomerList)[1].Skip(1));
            Assert.All(Define.DirList, dir => Assert.True(Directory.Exists(dir.Replace('\\', '/'))));
        }

        [Fact]
        public void StartAfterUpdate_AwaitsNoProcessAndDeletesTheOldFile()
        {
            string binDir = AppDomain.CurrentDomain.BaseDirectory;
            string oldFile = Path.Combine(binDir, "TelvaLio.old");
            File.WriteAllText(oldFile, "old");
            // A process that has already exited supplies an ID that is no longer running, so /up
            // should have nothing to wait for.
            var ended = Process.Start(new ProcessStartInfo("true") { UseShellExecute = false });
            ended.WaitForExit();

            // The program runs as its own process under mono from the output folder, where
            // TelvaLio.old was written. The number after /up is the ID of the process to await.
            var start = new ProcessStartInfo("mono", "TelvaLio.exe /up " + ended.Id) { WorkingDirectory = binDir, UseShellExecute = false };
            using (Process program = Process.Start(start))
            {
                try
                {
                    WaitFor(() => !File.Exists(oldFile));
                    // The program is still running after it deletes the file, so the /up start
                    // does not end it.
                    Assert.False(program.HasExited);
                }
                finally
                {
                    // The program is killed in finally, so a failed assertion leaves no process
                    // behind.
                    program.Kill();
                }
            }
        }

        [Fact]
        public void MyHandler_ShowsTheExceptionThenItsInnerException()
        {
            var shown = new List<string>();
            var exception = new InvalidOperationException("外側", new IOException("内側"));

            // The text of each dialog is recorded: the outer exception's message comes first, then
            // the inner one.
            WithDialogs(() => Program.MyHandler(this, new UnhandledExceptionEventArgs(exception, false)),
                        form => { shown.Add(TextOf(form)); return true; });

            Assert.Equal(2, shown.Count);
            Assert.StartsWith("MyHandler caught : 外側", shown[0]);
            Assert.Contains("MyHandler caught : 内側", shown[1]);
        }

        [Fact]
        public void BrowserSetting_SavedProgramWhileItExistsElseTheDefault()
        {
            string browser = Path.Combine(LogsDir, "browser");
            // An empty file is enough for the saved path to count as existing.
            File.WriteAllText(browser, "");
            Settings settings = SettingsUtil.ReadSettings();
            settings.BrowserPath = browser;
            SettingsUtil.SaveSettings(settings);

            Assert.Equal(browser, SettingsUtil.GetBrowserExePath());
            Assert.Equal(LogsDir, SettingsUtil.ReadSettings().LogsPath);

            File.Delete(browser);
            // Once the file is gone, the saved path is ignored and the default browser path is
            // returned.
            Assert.Equal(BelmeniaReference.Browser.GetDefaultBrowserExePath(), SettingsUtil.GetBrowserExePath());
        }

        [Fact]
        public void EachButton_OpensItsScreen()
        {
            FrmMain main = StartMain();
            main.DgvCustomerList.CurrentCell = main.DgvCustomerList[0, 1];
            DataGridView shops = Find<DataGridView>(main, "DgvShopList");
            shops.CurrentCell = shops[0, 0];
            var opened = new List<string>();

            foreach (string button in new[] { "BtnCopyShop", "BtnUnFreezeShop", "BtnKeizokuReport", "BtnErrorReport" })
            {
                // Each dialog is recorded by its form type name, one per button, in button order.
                WithDialogs(() => Find<Button>(main, button).PerformClick(), form => { opened.Add(form.GetType().Name); return true; });
            }

            Assert.Equal(new[] { "CopyShop", "FrmUnFreezeShop", "KeizokuReport", "ErrorReportPaste" }, opened);
        }
    }
}
