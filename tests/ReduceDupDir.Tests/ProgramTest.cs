using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Every test drives forms on its own thread and shares the files beside the test host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ReduceDupDir.Tests
{
    /// <summary>
    /// Runs the program's own forms on a tree in a temporary folder, answers the dialogs they
    /// open as a user would, and removes every file the program writes beside the test host.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        static readonly string[] ProgramFiles = { "ReduceDupDir.ini", "ReduceDeleteList.txt", "ReduceDeleteFiles.txt", "ReduceReplaceFiles.txt", "ReduceReplaceFiles.old", "ReduceDupDir.log" };
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        protected readonly string Root = Path.Combine(Path.GetTempPath(), "rdd-" + Guid.NewGuid().ToString("N"));
        readonly List<Form> forms = new List<Form>();

        static ProgramTest()
        {
            // Without a sound card Mono plays the program's system sounds on a silent device that
            // never finishes, and that thread keeps the test host from unloading. ALSA's null
            // device lets each sound end.
            string alsa = Path.Combine(Path.GetTempPath(), "ReduceDupDir.Tests.asound.conf");
            File.WriteAllText(alsa, "pcm.!default { type null }\n");
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", alsa);
        }

        protected ProgramTest()
        {
            RemoveProgramFiles();
            Directory.CreateDirectory(Root);
            FormReduceDupDir.Settings.Instance = new FormReduceDupDir.Settings();
        }

        public void Dispose()
        {
            foreach (Form f in forms.Where(f => !f.IsDisposed))
                f.Close();
            Application.DoEvents();
            RemoveProgramFiles();
            Directory.Delete(Root, true);
        }

        static void RemoveProgramFiles()
        {
            foreach (string p in ProgramFiles.Select(StartupFile))
            {
                if (Directory.Exists(p))
                    Directory.Delete(p, true);
                File.Delete(p);
            }
        }

        protected static string StartupFile(string name) => Path.Combine(Application.StartupPath, name);

        protected string Dir(string relative) => Directory.CreateDirectory(Path.Combine(Root, relative)).FullName;

        protected string FileAt(string relative)
        {
            string path = Path.Combine(Root, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, relative);
            return path;
        }

        /// <summary>Creates the main window and shows it, which runs its Load as Main does.</summary>
        protected FormReduceDupDir Start()
        {
            var f = new FormReduceDupDir();
            forms.Add(f);
            f.Show();
            Application.DoEvents();
            return f;
        }

        protected static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, Members).GetValue(o);

        protected static void Set(object o, string field, object value) => o.GetType().GetField(field, Members).SetValue(o, value);

        protected static CheckBox Box(object o, string field) => Get<CheckBox>(o, field);

        /// <summary>Calls a click handler the way its control raises it.</summary>
        protected static void Click(object o, string handler) => o.GetType().GetMethod(handler, Members).Invoke(o, new object[] { null, EventArgs.Empty });

        protected static string[] Log(FormReduceDupDir f) => Get<ListBox>(f, "ListBoxLog").Items.Cast<object>().Select(x => x.ToString()).ToArray();

        protected static ListView Results(FormReduceDupDir f) => Get<ListView>(f, "listViewDisp");

        /// <summary>Result rows as "path | second column", sorted.</summary>
        protected static string[] Rows(FormReduceDupDir f) => Results(f).Items.Cast<ListViewItem>().Select(i => i.Text + " | " + i.SubItems[1].Text).OrderBy(s => s, StringComparer.Ordinal).ToArray();

        /// <summary>Answers the next open form of the given type while the program waits on it.</summary>
        protected static void WhenOpen(string typeName, Action<Form> answer)
        {
            var timer = new Timer { Interval = 1 };
            timer.Tick += (s, e) =>
            {
                Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == typeName && x.Visible);
                if (open == null)
                {
                    System.Threading.Thread.Sleep(20);
                    return;
                }
                timer.Stop();
                timer.Dispose();
                answer(open);
            };
            timer.Start();
            // Mono ticks a timer at most every 15 ms from the moment it last checked it. Waiting that
            // out here and at each tick that finds nothing leaves the timer due at the program's next
            // DoEvents, which may be the only one before the step being answered.
            System.Threading.Thread.Sleep(20);
        }

        protected static void Press(Control within, string caption)
        {
            Button button = FindButton(within, caption) ?? throw new InvalidOperationException("no button " + caption);
            button.PerformClick();
        }

        static Button FindButton(Control within, string caption) => within.Controls.Cast<Control>().Select(c => c is Button b && b.Text == caption ? b : FindButton(c, caption)).FirstOrDefault(b => b != null);

        /// <summary>Adds a directory through Add: the folder dialog opens on the last chosen directory and OK is pressed.</summary>
        protected static void Add(FormReduceDupDir f, string path)
        {
            Set(f, "lastSelectDir", path);
            WhenOpen("DialogForm", d => Press(d, "OK"));
            Click(f, "ButtonAdd_Click");
        }

        protected static void AnswerMessage(string button) => WhenOpen("MessageBoxForm", d => Press(d, button));
    }
}
