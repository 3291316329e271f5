/*
 * Adds a Word ribbon tab whose buttons open the add-in's check, search, feedback and mini-program
 * dialogs, rewrite the paragraphs in the current selection, build a report from a template
 * document, and open web pages. It reads shared static state from Varaint (the Word application,
 * the error counts from a previous check, enterprise settings and the update flag) and server menu
 * settings from LorrazoGlobal. Several controls start hidden in InitializeComponent and appear
 * only after ResetBtns or ResetBtnUpdate runs. Each method that edits a document turns
 * ScreenUpdating off first and turns it back on in a finally block, so an error does not leave
 * Word's display frozen.
 */
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Ribbon;
using Newtonsoft.Json;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.Modules;
using StandardPeckerWordAddIn.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Log = Serilog.Log;
using Word = Microsoft.Office.Interop.Word;

namespace StandardPeckerWordAddIn
{
    public class StandardRibbon : RibbonBase
    {

        /// <summary>
        /// JSON payload for the login-code request: the "code" field of the server's data object is
        /// mapped onto Code through the JsonProperty attribute.
        /// </summary>
        private class LoginCodeData
        {
            private string code;
            [JsonProperty("code")]
            public string Code
            {
                get
                {
                    return this.code;
                }
                set
                {
                    this.code = value;
                }
            }
        }

        public Word.Application wdapp;
        public Microsoft.Office.Core.CustomTaskPane customTaskPane;

        private System.ComponentModel.IContainer components;
        internal RibbonTab tabStandard;
        internal RibbonGroup grpCheck;
        internal RibbonGroup grpQuery;
        internal RibbonGroup grpHelp;
        internal RibbonGroup grpTools;
        internal RibbonGroup grpUpdate;
        internal RibbonToggleButton tglStart;
        internal RibbonButton btnPrivateStandard;
        internal RibbonButton btnLawStart;
        internal RibbonButton btnLawSearch;
        internal RibbonButton btnLoginSite;
        internal RibbonButton btnDocQuery;
        internal RibbonButton btnXcx;
        internal RibbonButton btnMark;
        internal RibbonButton btnClean;
        internal RibbonButton btnReport;
        internal RibbonButton btnSuggest;
        internal RibbonButton btnSite;
        internal RibbonButton btnUpdate;
        private ImageList imageList1;

        public StandardRibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        /// <summary>
        /// The toggle is cleared after the modal start dialog closes, so it never stays pressed and
        /// each click opens the dialog again.
        /// </summary>
        private void tglStart_Click(object sender, RibbonControlEventArgs e)
        {
            FormStart formStart = new FormStart();
            formStart.ShowDialog();
            this.tglStart.Checked = false;
        }

        private void btnLawStart_Click(object sender, RibbonControlEventArgs e)
        {
            frmLawStart frmLawStart = new frmLawStart();
            frmLawStart.ShowDialog();
        }


        /// <summary>
        /// The enterprise-standard button is only ever shown here, never hidden, and only when
        /// enterprise settings are loaded. The server menu flags "def" and "check" drive the
        /// document-query and login buttons: a value equal to "true" in any letter case shows the
        /// button, any other value hides it, and a missing key leaves the button as it is.
        /// </summary>
        public void ResetBtns()
        {
            if (Varaint.EnterpriseSettings != null)
            {
                btnPrivateStandard.Visible = true;
            }
            InitSettings initSettings = LorrazoGlobal.loadServerIni(false);
            if (initSettings != null)
            {
                if (initSettings.menuVisibility.ContainsKey("def"))
                {
                    this.btnDocQuery.Visible = (initSettings.menuVisibility["def"].ToLower() == "true");
                }
                if (initSettings.menuVisibility.ContainsKey("check"))
                {
                    btnLoginSite.Visible = (initSettings.menuVisibility["check"].ToLower() == "true");
                }
            }
        }

        /// <summary>
        /// The group and its only button are switched together because the designer hides both;
        /// showing just the button would leave it inside a hidden group.
        /// </summary>
        public void ResetBtnUpdate()
        {
            if (Varaint.IsCanUpdate)
            {
                this.grpUpdate.Visible = true;
                this.btnUpdate.Visible = true;
                return;
            }
            this.grpUpdate.Visible = false;
            this.btnUpdate.Visible = false;
        }

