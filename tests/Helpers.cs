/*
 * Shared plumbing for the tests. Ui queues all window work onto one STA thread and answers modal
 * forms, Files writes archive records and reads back printed PDFs, and Db resets the database and
 * edits the loaded config. The tests share that thread, the database tables and the in-memory
 * settings, so parallel test runs are turned off.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EMRVIEW.Tests
{
    /// <summary>Runs all window work of the tests on one thread, as the host's UI thread.</summary>
    static class Ui
    {
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        static Ui()
        {
            // The thread runs queued actions one at a time for the life of the process. As a
            // background thread it does not keep the test host alive, and STA is what Windows
            // Forms and the clipboard need.
            Thread thread = new Thread(() => { foreach (Action action in queue.GetConsumingEnumerable()) action(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Queues action, blocks until the UI thread has run it, then rethrows any exception on the
        /// caller with its original stack. It must not be called from an action it runs, since that
        /// thread would wait on its own queue.
        /// </summary>
        public static void Run(Action action)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            queue.Add(() =>
            {
                try { action(); } catch (Exception e) { error = e; }
                done.Set();
            });
            done.Wait();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Runs action; each modal window it opens is handed to answer, which closes it.</summary>
        public static void WhileModal(Action action, Action<Form> answer)
        {
            HashSet<Form> seen = new HashSet<Form>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 200;
                // The Windows Forms timer ticks on the UI thread, including inside the message
                // loop of a modal form opened by action. The seen set hands each form to answer
                // once, even if closing takes longer than a tick.
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        if (form.Modal && form.Visible && seen.Add(form)) answer(form);
                };
                timer.Start();
                action();
            }
        }

        /// <summary>The texts of the message boxes that action shows, each closed with OK.</summary>
        public static List<string> Messages(Action action)
        {
            List<string> texts = new List<string>();
            WhileModal(action, form =>
            {
                // Each modal form met must declare a non-public msgbox_text field; otherwise
                // GetField yields null and this line throws.
                texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                form.Close();
            });
            return texts;
        }

        public static void DoubleClick(Control control)
        {
            // Calls the protected OnDoubleClick so the control raises its DoubleClick event
            // without mouse input.
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants by Name; with no match, indexing the empty result throws.
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static void Pump()
        {
            for (int i = 0; i < 10; i++) { Application.DoEvents(); Thread.Sleep(20); }
        }
    }

    /// <summary>The archive folder of the tests' settings, and the PDFs that the printer CUPS-PDF writes.</summary>
    static class Files
    {
        public static string Archive(string fileName)
        {
            return Path.Combine(ConfigurationManager.AppSettings["EmrArchivePath"], "T1", fileName);
        }

        /// <summary>Writes an RTF record file of these lines into patient T1's archive folder.</summary>
        public static void Record(string fileName, params string[] lines)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Archive(fileName)));
            string body = string.Concat(lines.Select(line => string.Concat(line.Select(c => c < 128 ? c.ToString() : "\\u" + (int)c + "?")) + "\\par\n"));
            File.WriteAllText(Archive(fileName), "{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Sans;}}\\f0\n" + body + "}\n");
        }

        public static string[] Pdfs()
        {
            string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            // With no PDF folder yet, nothing has been printed.
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0];
        }

        /// <summary>The text of the PDF that action prints, waiting for CUPS-PDF.</summary>
        public static string Printed(Action action)
        {
            // New PDFs are found by comparing against the files present before action runs.
            string[] before = Pdfs();
            action();
            // Polls up to 300 × 100 ms. On the first new PDF it waits 500 ms more, then has
            // pdftotext write the text to standard output.
            for (int i = 0; i < 300; i++)
            {
                string pdf = Pdfs().Except(before).FirstOrDefault();
                if (pdf != null)
                {
                    Thread.Sleep(500);
                    Process text = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                    return text.StandardOutput.ReadToEnd();
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("nothing printed");
        }
    }

    /// <summary>The tests' database: emptied and filled by each test.</summary>
    static class Db
    {
        /// <summary>Runs sql, with values bound to @p0, @p1, ...</summary>
        public static void Run(string sql, params object[] values)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["EMR"].ConnectionString))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
            {
                // The names p0, p1, ... match @p0, @p1 in sql.
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("p" + i, values[i]);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Sets a setting of the running .config (Mono keeps it loaded), as another workstation's would.</summary>
        public static void Setting(string key, string value)
        {
            // Changes the appSettings value inside ConfigurationManager's loaded configuration
            // through its private members, so later AppSettings reads see it. The key must already
            // exist, or Settings[key] is null.
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Configuration config = (Configuration)system.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system);
            ((AppSettingsSection)config.GetSection("appSettings")).Settings[key].Value = value;
        }

        public static void Reset(string sql)
        {
            // All eight tables are emptied in the same command that runs sql, so each test starts
            // from only the rows it inserts.
            Run("TRUNCATE PAT_MASTER_INDEX, PAT_VISIT, FINAL_CHIEF_DIAGNOSIS, USERS, EMR_CATALOG_DICT, EMR_CATALOG_BY_MODULE, MR_FILE_INDEX, MR_FILE_OPEN;" + sql);
        }
    }
}
