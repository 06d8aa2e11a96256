using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelvaLio.Tests
{
    /// <summary>
    /// Before each test: the demo database, the data folder as the README's start command lays it
    /// (settings.json pointing the mail templates and the logs at local folders, the demo staff
    /// list, no saved sender), and the settings applied as the main window applies them.
    /// </summary>
    public abstract class TestBase : IDisposable
    {
        protected static readonly string Root = FindRoot();
        protected readonly string LogsDir = Path.Combine(Path.GetTempPath(), "telvalio-logs-" + Guid.NewGuid().ToString("N")) + "/";
        protected static readonly string DataDir = Path.Combine(BelmeniaReference.CommonDefine.MyDocumentPath, "BenleeCustomer");

        protected TestBase()
        {
            using (var connection = new MySqlConnection(BelmeniaReference.Db.ConnectionString))
            {
                connection.Open();
                foreach (string file in new[] { "schema.sql", "demo.sql" })
                {
                    new MySqlCommand(File.ReadAllText(Path.Combine(Root, "stubs", "db", file)), connection).ExecuteNonQuery();
                }
            }
            Directory.CreateDirectory(DataDir);
            Directory.CreateDirectory(LogsDir);
            File.WriteAllText(Path.Combine(DataDir, "settings.json"),
                "{\"MailBaseFolderPath\":\"" + Path.Combine(Root, "src", "BelmeniaErrorMail") + "\",\"LogsPath\":\"" + LogsDir + "\"}");
            File.Copy(Path.Combine(Root, "stubs", "tantouList.txt"), Path.Combine(DataDir, "tantouList.txt"), true);
            File.Delete(Path.Combine(DataDir, "tantou.txt"));
            SettingsUtil.ApplySettings();
        }

        public virtual void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            Directory.Delete(LogsDir, true);
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "TelvaLio.sln")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }

        /// <summary>
        /// Opens the main window as Program.Main does and waits for its load.
        /// </summary>
        protected static FrmMain StartMain()
        {
            var main = new FrmMain();
            main.Show();
            Application.DoEvents();
            return main;
        }

        protected static T Find<T>(Control prmParent, string prmName) where T : Control
        {
            return (T)prmParent.Controls.Find(prmName, true).Single();
        }

        /// <summary>
        /// A private member of the form, for what no control reaches (a menu item, a held list).
        /// </summary>
        protected static T Field<T>(object prmTarget, string prmName)
        {
            return (T)prmTarget.GetType().GetField(prmName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(prmTarget);
        }

        /// <summary>
        /// Raises a control's event as the user's mouse or key does, through its protected On… method.
        /// </summary>
        protected static void Raise(Control prmControl, string prmOnMethod, EventArgs prmArgs)
        {
            MethodInfo method = null;
            for (Type type = prmControl.GetType(); method == null; type = type.BaseType)
            {
                method = type.GetMethod(prmOnMethod, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, new[] { prmArgs.GetType() }, null);
            }
            method.Invoke(prmControl, new object[] { prmArgs });
        }

        /// <summary>
        /// The row values of a grid, column by column.
        /// </summary>
        protected static List<string[]> Rows(DataGridView prmGrid)
        {
            return prmGrid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToList();
        }

        /// <summary>
        /// Runs prmAction while a UI timer hands every form that opens (dialogs and message boxes)
        /// to prmOnForm, and closes the form when prmOnForm answers true, as the user would, or
        /// throws, so that a failing test ends.
        /// </summary>
        protected static void WithDialogs(Action prmAction, Func<Form, bool> prmOnForm)
        {
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            using (var timer = new Timer() { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Posted, not run in the tick, so that a dialog it opens gets a tick too.
                        if (form.Visible && seen.Add(form))
                        {
                            form.BeginInvoke((Action)(() =>
                            {
                                bool close = true;
                                try { close = prmOnForm(form); }
                                finally { if (close) form.Close(); }
                            }));
                        }
                    }
                };
                timer.Start();
                prmAction();
            }
        }

        /// <summary>
        /// The message of a message box, else the form's title.
        /// </summary>
        protected static string TextOf(Form prmForm)
        {
            FieldInfo message = prmForm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return message != null ? (string)message.GetValue(prmForm) : prmForm.Text;
        }

        /// <summary>
        /// Pumps the UI until prmDone holds (for work on other threads), twenty seconds at most.
        /// </summary>
        protected static void WaitFor(Func<bool> prmDone)
        {
            var end = DateTime.Now.AddSeconds(20);
            while (!prmDone() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(prmDone());
        }
    }
}