        /// <summary>
        /// Cuts the leading code prefix out of one line of text. The first pattern is tried and the
        /// second is used only if the first yields nothing; if neither yields text the input comes
        /// back unchanged. The match is shortened to the part before its first slash, and every
        /// occurrence of that prefix is removed. Example: for "DB11/T 123 名称" the first pattern
        /// fails, the second matches the whole string, the cut leaves "DB11", and the result is "/T
        /// 123 名称".
        /// </summary>
        public string RemoveStdCode(string text)
        {
            string regularExpressionStr = "(?i)\\b[QGB]{1}\\/[TSG][^\n\r\f]{0,50}";
            string regularExpressionStr2 = "(?i)\\b(DB|SGM|SUM|SSM|CBG|GC)[^g]{0,50}";
            string byRegex = StandardExtensionsEx.GetByRegex(text, regularExpressionStr, 0);
            if (string.IsNullOrWhiteSpace(byRegex))
            {
                byRegex = StandardExtensionsEx.GetByRegex(text, regularExpressionStr2, 0);
            }
            if (string.IsNullOrWhiteSpace(byRegex))
            {
                return text;
            }
            // A slash at index 0 is not cut, so in that case the whole match is removed.
            if (byRegex.IndexOf("/") > 0)
            {
                byRegex = byRegex.Substring(0, byRegex.IndexOf("/"));
            }
            text = text.Replace(byRegex, "");
            return text;
        }

        /// <summary>
        /// Wraps each non-blank line of the paragraph in "&lt;-" and "-&gt;" markers. Lines are
        /// split on carriage returns. Each line has its code prefix removed, is trimmed, loses a
        /// fixed character and all whitespace, and then every match of the result in the full
        /// paragraph text is wrapped. The paragraph range is then overwritten with the rebuilt
        /// text. Errors are logged, not rethrown.
        /// </summary>
        public void MarkParagraph(Paragraph p)
        {
            try
            {
                Globals.ThisAddIn.Application.ScreenUpdating = false;
                // A fixed literal label is stripped before splitting, so it never becomes part of
                // a marked span.
                string text = p.Range.Text.Replace("宋体（中文正文）", "");
                foreach (string text2 in text.Split(new char[]
                {
                    '\r'
                }))
                {
                    if (!string.IsNullOrWhiteSpace(text2))
                    {
                        string text3 = RemoveStdCode(text2);
                        text3 = text3.Trim(new char[]
                        {
                            '\n'
                        }).Trim();
                        if (text3.Length > 0)
                        {
                            text3 = text3.Replace("笔", "");
                            if (text3.Length > 0)
                            {
                                // Whitespace inside the line is removed as well as at its ends, so
                                // the string searched for in the paragraph has no spaces at all.
                                Regex regex = new Regex("\\s");
                                if (regex.IsMatch(text3))
                                {
                                    text3 = regex.Replace(text3, "");
                                }
                                text = text.Replace(text3.Trim(), "<-" + text3.Trim() + "->");
                            }
                        }
                    }
                }
                // Inside a table the trailing carriage returns are trimmed before the text is
                // written back; outside a table the text is written as built, including its final
                // paragraph mark.
                if ((bool)p.Range.Information[WdInformation.wdWithInTable])
                {
                    p.Range.Text = text.TrimEnd(new char[]
                    {
                        '\r'
                    });
                }
                else
                {
                    p.Range.Text = text;
                }
            }
            catch (Exception ex)
            {
                Log.Logger.Error("系统错误：" + ex.Message);
            }
            finally
            {
                Globals.ThisAddIn.Application.ScreenUpdating = true;
            }
        }

        /// <summary>
        /// Removes every ideographic (full-width) space and every ASCII space from the paragraph
        /// and writes the text back, using the same table rule as MarkParagraph. A paragraph that
        /// is blank after the literal label is stripped is left untouched.
        /// </summary>
        public void CleanParagraph(Paragraph p)
        {
            try
            {
                Globals.ThisAddIn.Application.ScreenUpdating = false;
                string text = p.Range.Text.Replace("宋体（中文正文）", "");
                text.Split(new char[]
                {
                    '\r'
                });
                if (string.IsNullOrWhiteSpace(text))
                {
                    return;
                }
                text = text.Replace("　", "").Replace(" ", "");
                if ((bool)p.Range.Information[WdInformation.wdWithInTable])
                {
                    p.Range.Text = text.TrimEnd(new char[]
                    {
                        '\r'
                    });
                }
                else
                {
                    p.Range.Text = text;
                }
            }
            catch (Exception ex)
            {
                Log.Logger.Error("系统错误：" + ex.Message);
            }
            finally
            {
                Globals.ThisAddIn.Application.ScreenUpdating = true;
            }
        }

