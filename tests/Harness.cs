using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using TorteRix;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TorteRix.Tests
{
    /// <summary>Runs all window work on one STA thread with a message loop, as the program does.</summary>
    public static class Ui
    {
        static Control marshal;

        /// <summary>Starts the thread on first use (not in a static constructor, which its thread would wait for).</summary>
        static void Start()
        {
            if (marshal != null) return;
            Control created = null;
            var ready = new ManualResetEvent(false);
            var t = new Thread(() =>
            {
                created = new Control();
                created.CreateControl();
                ready.Set();
                Application.Run();
            });
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
            ready.WaitOne();
            marshal = created;
        }

        public static void Run(Action action)
        {
            Start();
            Exception error = null;
            marshal.Invoke((MethodInvoker)delegate
            {
                try { action(); } catch (Exception e) { error = e; }
            });
            if (error != null) throw new Exception(error.ToString(), error);
        }
    }

    /// <summary>
    /// Closes every dialog that the code opens (MessageBox or form), so no test blocks. Each dialog's
    /// text is kept in Seen; a queued answer acts on the next dialog, else it is closed with OK; one
    /// still open two seconds later is closed.
    /// </summary>
    public class Dialogs : IDisposable
    {
        public readonly List<string> Seen = new List<string>();
        public readonly Queue<Action<Form>> Answers = new Queue<Action<Form>>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        readonly Form main;

        public Dialogs(Form main)
        {
            this.main = main;
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(OpenForms()))
                {
                    if (f == main || !f.Visible) continue;
                    if (f.Tag is DateTime)
                    {
                        if (DateTime.Now - (DateTime)f.Tag > TimeSpan.FromSeconds(2)) f.Close();
                        continue;
                    }
                    f.Tag = DateTime.Now;
                    Seen.Add(Text(f));
                    if (Answers.Count > 0) Answers.Dequeue()(f);
                    else f.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
        }

        static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }

        /// <summary>The message of a MessageBox, or the title and texts of a form.</summary>
        public static string Text(Form f)
        {
            FieldInfo msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (msg != null) return (string)msg.GetValue(f);
            string s = f.Text;
            foreach (Control c in f.Controls) s += "|" + c.Text;
            return s;
        }

        public string All { get { return string.Join("\n", Seen); } }

        /// <summary>Clicks the dialog's button of that name or caption.</summary>
        public static void ClickIn(Form f, string nameOrText)
        {
            foreach (Control c in f.Controls)
                if (c is Button && (c.Name == nameOrText || c.Text == nameOrText)) ((Button)c).PerformClick();
        }

        public void Dispose() { timer.Stop(); timer.Dispose(); }
    }

    /// <summary>The main window started as Main does, in a fresh working folder holding the data files.</summary>
    public class Window : IDisposable
    {
        public PBCARDForm Form;
        public Dialogs Dialogs;
        public readonly string Folder;
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>The desktop's xdg-open, which opens a document, records it in opened.txt instead.</summary>
        static Window()
        {
            string bin = Path.Combine(Path.GetTempPath(), "torterix-bin");
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> opened.txt\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        /// <summary>The documents handed to the desktop to open so far, waiting a little for the last one.</summary>
        public string Opened(int count)
        {
            string log = Path2("opened.txt");
            for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < count); i++) Thread.Sleep(100);
            return File.Exists(log) ? File.ReadAllText(log) : "";
        }

        public Window()
        {
            Folder = Path.Combine(Path.GetTempPath(), "torterix-" + Guid.NewGuid().ToString("N"));
            Copy(Bin, Folder);
            Environment.CurrentDirectory = Folder;
            ClearDemoFlag();
            Ui.Run(() =>
            {
                Form = new PBCARDForm();
                Dialogs = new Dialogs(Form);
                Form.Show();
            });
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string d in new[] { "icons", "cards", "Base_de_donnee", "archive" })
            {
                Directory.CreateDirectory(Path.Combine(to, d));
                foreach (string f in Directory.GetFiles(Path.Combine(from, d)))
                    File.Copy(f, Path.Combine(to, d, Path.GetFileName(f)));
            }
            foreach (string f in Directory.GetFiles(from, "*.*"))
                if (f.EndsWith(".xml") || f.EndsWith(".txt") || f.EndsWith(".cfg"))
                    File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
        }

        /// <summary>A test machine starts as a new install: the demo has not been used yet.</summary>
        public static void ClearDemoFlag()
        {
            RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\TorteRix");
            rk.DeleteValue("winjb", false);
            rk.Close();
        }

        public string Path2(string relative) { return Path.Combine(Folder, relative); }

        public object Field(string name)
        {
            object v = null;
            Ui.Run(() => v = FieldInfo(name).GetValue(Form));
            return v;
        }

        public void SetField(string name, object value) { Ui.Run(() => FieldInfo(name).SetValue(Form, value)); }

        static FieldInfo FieldInfo(string name)
        {
            return typeof(PBCARDForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
        }

        public T Get<T>(string name) where T : class { return (T)Field(name); }

        /// <summary>The card tree (TreeView1) as text, one node a line, indented by depth.</summary>
        public string Tree()
        {
            string s = null;
            Ui.Run(() => s = Tree(Get<TreeView>("TreeView1").Nodes, ""));
            return s;
        }

        static string Tree(TreeNodeCollection nodes, string indent)
        {
            string s = "";
            foreach (TreeNode n in nodes) s += indent + n.Text + "\n" + Tree(n.Nodes, indent + "  ");
            return s;
        }

        public string Text(string control) { string s = null; Ui.Run(() => { object c = Field(control); s = (string)c.GetType().GetProperty("Text").GetValue(c); }); return s; }

        public void Type(string control, string text) { Ui.Run(() => ((Control)FieldInfo(control).GetValue(Form)).Text = text); }

        /// <summary>Raises the control's Click event, as a click does, through the handlers the designer wired; a disabled control takes no click.</summary>
        public void Click(string control)
        {
            Ui.Run(() =>
            {
                object c = FieldInfo(control).GetValue(Form);
                if (c is Control && !((Control)c).Enabled) return;
                c.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
            });
            Pump();
        }

        /// <summary>Presses the keypad's digit keys.</summary>
        public void Keys(string digits)
        {
            foreach (char c in digits) Click("Touche" + c);
        }

        /// <summary>The APDU log.</summary>
        public string Log() { return Text("ResultTextBox"); }

        public void Choose(string combo, string item)
        {
            Ui.Run(() => ((ComboBox)FieldInfo(combo).GetValue(Form)).SelectedItem = item);
            Pump();
        }

        public object Call(string method, params object[] args)
        {
            object r = null;
            Ui.Run(() => r = typeof(PBCARDForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Form, args));
            Pump();
            return r;
        }

        /// <summary>Lets queued window work (monitor callbacks, dialog closing) run.</summary>
        public void Pump(int ms = 300)
        {
            Thread.Sleep(ms);
            Ui.Run(Application.DoEvents);
        }

        public void Dispose()
        {
            Ui.Run(() => { Dialogs.Dispose(); Form.Close(); Form.Dispose(); });
            ClearDemoFlag();
            Environment.CurrentDirectory = Path.GetTempPath();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
