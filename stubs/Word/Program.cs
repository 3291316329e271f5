// Stands in for Word hosting a VSTO add-in: `WordHost.exe <addin.dll> <document.txt>` opens the document, starts the add-in
// as VSTO does (in an AppDomain based in the add-in's folder: ThisAddIn ctor, Initialize, ribbons, FinishInitialization,
// so Startup runs), then reads lines at the `Word>` prompt: a ribbon button's label clicks it; `quit` or end of input
// runs Shutdown. A few more lines act as the user at the screen:
//   select <text> | select all       select text in the document      doc      print the document
//   click <text> | rclick <text>     (right-)click a control in an open window   forms   list open windows
//   row <n> | dblclick <row> <col>   select / double-click a cell of a grid   close   close the top window
//   save   write the document back
//   ribbon   list the ribbon          wait <seconds>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Word = Microsoft.Office.Interop.Word;

namespace WordHost
{
    public static class Program
    {
        private static Control ui;
        private static Word.Application app;
        private static RibbonFactory ribbons;

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: WordHost.exe <addin.dll> <document.txt>");
                return 2;
            }
            if (AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                var dir = Path.GetDirectoryName(Path.GetFullPath(args[0]));
                var domain = AppDomain.CreateDomain("AddIn", null, new AppDomainSetup { ApplicationBase = dir, ConfigurationFile = Path.GetFullPath(args[0]) + ".config" });
                var self = Path.Combine(dir, "WordHost.exe");
                return domain.ExecuteAssembly(File.Exists(self) ? self : typeof(Program).Assembly.Location, args);
            }
            app = new Word.Application();
            app.Documents.Open(args[1]);
            ui = new Control();
            ui.CreateControl();
            var handle = ui.Handle;
            System.Windows.Forms.Application.ThreadException += (s, e) => Console.WriteLine("error: " + e.Exception.Message);

            var addIn = Start(Assembly.LoadFrom(Path.GetFullPath(args[0])), app);
            Console.WriteLine("Word: " + app.ActiveDocument.FullName + " open, add-in " + addIn.GetType().FullName + " started");
            PrintRibbon();

