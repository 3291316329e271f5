// Test helper for the Word add-in: starts it once in the Word host stand-in (stubs/Word) on a UI thread of its own,
// against the server stand-in, and plays the user at the dialogs that open (message boxes, file dialog).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lorrazo.StandardPecker.Common;
using Microsoft.Office.Tools;
using StandardPecker.Tests.Server;
using StandardPeckerWordAddIn;
using Interop = Microsoft.Office.Interop.Word;

namespace StandardPecker.Tests.Word
{
    public static class WordFixture
    {
        private static Control ui;
        public static Interop.Application App;
        public static AddInBase AddIn;
        /// <summary>Texts of the message boxes answered so far.</summary>
        public static readonly List<string> Messages = new List<string>();
        /// <summary>What to do at the next dialogs: (window title or "" for a message box, button text or a path for a file dialog).</summary>
        public static readonly Queue<Tuple<string, string>> Steps = new Queue<Tuple<string, string>>();

        public static readonly string Sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "Word", "sample.txt");

        /// <summary>Runs on the add-in's UI thread (started once: ThisAddIn can be loaded once per process).</summary>
        public static void Ui(Action action)
        {
            lock (typeof(WordFixture))
            {
                if (ui == null)
                {
                    var ready = new ManualResetEvent(false);
                    var thread = new Thread(() =>
                    {
                        ui = new Control();
                        var h = ui.Handle;
                        var timer = new System.Windows.Forms.Timer { Interval = 100 };
                        timer.Tick += (s, e) => Answer();
                        timer.Start();
                        ready.Set();
                        Application.Run();
                    }) { IsBackground = true };
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    ready.WaitOne();
                    // end the message loop before the test domain unloads, or Mono may abort the thread mid-paint
                    AppDomain.CurrentDomain.DomainUnload += (s, e) => { ui.BeginInvoke(new Action(Application.ExitThread)); thread.Join(5000); };
                    ui.Invoke(new Action(Load));
                }
            }
            Exception error = null;
            ui.Invoke(new Action(() => { try { action(); } catch (Exception e) { error = e; } }));
            if (error != null) throw new Exception(error.Message, error);
        }

        private static void Load()
        {
            // Startup reads the shipped settings: point them at the test's server, so that its background fetches
            // get what the tests set below, whichever ends last
            var settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "appsettings.json");
            var shipped = File.ReadAllText(settings);
            File.WriteAllText(settings, shipped.Replace("http://127.0.0.1:5080", ServerFixture.Start().TrimEnd('/')));
            App = new Interop.Application();
            Open();
            try
            {
                AddIn = WordHost.Program.Start(typeof(ThisAddIn).Assembly, App);
            }
            finally
            {
                File.WriteAllText(settings, shipped);
            }
            ServerFixture.Start();
            // Startup's background fetch (prefixes, enterprise settings) ends with ResetBtns showing 企业标准
            Wait(() => WordHost.Program.Labels().Contains("企业标准"), 10);
        }

        public static void Set(string property, object value) => typeof(Varaint).GetProperty(property).SetValue(null, value);

        /// <summary>Opens a fresh copy of the sample document (or of the given lines) as the active document.</summary>
        public static Interop.Document Open(params string[] lines)
        {
            var file = Path.Combine(Path.GetTempPath(), "sp-word-" + Guid.NewGuid().ToString("N") + ".txt");
            if (lines.Length == 0) File.Copy(Sample, file); else File.WriteAllLines(file, lines);
            return App.Documents.Open(file);
        }

        /// <summary>Pumps the UI thread until the condition holds.</summary>
        public static void Wait(Func<bool> done, int seconds = 30)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end) throw new TimeoutException("the add-in did not finish in time");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static T Get<T>(object owner, string field) =>
            (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        public static object Call(object owner, string method, params object[] args) =>
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);

        /// <summary>Runs the form's own flow after its log-in check (what btnStart_Click starts): WordAnalyst, DataCom, the pane.</summary>
        public static ucStdResult Scan(StandardFormBase form)
        {
            form.startDate = DateTime.Now.Date;
            var h = form.Handle;
            var progress = (Action<object>)Delegate.CreateDelegate(typeof(Action<object>), form, "UpdateProgress");
            var next = (Func<bool, string, string>)Delegate.CreateDelegate(typeof(Func<bool, string, string>), form, "StartApiAnalyWordDocument");
            new Thread(new WordAnalyst(form, progress, next).AnalysisDocument) { IsBackground = true }.Start();
            Wait(() => form.IsDisposed || !form.IsHandleCreated);
            return (ucStdResult)Varaint.GetCustomTaskPane("")?.Control;
        }

        private static void Answer()
        {
            var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            if (top == null) return;
            var text = top.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(top) as string;
            if (text != null) Messages.Add(text);
            var file = top.GetType().FullName.Contains("CommonDialog");
            var step = Steps.Count > 0 && (text != null ? Steps.Peek().Item1 == "" : Steps.Peek().Item1 == (file ? "file" : top.Text)) ? Steps.Dequeue() : null;
            var buttons = All(top).OfType<Button>().Where(b => b.Visible).ToList();
            IButtonControl click = null;
            if (file && step != null)
            {
                All(top).OfType<ComboBox>().First(c => c.Visible && c.DropDownStyle == ComboBoxStyle.DropDown).Text = step.Item2;
                click = buttons.First(b => b.Text.Contains("Save"));
            }
            else if (step != null) click = buttons.FirstOrDefault(b => b.Text == step.Item2) as IButtonControl ?? new Closer(top);
            else if (text != null) click = buttons.First();
            // after this tick: a click that opens another dialog runs its loop outside the timer's handler
            if (click != null) ui.BeginInvoke(new Action(click.PerformClick));
        }

        private class Closer : IButtonControl
        {
            private readonly Form form;
            public Closer(Form form) { this.form = form; }
            public DialogResult DialogResult { get; set; }
            public void NotifyDefault(bool value) { }
            public void PerformClick() => form.Close();
        }

        public static IEnumerable<Control> All(Control c) => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));
    }
}