        /// <summary>
        /// The paragraphs are copied into a list before any is rewritten, so the set being walked
        /// is fixed before the document text starts to change.
        /// </summary>
        private void btnMark_Click(object sender, RibbonControlEventArgs e)
        {
            // A selection of only whitespace counts as empty and stops the command with a prompt.
            if (string.IsNullOrWhiteSpace(Varaint.wdapp.Selection.Range.Text))
            {
                MessageBox.Show("请选中要标记的内容");
                return;
            }
            Paragraphs paragraphs = Varaint.wdapp.Selection.Paragraphs;
            IList<Paragraph> list = new List<Paragraph>();
            foreach (Paragraph paragraph in paragraphs)
            {
                list.Add(paragraph);
            }
            foreach (Paragraph item in list)
            {
                MarkParagraph(item);
            }
        }

        /// <summary>
        /// Uses the same snapshot-then-edit pattern as btnMark_Click, but calls CleanParagraph.
        /// </summary>
        private void btnClean_Click(object sender, RibbonControlEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(Varaint.wdapp.Selection.Range.Text))
            {
                MessageBox.Show("请选择要清理的范围");
                return;
            }
            Paragraphs paragraphs = Varaint.wdapp.Selection.Paragraphs;
            IList<Paragraph> list = new List<Paragraph>();
            foreach (Paragraph paragraph in paragraphs)
            {
                list.Add(paragraph);
            }
            foreach (Paragraph item in list)
            {
                CleanParagraph(item);
            }
        }

        /// <summary>
        /// Replaces every wildcard match of k inside one paragraph with v. Passing Missing.Value
        /// for the other Execute arguments makes Word use the Find properties set above, while the
        /// replace argument asks for replace-all. Because wildcards are on, k is a Word wildcard
        /// pattern, not literal text.
        /// </summary>
        private void ReplaceInParagraph(Paragraph p, string k, string v)
        {
            object target = Missing.Value;
            object replace = WdReplace.wdReplaceAll;
            Range range = p.Range;
            range.Find.Text = k;
            range.Find.Format = false;
            range.Find.ClearFormatting();
            range.Find.Replacement.ClearFormatting();
            range.Find.Forward = true;
            range.Find.MatchCase = false;
            range.Find.Wrap = WdFindWrap.wdFindContinue;
            range.Find.MatchWholeWord = false;
            range.Find.MatchByte = true;
            range.Find.MatchWildcards = true;
            range.Find.MatchSoundsLike = false;
            range.Find.MatchAllWordForms = false;
            range.Find.Replacement.Text = v;
            range.Find.Execute(ref target, ref target, ref target, ref target, ref target, ref target, ref target, ref target, ref target, ref target, ref replace, ref target, ref target, ref target, ref target);
        }

        /// <summary>
        /// Same settings as ReplaceInParagraph, but it acts on the current selection, replaces only
        /// one match, and stops with a prompt when the selection is blank.
        /// </summary>
        private void ReplaceInSelection(string k, string v)
        {
            object objectValue = Missing.Value;
            object objectValue2 = WdReplace.wdReplaceOne;
            Range range = Varaint.wdapp.Selection.Range;
            if (string.IsNullOrWhiteSpace(range.Text))
            {
                MessageBox.Show("请选中要替换的范围");
                return;
            }
            range.Find.Text = k;
            range.Find.Format = false;
            range.Find.ClearFormatting();
            range.Find.Replacement.ClearFormatting();
            range.Find.Forward = true;
            range.Find.MatchCase = false;
            range.Find.Wrap = WdFindWrap.wdFindContinue;
            range.Find.MatchWholeWord = false;
            range.Find.MatchByte = true;
            range.Find.MatchWildcards = true;
            range.Find.MatchSoundsLike = false;
            range.Find.MatchAllWordForms = false;
            range.Find.Replacement.Text = v;
            range.Find.Execute(ref objectValue, ref objectValue, ref objectValue, ref objectValue, ref objectValue, ref objectValue, ref objectValue, ref objectValue, ref objectValue, ref objectValue, ref objectValue2, ref objectValue, ref objectValue, ref objectValue, ref objectValue);
        }