            new Thread(() => Prompt(addIn)) { IsBackground = true }.Start();
            System.Windows.Forms.Application.Run();
            return 0;
        }

        /// <summary>Starts the add-in of `assembly` in `application` as VSTO does (also used by the tests).</summary>
        public static AddInBase Start(Assembly assembly, Word.Application application)
        {
            app = application;
            var type = assembly.GetTypes().First(t => typeof(AddInBase).IsAssignableFrom(t) && !t.IsAbstract);
            var factory = new Microsoft.Office.Tools.Word.ApplicationFactory(app);
            ribbons = factory.GetRibbonFactory();
            var addIn = (AddInBase)Activator.CreateInstance(type, factory, null);
            addIn.Load();
            return addIn;
        }

        /// <summary>Word closing: the add-in's Shutdown.</summary>
        public static void Stop(AddInBase addIn) => addIn.Unload();

        /// <summary>The user clicks the ribbon button with this label (false: no such button shown).</summary>
        public static bool Click(string label)
        {
            var button = ribbons.Ribbons.SelectMany(r => r.Shown()).Select(t => t.Item2).FirstOrDefault(x => x.Label == label);
            button?.PerformClick();
            return button != null;
        }

        /// <summary>The add-in's ribbon of that class.</summary>
        public static T Ribbon<T>() where T : RibbonBase => ribbons.Ribbons.OfType<T>().First();

        /// <summary>The labels of the ribbon buttons the user sees.</summary>
        public static IEnumerable<string> Labels() => ribbons.Ribbons.SelectMany(r => r.Shown()).Select(t => t.Item2.Label);

        private static void Prompt(AddInBase addIn)
        {
            while (true)
            {
                Console.Write("Word> ");
                var line = Console.ReadLine();
                if (line == null || line.Trim() == "quit") break;
                line = line.Trim();
                if (line.StartsWith("wait ")) { Thread.Sleep((int)(double.Parse(line.Substring(5)) * 1000)); continue; }
                if (line.Length > 0) Run(() => Command(line), 3000);
            }
            Run(() =>
            {
                Stop(addIn);
                Console.WriteLine("Word: add-in shut down");
                System.Windows.Forms.Application.ExitThread();
            }, Timeout.Infinite);
        }

        /// <summary>Runs on the UI thread (also inside an open dialog's loop); waits a while for it to end.</summary>
        private static void Run(Action action, int wait)
        {
            var done = new ManualResetEvent(false);
            ui.BeginInvoke(new Action(() =>
            {
                try { action(); }
                catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
                finally { done.Set(); }
            }));
            done.WaitOne(wait);
        }

        private static void Command(string line)
        {
            string arg = line.Contains(' ') ? line.Substring(line.IndexOf(' ') + 1) : "";
            var doc = app.ActiveDocument;
            switch (line.Split(' ')[0])
            {
                case "ribbon": PrintRibbon(); return;
                case "doc":
                    Console.WriteLine(doc.Text.Replace("\r", "\n").TrimEnd('\n'));
                    Console.WriteLine($"(selection {app.Selection.Start}-{app.Selection.End})");
                    return;
                case "close": System.Windows.Forms.Application.OpenForms.Cast<Form>().Last(f => f.Visible).Close(); return;
                case "save": doc.Save(); Console.WriteLine("saved " + doc.FullName); return;
                case "select":
                    int at = arg == "all" ? 0 : doc.Text.IndexOf(arg, StringComparison.Ordinal);
                    if (at < 0) { Console.WriteLine("not in the document: " + arg); return; }
                    doc.Range(at, arg == "all" ? doc.Text.Length : at + arg.Length).Select();
                    Console.WriteLine($"selected {app.Selection.Start}-{app.Selection.End}");
                    return;
                case "forms":
                    foreach (Form f in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList().Where(f => f.Visible))
                        Console.WriteLine($"[{f.Text}] " + string.Join(" | ", Texts(f).Where(t => t.Length > 0)));
                    return;
                case "click":
                case "rclick":
                    var c = Controls().FirstOrDefault(x => x.Visible && x.Text.Trim() == arg) ?? Controls().FirstOrDefault(x => x.Visible && x.Text.StartsWith(arg));
                    if (c == null) { Console.WriteLine("no such control: " + arg); return; }
                    if (line.StartsWith("r")) Raise(c, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0));
                    else if (c is IButtonControl b) b.PerformClick();
                    else if (c is RadioButton rb) rb.Checked = true;
                    else Raise(c, "OnClick", EventArgs.Empty);
                    return;
                case "row":
                case "dblclick":
                    var grid = Controls().OfType<DataGridView>().First(g => g.Visible);
                    var n = arg.Split(' ').Select(int.Parse).ToArray();
                    if (line.StartsWith("row")) grid.CurrentCell = grid.Rows[n[0] - 1].Cells.Cast<DataGridViewCell>().First(x => x.Visible);
                    else Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(n[1] - 1, n[0] - 1));
                    Console.WriteLine($"selection {app.Selection.Start}-{app.Selection.End}: {app.Selection.Range.Text}");
                    return;
            }
            if (!Click(line)) Console.WriteLine("no such button on the ribbon: " + line);
        }

        private static void Raise(Control c, string method, EventArgs e) =>
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });

        private static IEnumerable<Control> Controls() =>
            System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList().Where(f => f.Visible).Reverse().SelectMany(All);

        private static IEnumerable<Control> All(Control c) => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));

        private static IEnumerable<string> Texts(Control f)
        {
            foreach (var c in All(f).Skip(1).Where(c => c.Visible))
            {
                if (c is DataGridView g)
                    foreach (DataGridViewRow r in g.Rows)
                        yield return "\n  " + string.Join(" ; ", r.Cells.Cast<DataGridViewCell>().Where(x => x.Visible).Select(x => x.Value));
                else if (!(c is TextBoxBase) || c.Text.Length > 0) yield return c.Text;
            }
            // Mono draws a message box's text itself
            var msg = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f);
            if (msg != null) yield return msg.ToString();
        }

        private static void PrintRibbon()
        {
            foreach (var g in ribbons.Ribbons.SelectMany(r => r.Shown()).GroupBy(t => t.Item1))
                Console.WriteLine($"  [{g.Key.Label}] " + string.Join(" | ", g.Select(t => t.Item2.Label)));
        }
    }
}
