// Stands in for Word's COM interop (Microsoft.Office.Interop.Word): only the members the Word add-in calls,
// over an in-memory document whose paragraphs are the lines of a plain text file (each paragraph ends with '\r').
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Microsoft.Office.Interop.Word
{
    public enum WdInformation { wdWithInTable = 12 }
    public enum WdReplace { wdReplaceNone = 0, wdReplaceOne = 1, wdReplaceAll = 2 }
    public enum WdFindWrap { wdFindStop = 0, wdFindContinue = 1 }
    public enum WdUnits { wdStory = 6 }
    public enum WdColorIndex { wdPink = 5 }

    public class Application
    {
        private readonly List<Document> docs = new List<Document>();
        public string Version => "16.0";
        public bool ScreenUpdating { get; set; } = true;
        public Documents Documents { get; }
        public Document ActiveDocument { get; internal set; }
        public Window ActiveWindow => ActiveDocument?.Window;
        public Selection Selection => ActiveDocument?.Selection;

        public Application() { Documents = new Documents(this); }

        internal Document Load(string path, bool visible)
        {
            var doc = new Document(this, Path.GetFullPath(path), 1000 + docs.Count);
            docs.Add(doc);
            if (visible) ActiveDocument = doc;
            return doc;
        }
    }

    public class Documents
    {
        private readonly Application app;
        internal Documents(Application app) { this.app = app; }

        public Document Open(object FileName, object ConfirmConversions = null, object ReadOnly = null, object AddToRecentFiles = null,
            object PasswordDocument = null, object PasswordTemplate = null, object Revert = null, object WritePasswordDocument = null,
            object WritePasswordTemplate = null, object Format = null, object Encoding = null, object Visible = null,
            object OpenAndRepair = null, object DocumentDirection = null, object NoEncodingDialog = null, object XMLTransform = null)
        {
            return app.Load(FileName.ToString(), !(Visible is bool v) || v);
        }
    }

    public class Window
    {
        public int Hwnd { get; internal set; }
    }

    public interface _Document
    {
        void Close(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null);
    }

    public class Document : _Document
    {
        private readonly Application app;
        private readonly List<WeakReference<Range>> live = new List<WeakReference<Range>>();
        internal string Text;
        internal Window Window { get; }
        internal Selection Selection { get; }

        internal Document(Application app, string path, int hwnd)
        {
            this.app = app;
            FullName = path;
            Text = string.Concat(File.ReadAllLines(path).Select(l => l + "\r"));
            if (Text.Length == 0) Text = "\r";
            Window = new Window { Hwnd = hwnd };
            Selection = new Selection(this);
        }

        public string FullName { get; private set; }
        public string Name => System.IO.Path.GetFileName(FullName);
        public Range Content => Range(0, Text.Length);

        public Range Range(object Start = null, object End = null)
        {
            var r = new Range(this, Start == null ? 0 : Convert.ToInt32(Start), End == null ? Text.Length : Convert.ToInt32(End));
            live.Add(new WeakReference<Range>(r));
            return r;
        }

        public void SaveAs(object FileName = null)
        {
            FullName = System.IO.Path.GetFullPath(FileName.ToString());
            Save();
        }

        internal void Save()
        {
            File.WriteAllLines(FullName, Text.TrimEnd('\r').Split('\r'));
        }

        void _Document.Close(object SaveChanges, object OriginalFormat, object RouteDocument)
        {
            if (SaveChanges is bool save && save) Save();
            if (app.ActiveDocument == this) app.ActiveDocument = null;
        }

        /// <summary>Replaces [start, end) and moves the live ranges after it, as Word does.</summary>
        internal void Edit(int start, int end, string text, Range editor)
        {
            Text = Text.Substring(0, start) + text + Text.Substring(end);
            int delta = text.Length - (end - start);
            live.RemoveAll(w => !w.TryGetTarget(out _));
            foreach (var w in live)
            {
                if (!w.TryGetTarget(out var r) || r == editor) continue;
                if (r.Start >= end) r.Start += delta; else if (r.Start > start + text.Length) r.Start = start + text.Length;
                if (r.End >= end) r.End += delta; else if (r.End > start + text.Length) r.End = start + text.Length;
            }
            if (Selection.End > Text.Length) Selection.Start = Selection.End = Text.Length;
        }

        /// <summary>The paragraphs (each with its '\r') that overlap [start, end).</summary>
        internal Paragraphs ParagraphsIn(int start, int end)
        {
            var list = new List<Paragraph>();
            int p = 0;
            while (p < Text.Length)
            {
                int e = Text.IndexOf('\r', p);
                e = e < 0 ? Text.Length : e + 1;
                if (e > start && (p < end || (p == start && start == end))) list.Add(new Paragraph(Range(p, e)));
                p = e;
            }
            return new Paragraphs(list);
        }
    }

    public class Range
    {
        private readonly Document doc;
        internal Range(Document doc, int start, int end)
        {
            this.doc = doc;
            Start = Math.Max(0, Math.Min(start, doc.Text.Length));
            End = Math.Max(Start, Math.Min(end, doc.Text.Length));
            Find = new Find(this, null);
            Information = new RangeInformation();
        }

        internal Document Document => doc;
        public int Start { get; set; }
        public int End { get; set; }
        public Find Find { get; }
        public RangeInformation Information { get; }

        public string Text
        {
            get { return doc.Text.Substring(Start, End - Start); }
            set { doc.Edit(Start, End, value ?? "", this); End = Start + (value ?? "").Length; }
        }

        public WdColorIndex HighlightColorIndex { get; set; }

        public void Select()
        {
            doc.Selection.Start = Start;
            doc.Selection.End = End;
        }
    }

    /// <summary>Range.Information[...]: this document has no tables.</summary>
    public class RangeInformation
    {
        public object this[WdInformation type] => false;
    }

    public class Selection
    {
        private readonly Document doc;
        internal Selection(Document doc) { this.doc = doc; Find = new Find(null, this); }
        internal Document Document => doc;

        public int Start { get; set; }
        public int End { get; set; }
        public Find Find { get; }
        public Range Range => doc.Range(Start, End);
        public Paragraphs Paragraphs => doc.ParagraphsIn(Start, End);

        public int HomeKey(object Unit = null, object Extend = null)
        {
            Start = End = 0;
            return 0;
        }

        public int HomeKey(ref object Unit, ref object Extend) => HomeKey(Unit, Extend);
    }

    public class Paragraphs : IEnumerable
    {
        private readonly List<Paragraph> items;
        internal Paragraphs(List<Paragraph> items) { this.items = items; }
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class Paragraph
    {
        internal Paragraph(Range range) { Range = range; }
        public Range Range { get; }
    }

    public class Replacement
    {
        public string Text { get; set; }
        public void ClearFormatting() { }
    }

    public class Find
    {
        private readonly Range range;
        private readonly Selection selection;
        internal Find(Range range, Selection selection) { this.range = range; this.selection = selection; }

        public string Text { get; set; }
        public bool Format { get; set; }
        public bool Forward { get; set; } = true;
        public bool MatchCase { get; set; }
        public WdFindWrap Wrap { get; set; } = WdFindWrap.wdFindStop;
        public bool MatchWholeWord { get; set; }
        public bool MatchByte { get; set; }
        public bool MatchWildcards { get; set; }
        public bool MatchSoundsLike { get; set; }
        public bool MatchAllWordForms { get; set; }
        public Replacement Replacement { get; } = new Replacement();
        public void ClearFormatting() { }

        public bool Execute() => Run(Text, MatchCase, Replacement.Text, WdReplace.wdReplaceNone);

        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
            ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
            ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics,
            ref object MatchAlefHamza, ref object MatchControl)
        {
            return Run(Given(FindText) ? FindText.ToString() : Text,
                Given(MatchCase) ? Convert.ToBoolean(MatchCase) : this.MatchCase,
                Given(ReplaceWith) ? ReplaceWith.ToString() : Replacement.Text,
                Given(Replace) ? (WdReplace)Convert.ToInt32(Replace) : WdReplace.wdReplaceNone);
        }

        private static bool Given(object o) => o != null && !(o is Missing);

        /// <summary>Range.Find searches within the range; Selection.Find from the selection's end on (wrapping if asked).</summary>
        private bool Run(string what, bool matchCase, string with, WdReplace mode)
        {
            if (string.IsNullOrEmpty(what)) return false;
            var doc = range?.Document ?? selection.Document;
            var cmp = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            bool wrapped = selection != null && Wrap == WdFindWrap.wdFindContinue;
            int from = range != null ? range.Start : selection.End, to = range != null ? range.End : doc.Text.Length;
            if (range != null && range.Start == range.End) to = doc.Text.Length;
            if (mode == WdReplace.wdReplaceAll && wrapped) from = 0;
            bool found = false;
            while (true)
            {
                int at = from <= to ? doc.Text.IndexOf(what, from, to - from, cmp) : -1;
                if (at < 0 && wrapped && !found && from > 0) { wrapped = false; to = Math.Min(from, doc.Text.Length); from = 0; continue; }
                if (at < 0) return found;
                found = true;
                if (mode == WdReplace.wdReplaceNone)
                {
                    if (range != null) { range.Start = at; range.End = at + what.Length; }
                    else { selection.Start = at; selection.End = at + what.Length; }
                    return true;
                }
                var hit = doc.Range(at, at + what.Length);
                hit.Text = with ?? "";
                to += hit.End - (at + what.Length);
                if (mode == WdReplace.wdReplaceOne) return true;
                from = hit.End;
            }
        }
    }
}