        /// <summary>
        /// Runs a find-and-replace on the selection. Find.Execute takes its arguments by position:
        /// find text, MatchCase, MatchWholeWord, MatchWildcards, MatchSoundsLike,
        /// MatchAllWordForms, Forward, Wrap, Format, ReplaceWith, Replace and four more flags. Each
        /// value therefore gets its meaning from its slot, not from the local variable's name.
        /// </summary>
        public static void FindAndReplace(Word.Application wordApp, object findText, object replaceText)
        { 
            object missing = true;
            object myTrue = true;
            object myFalse = false;
            object myTrue2 = false;
            object ture = false;
            object myTrue3 = true;
            object wholeWord = false;
            object wildCard = false;
            object like = false;
            object matchCase = false;
            object matchWholeWord = false;
            object type = 2;
            object forward = 1;
            wordApp.Selection.Find.Execute(ref findText, ref missing, ref myTrue, ref myFalse, ref myTrue2, ref ture, ref myTrue3, ref forward, ref wholeWord, ref replaceText, ref type, ref wildCard, ref like, ref matchCase, ref matchWholeWord);
        }

        /// <summary>
        /// Replaces findText with a long replacement in pieces of 220 characters. Every piece
        /// except the last is inserted with findText appended, so the next call finds the marker
        /// again and continues after it. Example: for a 500-character replacement, sqty is 2. The
        /// calls insert characters 0–219 plus the marker, then 220–439 plus the marker, then the
        /// final 60 characters, which replace the marker for good.
        /// </summary>
        public static void FindAndReplaceLong(Word.Application wordApp, object findText, object replaceText)
        {
            int stext = replaceText.ToString().Length;
            int sqty = stext / 220;
            // Below 220 characters one call is enough. At exactly a multiple of 220, such as 440,
            // the last pass takes a zero-length piece and replaces the marker with empty text.
            if (stext < 220)
            {
                FindAndReplace(wordApp, findText, replaceText);
                return;
            }
            for (int idx = 0; idx <= sqty; ++idx)
            {
                object srep;
                if (idx != sqty)
                {
                    srep = replaceText.ToString().Substring(idx * 220, 220) + findText?.ToString();
                }
                else
                {
                    srep = replaceText.ToString().Substring(idx * 220, stext - idx * 220);
                }
                FindAndReplace(wordApp, findText, srep);
            }
        }

        private void btnSuggest_Click(object sender, RibbonControlEventArgs e)
        {
            FrmSuggest frmSuggest = new FrmSuggest();
            frmSuggest.ShowDialog();
        }

        /// <summary>
        /// Hands the address to the shell, so the system's default handler for that address opens
        /// it.
        /// </summary>
        private void OpenUrl(string openUri)
        {
            Process.Start(new ProcessStartInfo(openUri)
            {
                UseShellExecute = true,
                Verb = "open"
            });
        }

        private void btnSite_Click(object sender, RibbonControlEventArgs e)
        {
            this.OpenUrl(LorrazoGlobal.AppSettings.Site);
        }

        private void btnXcx_Click(object sender, RibbonControlEventArgs e)
        {
            frmXCX frmXCX = new frmXCX();
            frmXCX.ShowDialog();
        }

        /// <summary>
        /// FrmLawSearch.IsOpen keeps this modeless window to a single instance; a second click
        /// while it is open does nothing.
        /// </summary>
        private void btnLawSearch_Click(object sender, RibbonControlEventArgs e)
        {
            if (!FrmLawSearch.IsOpen)
            {
                FrmLawSearch frmLawSearch = new FrmLawSearch();
                frmLawSearch.Show();
            }
        }

        private void btnPrivateStandard_Click(object sender, RibbonControlEventArgs e)
        {
            FrmPrivateStart frmPrivateStart = new FrmPrivateStart();
            frmPrivateStart.ShowDialog();
        }

        /// <summary>
        /// Needs counts from a previous check. Only three fixed category keys are summarised, each
        /// as "key：value；". Example: counts of 3 and 1 for two of them, plus a count of 5 under
        /// another key, give two entries and leave the 5 out. If none of the three keys is present
        /// the summary is an empty string, but the report is still built.
        /// </summary>
        private void btnReport_Click(object sender, RibbonControlEventArgs e)
        {
            if (Varaint.ErrCount == null || Varaint.ErrCount.Count < 1)
            {
                MessageBox.Show("没有错误可以生成");
                return;
            }
            StringBuilder errorcount_HTMLstr = new StringBuilder();
            foreach (KeyValuePair<string, int> item in Varaint.ErrCount)
            {
                if (item.Key == "红色" || item.Key == "橙色" || item.Key == "灰色")
                {
                    errorcount_HTMLstr.Append(string.Format("{0}：{1}；", item.Key, item.Value));
                }
            }
            BuildReport(errorcount_HTMLstr.ToString());
        }

