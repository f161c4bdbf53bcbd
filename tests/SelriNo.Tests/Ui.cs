using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FileArchive;
using SelriNo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelriNo.Tests
{
    /// <summary>
    /// Runs a job on a UI thread as the program does after Main's integrity check, and answers the
    /// windows it opens (message boxes, file and folder dialogs, FormInput, FormOverWrite) in order.
    /// </summary>
    public class Ui
    {
        public readonly List<string> Messages = new List<string>();
        public readonly List<string> Seen = new List<string>();
        readonly List<Func<Form, bool>> answers = new List<Func<Form, bool>>();
        readonly HashSet<Form> answered = new HashSet<Form>();
        readonly HashSet<Form> recorded = new HashSet<Form>();
        readonly Dictionary<Form, int> waiting = new Dictionary<Form, int>();
        readonly List<string> unanswered = new List<string>();

        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public Ui Answer(Func<Form, bool> answer) { answers.Add(answer); return this; }

        /// <summary>How many answers were not used.</summary>
        public int Left { get { return answers.Count; } }

        public Ui Message(DialogResult result)
        {
            return Answer(f => { if (!IsMessageBox(f)) return false; f.DialogResult = result; return true; });
        }

        public Ui Save(string path, int filterIndex = 1)
        {
            return Answer(f =>
            {
                if (f.GetType().Name != "DialogForm" || !All(f).OfType<Button>().Any(b => b.Text == "Save" || b.Text == "Open")) return false;
                // Mono's dialog opens the last folder it used, which an earlier test may have removed.
                object view = Field(Field(f, "owner"), "mwfFileView");
                view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) }).Invoke(view, new object[] { null, Path.GetDirectoryName(path) });
                List<ComboBox> combos = All(f).OfType<ComboBox>().ToList();
                combos.First(c => c.DropDownStyle == ComboBoxStyle.DropDownList).SelectedIndex = filterIndex - 1;
                combos.First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Later(f, All(f).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open"));
                return true;
            });
        }

        public Ui Open(string path) { return Save(path); }

        /// <summary>Accepts the folder that the code offers.</summary>
        public Ui Folder()
        {
            return Answer(f =>
            {
                if (f.Text != "Browse For Folder") return false;
                Later(f, All(f).OfType<Button>().First(b => b.Text == "OK"));
                return true;
            });
        }

        public Ui Password(string password, bool ok = true)
        {
            return Answer(f =>
            {
                if (!(f is FormInput)) return false;
                ((TextBox)f.Controls["textPassword1"]).Text = password;
                Later(f, (Button)f.Controls[ok ? "buttonOK" : "buttonCancel"]);
                return true;
            });
        }

        public Ui OverWrite(string button)
        {
            return Answer(f =>
            {
                if (!(f is FormOverWrite)) return false;
                Later(f, (Button)f.Controls[button]);
                return true;
            });
        }

        public static bool IsMessageBox(Form f) { return f.GetType().Name == "MessageBoxForm"; }

        static Control ui;
        static Ui active;
        static Thread uiThread;
        static Exception uiError;
        static readonly ManualResetEvent uiReady = new ManualResetEvent(false), uiEnded = new ManualResetEvent(false);

        /// <summary>One UI thread for all tests, as the program has one; its timer answers the windows.</summary>
        static void StartUiThread()
        {
            uiThread = new Thread(() =>
            {
                try
                {
                    ui = new Control();
                    ui.CreateControl();
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                    timer.Interval = 50;
                    timer.Tick += (s, e) =>
                    {
                        Ui u = active;
                        if (u == null) return;
                        try { u.Tick(); }
                        catch (Exception ex) { u.Messages.Add(ex.ToString()); }
                    };
                    timer.Start();
                    uiReady.Set();
                    Application.Run();
                }
                // The test host ends a thread's unhandled exception silently: the tests are told of it.
                catch (Exception ex) { uiError = ex; }
                finally { uiEnded.Set(); }
            });
            uiThread.IsBackground = true;
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
        }

        /// <summary>
        /// Runs body on the UI thread with the answers above; fails after a minute, or at once when a
        /// dialog comes that no answer takes or when the UI thread has ended, with what ended it.
        /// </summary>
        public void Run(Action body)
        {
            bool first = uiThread == null;
            if (first) StartUiThread();
            if (WaitHandle.WaitAny(new WaitHandle[] { uiEnded, uiReady }, first ? 60000 : 0) != 1)
                throw new Exception("The tests' UI thread " + (uiEnded.WaitOne(0) ? "has ended" : "did not start in a minute"), uiError);
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            ui.BeginInvoke(new Action(() =>
            {
                try
                {
                    answered.UnionWith(Application.OpenForms.Cast<Form>());
                    active = this;
                    body();
                }
                catch (Exception ex) { error = ex; }
                finally
                {
                    // The program's windows that the job left open; Mono keeps its own dialogs' parts for reuse.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Assembly == typeof(FormMain).Assembly).ToList()) f.Dispose();
                    done.Set();
                }
            }));
            int finished = WaitHandle.WaitAny(new WaitHandle[] { done, uiEnded }, TimeSpan.FromSeconds(60));
            active = null;
            if (finished == 1) throw new Exception("The tests' UI thread has ended", uiError);
            if (finished != 0) throw new TimeoutException("No answer for: " + string.Join(", ", Seen) + " / " + string.Join(" / ", Messages));
            if (unanswered.Count > 0) throw new Exception("No answer for: " + string.Join(", ", unanswered) + " / " + string.Join(" / ", Messages), error);
            if (error != null) throw new Exception("The job failed", error);
        }

        void Tick()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Visible || !f.IsHandleCreated || answered.Contains(f)) continue;
                if (!Seen.Contains(f.GetType().Name + ":" + f.Text)) Seen.Add(f.GetType().Name + ":" + f.Text);
                if (IsMessageBox(f) && recorded.Add(f)) Messages.Add((string)Field(f, "msgbox_text"));
                for (int i = 0; i < answers.Count; i++)
                {
                    if (answers[i](f)) { answers.RemoveAt(i); answered.Add(f); break; }
                }
                // A dialog that no answer takes would hold the job, and the tests after it: it is closed
                // after a second, and the test fails.
                if (answered.Contains(f) || !f.Modal || f is FormArchive) continue;
                int ticks;
                waiting.TryGetValue(f, out ticks);
                waiting[f] = ++ticks;
                if (ticks < 20) continue;
                unanswered.Add(f.GetType().Name + ":" + f.Text);
                answered.Add(f);
                f.DialogResult = DialogResult.Cancel;
            }
        }

        public static IEnumerable<Control> All(Control c)
        {
            foreach (Control k in c.Controls)
            {
                yield return k;
                foreach (Control x in All(k)) yield return x;
            }
        }

        public static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (fi != null) return fi.GetValue(o);
            }
            return null;
        }

        public static T Control<T>(Form f, string name) where T : Control { return (T)Field(f, name); }

        public static object Call(object o, string name, params object[] args)
        {
            Type t = o as Type ?? o.GetType();
            return t.GetMethod(name, Any).Invoke(o is Type ? null : o, args);
        }

        public static object CallProgram(string name, params object[] args)
        {
            return Call(typeof(FormMain).Assembly.GetType("SelriNo.Program"), name, args);
        }

        /// <summary>Clicks a button, also one on a tab page that is not in front.</summary>
        public static void Click(Form f, string button) { Press(Control<Button>(f, button)); }

        static void Press(Button b) { Call(b, "OnClick", EventArgs.Empty); }

        /// <summary>Clicks after this tick, so that a window the click opens is answered by the next ones.</summary>
        static void Later(Form f, Button b) { f.BeginInvoke(new Action(() => Press(b))); }
    }

    /// <summary>
    /// Each test starts as Main does behind the check: the language file is loaded, and it works
    /// in a folder of its own.
    /// </summary>
    public abstract class JobTest : IDisposable
    {
        protected readonly string dir;

        protected JobTest()
        {
            Localize.Create("SelriNo.lng");
            dir = Path.Combine(Path.GetTempPath(), "selrino-test-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            foreach (FileSystemInfo fi in new DirectoryInfo(dir).GetFileSystemInfos("*", SearchOption.AllDirectories))
                fi.Attributes = FileAttributes.Normal;
            Directory.Delete(dir, true);
        }

        protected static T C<T>(Form f, string name) where T : Control { return Ui.Control<T>(f, name); }

        /// <summary>A folder with files in two levels of subfolders; returns it with a trailing backslash, as Program passes it.</summary>
        protected string MakeTree(string name)
        {
            string root = dir + name + "/";
            Directory.CreateDirectory(root + "sub/deep");
            File.WriteAllText(root + "a.txt", "alpha");
            File.WriteAllText(root + "sub/b.txt", "beta beta");
            byte[] big = new byte[2 * 1024 * 1024 + 4321];
            new Random(7).NextBytes(big);
            File.WriteAllBytes(root + "sub/deep/big.bin", big);
            File.SetLastWriteTime(root + "a.txt", new DateTime(2001, 2, 3, 4, 5, 6));
            File.SetAttributes(root + "sub/b.txt", FileAttributes.ReadOnly);
            return dir + name + "\\";
        }

        protected static void AssertSameTree(string expected, string actual)
        {
            expected = expected.TrimEnd('\\', '/');
            actual = actual.TrimEnd('\\', '/');
            string[] e = Directory.GetFileSystemEntries(expected, "*", SearchOption.AllDirectories).Select(p => p.Substring(expected.Length)).OrderBy(p => p).ToArray();
            string[] a = Directory.GetFileSystemEntries(actual, "*", SearchOption.AllDirectories).Select(p => p.Substring(actual.Length)).OrderBy(p => p).ToArray();
            Assert.Equal(e, a);
            foreach (string rel in e.Where(p => File.Exists(expected + p)))
            {
                Assert.Equal(File.ReadAllBytes(expected + rel), File.ReadAllBytes(actual + rel));
                // Linux keeps file times to the microsecond.
                Assert.Equal(File.GetLastWriteTime(expected + rel).Ticks / 10, File.GetLastWriteTime(actual + rel).Ticks / 10);
                Assert.Equal(File.GetAttributes(expected + rel), File.GetAttributes(actual + rel));
            }
        }

        /// <summary>The settings that Program.ArchiveFileFromFolder fills in, for a folder.</summary>
        protected static ArchiveSetting Setting(string folder)
        {
            ArchiveSetting a = new ArchiveSetting();
            a.addFileDef = a.ignoreFileDef = a.afterCmd = a.beforeCmd = a.disPath = a.targetPath = a.password = "";
            a.hwprofile1 = a.hwprofile2 = a.hwprofile3 = "";
            a.folder = folder;
            a.incFolder = a.incSubFolder = true;
            return a;
        }

        /// <summary>Reads an archive and expands all of it, as Program.ExpandFileToDirectory does.</summary>
        protected static bool Expand(string archive, string dest)
        {
            ExpandData ed = new ExpandData();
            ed.filedata = new List<tagFileData>();
            if (!DealArchive.GetArchiveState(null, archive, ref ed.ars, ref ed.filedata)) return false;
            ed.createfolder = true;
            ed.destfolder = dest;
            ed.openpath = archive;
            return DealArchive.ExpandArchiveFromData(null, ed);
        }
    }
}