        /// <summary>
        /// Opens a template file from the add-in folder, replaces its #…# placeholders with the
        /// active document's name, the current time, the scan start time, the error summary and a
        /// verdict, and lets the user save the result as a .docx. The opened template is closed
        /// without saving and its COM object is released in the finally block, whether or not the
        /// user saved a copy.
        /// </summary>
        private void BuildReport(string errorcount_HTMLstr)
        {
            Word.Application wdapp = null;
            Document document = null;
            try
            {
                MessageBox.Show("正在创建自检报告，请稍后...", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                string templatePath = System.IO.Path.Combine(LorrazoGlobal.AppCurrentPath, "com", "tar", "t_o");
                if (!File.Exists(templatePath))
                {
                    MessageBox.Show("自检报告模板缺失，请联系管理员：" + templatePath, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    wdapp = Globals.ThisAddIn.Application;
                    if (wdapp == null)
                    {
                        MessageBox.Show("未能创建自检报告，可能是Word不响应导致的", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        // The active document is read before the template is opened, so the report
                        // is named after the user's document.
                        Document activeDocument = wdapp.ActiveDocument;
                        wdapp.ScreenUpdating = false;
                        DateTime now = DateTime.Now;
                        try
                        {
                            // The twelfth argument of Documents.Open is Visible; passing false
                            // opens the template without showing a window.
                            document = wdapp.Documents.Open(templatePath, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, false, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                            // The 30-second limit is only checked between steps, after the open
                            // and before each placeholder; it cannot interrupt a step already
                            // running.
                            if ((DateTime.Now - now).TotalSeconds > 30.0)
                            {
                                throw new TimeoutException("初始化自检报告超时");
                            }
                            string docName = Path.GetFileNameWithoutExtension(activeDocument.FullName);
                            string reportTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            int num = 0;
                            foreach (KeyValuePair<string, int> item in Varaint.ErrCount)
                            {
                                if (item.Key == "红色" || item.Key == "橙色" || item.Key == "灰色")
                                {
                                    num += item.Value;
                                }
                            }
                            // The verdict text is filled in only when the three categories add up
                            // to zero; otherwise the placeholder is replaced with an empty string.
                            string verdict = (!(num > 0)) ? "短：符合" : "";
                            Dictionary<string, string> dictionary = new Dictionary<string, string>
                            {
                                {
                                    "#文档名称#",
                                    docName
                                },
                                {
                                    "#时间#",
                                    reportTime
                                },
                                {
                                    "#开始扫描时间#",
                                    Varaint.StartData_STD?.ToString("yyyy-MM-dd HH:mm:ss")
                                },
                                {
                                    "#errorcount#",
                                    errorcount_HTMLstr
                                },
                                {
                                    "#OverAllDeIden#",
                                    verdict
                                }
                            };
                            foreach (KeyValuePair<string, string> item2 in dictionary)
                            {
                                if ((DateTime.Now - now).TotalSeconds > 30.0)
                                {
                                    throw new TimeoutException("初始化自检报告超时");
                                }
                                ReplaceReportContent(document, item2.Key, item2.Value);
                            }
                            wdapp.ScreenUpdating = true;
                            SaveFileDialog saveFileDialog = new SaveFileDialog();
                            saveFileDialog.Filter = "Word文档|*.docx";
                            saveFileDialog.FileName = $"{docName}_自检报告_{DateTime.Now:yyyyMMdd_HHmmss}";
                            saveFileDialog.DefaultExt = ".docx";
                            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                document.SaveAs(saveFileDialog.FileName);
                                MessageBox.Show("自检报告已保存到：" + saveFileDialog.FileName, "保存成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        catch (TimeoutException ex)
                        {
                            // Both inner handlers turn screen updating back on before showing the
                            // message box, and the finally block sets it again in case any earlier
                            // step failed.
                            wdapp.ScreenUpdating = true;
                            MessageBox.Show("生成自检报告超时，请重试：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            Log.Logger.Error("生成自检报告超时：" + ex.Message);
                        }
                        catch (Exception ex2)
                        {
                            wdapp.ScreenUpdating = true;
                            MessageBox.Show("生成自检报告失败：" + ex2.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            Log.Logger.Error("生成自检报告失败：" + ex2.Message);
                        }
                    }
                }
            }
            catch (Exception ex3)
            {
                MessageBox.Show("启动自检报告生成流程失败：" + ex3.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Log.Logger.Error("启动自检报告生成流程失败：" + ex3.Message);
            }
            finally
            {
                try
                {
                    Word.Application application = Globals.ThisAddIn.Application;
                    if (application != null)
                    {
                        application.ScreenUpdating = true;
                    }
                    if (document != null)
                    {
                        ((Word._Document)document).Close(false);
                        Marshal.ReleaseComObject(document);
                    }
                }
                catch (Exception ex4)
                {
                    Log.Logger.Error("清理Word资源时发生错误：" + ex4.Message);
                }
            }
        }

        /// <summary>
        /// Replaces every literal occurrence of key in the whole document. Wildcards are off, so
        /// the # characters are matched as plain text. Execute returns false when no occurrence is
        /// found, and that is logged as a warning. An exception is logged per key and does not stop
        /// the other placeholders.
        /// </summary>
        private void ReplaceReportContent(Document document, string key, string value)
        {
            try
            {
                Range range = document.Content;
                range.Find.ClearFormatting();
                range.Find.Text = key;
                range.Find.Replacement.ClearFormatting();
                range.Find.Replacement.Text = value;
                range.Find.Forward = true;
                range.Find.Wrap = WdFindWrap.wdFindContinue;
                range.Find.Format = false;
                range.Find.MatchCase = false;
                range.Find.MatchWholeWord = true;
                range.Find.MatchWildcards = false;
                range.Find.MatchSoundsLike = false;
                range.Find.MatchAllWordForms = false;
                object replace = WdReplace.wdReplaceAll;
                Find find = range.Find;
                object findText = key;
                object replaceWith = value;
                object missing = Missing.Value;
                if (!find.Execute(ref findText, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref replaceWith, ref replace, ref missing, ref missing, ref missing, ref missing))
                {
                    Log.Logger.Warning("未找到要替换的内容：" + key);
                }
            }
            catch (Exception ex)
            {
                Log.Logger.Error("替换报告内容失败：" + key + "，" + ex.Message);
            }
        }

        /// <summary>
        /// A blank personal setting selects one fixed page; otherwise the configured site address
        /// is opened.
        /// </summary>
        private void btnUpdate_Click(object sender, RibbonControlEventArgs e)
        {
            MessageBox.Show("发现新版本，即将打开下载页面");
            if (string.IsNullOrWhiteSpace(LorrazoGlobal.AppSettings.Persional))
            {
                this.OpenUrl("http://portal.example/member/?fromURL=");
                return;
            }
            this.OpenUrl(LorrazoGlobal.AppSettings.Site);
        }

        /// <summary>
        /// Asks the server for a login code, requires a successful response with a non-blank code,
        /// and opens a page with the code escaped into the query string. If the response fails, the
        /// server's message is shown, or a fixed text when there is no message. Network and parse
        /// errors are logged and reported to the user without throwing.
        /// </summary>
        private void btnLoginSite_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                string text = WebApiClient.Get(LorrazoGlobal.AppSettings.ServerPath + "/api/appNews/GetLoginCodeByUserName", null);
                if (string.IsNullOrWhiteSpace(text))
                {
                    MessageBox.Show("连接服务器失败，请稍后重试");
                }
                else
                {
                    ApiResponse<LoginCodeData> apiResponse = JsonConvert.DeserializeObject<ApiResponse<LoginCodeData>>(text);
                    string loginCode = apiResponse?.Data?.Code;
                    if (apiResponse == null || !apiResponse.IsSuccess || string.IsNullOrWhiteSpace(loginCode))
                    {
                        MessageBox.Show(apiResponse?.Message ?? "获取登录码失败");
                    }
                    else
                    {
                        string url = "http://portal.example/member/?loginCode=" + Uri.EscapeDataString(loginCode);
                        this.OpenUrl(url);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Logger.Error(ex, "登录网站失败");
                MessageBox.Show("登录网站异常，请稍后重试");
            }
        }

        /// <summary>
        /// Fetches the login code the same way as btnLoginSite_Click, but opens a different page
        /// that carries the code and an extra tip flag.
        /// </summary>
        private void btnDocQuery_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                string text = WebApiClient.Get(LorrazoGlobal.AppSettings.ServerPath + "/api/appNews/GetLoginCodeByUserName", null);
                if (string.IsNullOrWhiteSpace(text))
                {
                    MessageBox.Show("连接服务器失败，请稍后重试");
                    return;
                }
                ApiResponse<LoginCodeData> apiResponse = JsonConvert.DeserializeObject<ApiResponse<LoginCodeData>>(text);
                string loginCode = (apiResponse != null) ? apiResponse.Data?.Code : null;
                if (apiResponse == null || !apiResponse.IsSuccess || string.IsNullOrWhiteSpace(loginCode))
                {
                    MessageBox.Show(apiResponse?.Message ?? "获取登录码失败");
                }
                else
                {
                    string url = "http://portal.example/member/index.php?m=person&c=index&a=login&loginCode=" + Uri.EscapeDataString(loginCode) + "&tip=1";
                    this.OpenUrl(url);
                }
            }
            catch (Exception ex)
            {
                Log.Logger.Error(ex, "查询文档失败");
                MessageBox.Show("查询文档异常，请稍后重试");
            }
        }

        /// <summary>
        /// Disposes the designer container, and with it the image list, before the base ribbon is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tab and its five groups and attaches each click handler. The
        /// enterprise-standard button, the document-query button and the whole update group start
        /// hidden; ResetBtns and ResetBtnUpdate are what reveal them at run time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StandardRibbon));
            this.tabStandard = this.Factory.CreateRibbonTab();
            this.grpCheck = this.Factory.CreateRibbonGroup();
            this.tglStart = this.Factory.CreateRibbonToggleButton();
            this.btnPrivateStandard = this.Factory.CreateRibbonButton();
            this.btnLawStart = this.Factory.CreateRibbonButton();
            this.grpQuery = this.Factory.CreateRibbonGroup();
            this.btnLawSearch = this.Factory.CreateRibbonButton();
            this.btnLoginSite = this.Factory.CreateRibbonButton();
            this.btnDocQuery = this.Factory.CreateRibbonButton();
            this.grpTools = this.Factory.CreateRibbonGroup();
            this.btnXcx = this.Factory.CreateRibbonButton();
            this.btnMark = this.Factory.CreateRibbonButton();
            this.btnClean = this.Factory.CreateRibbonButton();
            this.grpHelp = this.Factory.CreateRibbonGroup();
            this.btnReport = this.Factory.CreateRibbonButton();
            this.btnSuggest = this.Factory.CreateRibbonButton();
            this.btnSite = this.Factory.CreateRibbonButton();
            this.grpUpdate = this.Factory.CreateRibbonGroup();
            this.btnUpdate = this.Factory.CreateRibbonButton();
            this.imageList1 = new ImageList(this.components);
            this.tabStandard.SuspendLayout();
            this.grpCheck.SuspendLayout();
            this.grpQuery.SuspendLayout();
            this.grpTools.SuspendLayout();
            this.grpHelp.SuspendLayout();
            this.grpUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabStandard
            // 
            this.tabStandard.ControlId.ControlIdType = RibbonControlIdType.Office;
            this.tabStandard.Groups.Add(this.grpCheck);
            this.tabStandard.Groups.Add(this.grpQuery);
            this.tabStandard.Groups.Add(this.grpTools);
            this.tabStandard.Groups.Add(this.grpHelp);
            this.tabStandard.Groups.Add(this.grpUpdate);
            this.tabStandard.Label = "标准检查";
            this.tabStandard.Name = "tabStandard";
            // 
            // grpCheck
            // 
            this.grpCheck.Items.Add(this.tglStart);
            this.grpCheck.Items.Add(this.btnPrivateStandard);
            this.grpCheck.Items.Add(this.btnLawStart);
            this.grpCheck.Label = "检查";
            this.grpCheck.Name = "grpCheck";
            // 
            // tglStart
            // 
            this.tglStart.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.tglStart.Image = (Image)resources.GetObject("tglStart.Image");
            this.tglStart.Label = "开始检查";
            this.tglStart.Name = "tglStart";
            this.tglStart.ShowImage = true;
            this.tglStart.Click += new RibbonControlEventHandler(this.tglStart_Click);
            // 
            // btnPrivateStandard
            // 
            this.btnPrivateStandard.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnPrivateStandard.Image = StandardPeckerWordAddIn.Properties.Resources.企业标准查询Y;
            this.btnPrivateStandard.Label = "企业标准";
            this.btnPrivateStandard.Name = "btnPrivateStandard";
            this.btnPrivateStandard.ShowImage = true;
            this.btnPrivateStandard.Visible = false;
            this.btnPrivateStandard.Click += new RibbonControlEventHandler(this.btnPrivateStandard_Click);
            // 
            // btnLawStart
            // 
            this.btnLawStart.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnLawStart.Image = (Image)resources.GetObject("btnLawStart.Image");
            this.btnLawStart.Label = "法规检查";
            this.btnLawStart.Name = "btnLawStart";
            this.btnLawStart.ShowImage = true;
            this.btnLawStart.Click += new RibbonControlEventHandler(this.btnLawStart_Click);
            // 
            // grpQuery
            // 
            this.grpQuery.Items.Add(this.btnLawSearch);
            this.grpQuery.Items.Add(this.btnLoginSite);
            this.grpQuery.Items.Add(this.btnDocQuery);
            this.grpQuery.Label = "查询";
            this.grpQuery.Name = "grpQuery";
            // 
            // btnLawSearch
            // 
            this.btnLawSearch.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnLawSearch.Image = (Image)resources.GetObject("btnLawSearch.Image");
            this.btnLawSearch.Label = "法规查询";
            this.btnLawSearch.Name = "btnLawSearch";
            this.btnLawSearch.ShowImage = true;
            this.btnLawSearch.Click += new RibbonControlEventHandler(this.btnLawSearch_Click);
            // 
            // btnLoginSite
            // 
            this.btnLoginSite.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnLoginSite.Image = StandardPeckerWordAddIn.Properties.Resources.企业标准查询;
            this.btnLoginSite.Label = "标准查询";
            this.btnLoginSite.Name = "btnLoginSite";
            this.btnLoginSite.ShowImage = true;
            this.btnLoginSite.Click += new RibbonControlEventHandler(this.btnLoginSite_Click);
            // 
            // btnDocQuery
            // 
            this.btnDocQuery.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnDocQuery.Image = StandardPeckerWordAddIn.Properties.Resources.查询文档;
            this.btnDocQuery.Label = "查询文档";
            this.btnDocQuery.Name = "btnDocQuery";
            this.btnDocQuery.ShowImage = true;
            this.btnDocQuery.Visible = false;
            this.btnDocQuery.Click += new RibbonControlEventHandler(this.btnDocQuery_Click);
            // 
            // grpTools
            // 
            this.grpTools.Items.Add(this.btnXcx);
            this.grpTools.Items.Add(this.btnMark);
            this.grpTools.Items.Add(this.btnClean);
            this.grpTools.Label = "工具";
            this.grpTools.Name = "grpTools";
            // 
            // btnXcx
            // 
            this.btnXcx.Label = "小程序";
            this.btnXcx.Name = "btnXcx";
            this.btnXcx.Click += new RibbonControlEventHandler(this.btnXcx_Click);
            // 
            // btnMark
            // 
            this.btnMark.Label = "标记";
            this.btnMark.Name = "btnMark";
            this.btnMark.Click += new RibbonControlEventHandler(this.btnMark_Click);
            // 
            // btnClean
            // 
            this.btnClean.Label = "清理";
            this.btnClean.Name = "btnClean";
            this.btnClean.Click += new RibbonControlEventHandler(this.btnClean_Click);
            // 
            // grpHelp
            // 
            this.grpHelp.Items.Add(this.btnReport);
            this.grpHelp.Items.Add(this.btnSuggest);
            this.grpHelp.Items.Add(this.btnSite);
            this.grpHelp.Label = "帮助";
            this.grpHelp.Name = "grpHelp";
            // 
            // btnReport
            // 
            this.btnReport.Label = "自检报告";
            this.btnReport.Name = "btnReport";
            this.btnReport.Click += new RibbonControlEventHandler(this.btnReport_Click);
            // 
            // btnSuggest
            // 
            this.btnSuggest.Label = "意见反馈";
            this.btnSuggest.Name = "btnSuggest";
            this.btnSuggest.Click += new RibbonControlEventHandler(this.btnSuggest_Click);
            // 
            // btnSite
            // 
            this.btnSite.Label = "官网";
            this.btnSite.Name = "btnSite";
            this.btnSite.Click += new RibbonControlEventHandler(this.btnSite_Click);
            // 
            // grpUpdate
            // 
            this.grpUpdate.Items.Add(this.btnUpdate);
            this.grpUpdate.Label = "更新";
            this.grpUpdate.Name = "grpUpdate";
            this.grpUpdate.Visible = false;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Image = StandardPeckerWordAddIn.Properties.Resources.alert;
            this.btnUpdate.Label = "新版本";
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.ShowImage = true;
            this.btnUpdate.Visible = false;
            this.btnUpdate.Click += new RibbonControlEventHandler(this.btnUpdate_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new Size(16, 16);
            this.imageList1.TransparentColor = Color.Transparent;
            // 
            // StandardRibbon
            // 
            this.Name = "StandardRibbon";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.tabStandard);
            this.tabStandard.ResumeLayout(false);
            this.tabStandard.PerformLayout();
            this.grpCheck.ResumeLayout(false);
            this.grpCheck.PerformLayout();
            this.grpQuery.ResumeLayout(false);
            this.grpQuery.PerformLayout();
            this.grpTools.ResumeLayout(false);
            this.grpTools.PerformLayout();
            this.grpHelp.ResumeLayout(false);
            this.grpHelp.PerformLayout();
            this.grpUpdate.ResumeLayout(false);
            this.grpUpdate.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
