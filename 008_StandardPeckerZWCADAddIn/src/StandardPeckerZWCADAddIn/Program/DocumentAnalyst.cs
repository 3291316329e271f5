/*
 * Scans the active ZWCAD drawing for text matching a standard-reference pattern and stores each
 * accepted reference through the data service. AnalysisDocument registers the drawing under an MD5
 * of its path and passes that Id to ScanDrawingEntities. It reports progress and the final outcome
 * through delegates queued on the form with BeginInvoke. ScanDrawingEntities collects matches from
 * DBText and MText, including text nested in block references. It then parses each match into
 * code, name and year, filters it with CheckPiece and saves it, while Clean strips markup from
 * MText before matching.
 */
using IFoxCAD.Cad;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using Lorrazo.StandardPecker.Modules;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.ApplicationServices;

namespace StandardPeckerZWCADAddIn.Program
{
    public class DocumentAnalyst
    {
        private IDataService _dataService;
        private ICurrentUser _CurrentUser;
        private frmStandardStart uc;
        /// <summary>
        /// Receives ProgressMessage values; it is only ever queued through uc.BeginInvoke, never
        /// called directly.
        /// </summary>
        private readonly Action<object> _updateProgress;
        /// <summary>
        /// Receives (true, "") when analysis finishes and (false, exception message) when it fails;
        /// its string result is never read.
        /// </summary>
        private readonly Func<bool, string, string> _taskCallBack;
        /// <summary>
        /// Accumulates every standard accepted by ScanDrawingEntities; it is never cleared, so
        /// repeated scans on the same instance keep appending.
        /// </summary>
        IList<StandardInfo> lststd = new List<StandardInfo>();
        IList<StandardInfo> oldstd = new List<StandardInfo>();

        public DocumentAnalyst(frmStandardStart uc, Action<object> updateProgress, Func<bool, string, string> taskCallBack)
        {
            this.uc = uc;
            this._updateProgress = updateProgress;
            this._taskCallBack = taskCallBack;
            _dataService = new DataService();
            _CurrentUser = new CurrentUser();
        }

        /// <summary>
        /// Null input becomes an empty string and empty input is returned unchanged. Script and
        /// style blocks are removed before the generic tag rule, so their inner text is dropped
        /// rather than kept. Finally, runs of whitespace collapse to one space:
        /// "&lt;b&gt;Hello&lt;/b&gt;   world " becomes "Hello world". Any exception returns the
        /// original input uncleaned.
        /// </summary>
        private string Clean(string htmlContent)
        {
            if (string.IsNullOrEmpty(htmlContent)) return htmlContent ?? string.Empty;
            var result = htmlContent;
            try
            {
                result = Regex.Replace(result, @"<script[^>]*>[\s\S]*?</script>", "");
                result = Regex.Replace(result, @"<style[^>]*>[\s\S]*?</style>", "");
                result = Regex.Replace(result, @"<[^>]+>", "");
                result = result.Replace("\\0", "").Replace("000000", "");
                result = result.Replace("A\\", "Φ");
                result = result.Replace("\\0", "").Replace("FFFFFF", "");
                // The pattern matches "&nbsp" followed by zero or more semicolons, so both
                // "&nbsp;" and "&nbsp" are removed.
                result = Regex.Replace(result, @"&nbsp;*", "");
                result = Regex.Replace(result, @"\s+", " ").Trim();
            }
            catch (Exception exc)
            {
                Console.WriteLine("Clean error:" + exc.Message);
                return htmlContent;
            }
            return result;
        }
        public void SelectRange(StandardInfo std)
        {
            var start = std.ParaStartIndex;
            var end = std.StartIndex;
        }
        /// <summary>
        /// Returns the value of the match at position index, or "" when there are not that many
        /// matches; for example GetByRegex("a1b22", @"\d+", 1) gives "22". A negative index makes
        /// the MatchCollection indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public string GetByRegex(string text, string pattern, int index = 0)
        {
            MatchCollection mc = Regex.Matches(text, pattern);

            if (index < mc.Count)
            {
                return mc[index].Value;
            }
            return "";
        }

        /// <summary>
        /// Returns false as soon as any rejection rule hits; checks run on the parsed Name and
        /// Code, so both must be non-null. The code must have at least three characters. At least
        /// one of its first two characters must be an uppercase A–Z, since the unanchored pattern
        /// is tested against that two-character prefix. Some entry of Varaint.StartPreFix must
        /// start with that prefix. For example, "GB 50016" passes only if a prefix entry starts
        /// with "GB".
        /// </summary>
        private bool CheckPiece(StandardInfo std)
        {
            IList<string> prefix = Varaint.StartPreFix;
            if (std.Name.IndexOf("☆") > -1)
            {
                return false;
            }
            if (std.Name.EndsWith("校对"))
            {
                return false;
            }
            if (std.Name.EndsWith("更改条文"))
            {
                return false;
            }

            if (std.Name.EndsWith("审核"))
            {
                return false;
            }
            if (std.Code.IndexOf("复印") > -1)
            {
                return false;
            }
            if (std.Code.IndexOf("试验方案") > -1)
            {
                return false;
            }

            if (std.Code.Length > 2 && !Regex.IsMatch(std.Code.Substring(0, 2), @"[A-Z]{1}"))
            {
                return false;
            }
            if (std.Code.Length > 2 && prefix.FirstOrDefault(X => X.StartsWith(std.Code.Substring(0, 2))) == null)
            {
                return false;
            }
            if (std.Code.Length < 3)
            {
                return false;
            }
            return true;
        }
        public void AnalysisDocument()
        {
            try
            {
                // The stopwatch only feeds the elapsed-time line written to the console below.
                var stopwatch = Stopwatch.StartNew();
                uc.BeginInvoke(this._updateProgress, new ProgressMessage<int, string>(2, "开始解析标准文档，生成过程中请不要关闭CAD，请耐心等待..."));
                var path = Application.DocumentManager.MdiActiveDocument.Name;
                // Hashing the full path gives the same file Id each time the same drawing is
                // analysed; every StandardInfo saved later refers to this Id through its File
                // field.
                var docinfo = new DocFileInfo()
                {
                    Id = SecurityUtil.MD5(path),
                    Path = path, Name = Path.GetFileName(path),
                    CreateTime = DateTime.Now,
                    LastCheckTime = DateTime.Now,
                    UserId = this._CurrentUser.Id.GetValueOrDefault(),
                };
                this._dataService.InitFile(docinfo);
                var result = ScanDrawingEntities(docinfo.Id);
                // A non-blank message from the scan is turned into an exception so the catch block
                // reports it through the task callback with success false.
                if (result.IsNotNullOrWhiteSpace())
                {
                    throw new Exception("文档分析出现异常，请联系管理员，" + result);
                }
                uc.BeginInvoke(this._updateProgress, new ProgressMessage<int, string>(10, "开始解析标准文档，生成过程中请不要关闭CAD，请耐心等待..."));
                Console.WriteLine("cost time " + stopwatch.ElapsedMilliseconds);
                uc.BeginInvoke(this._taskCallBack, new object[] { true, "" });
            }
            catch (Exception exc)
            {
                // Any failure, including one thrown inside ScanDrawingEntities, ends here and is
                // reported rather than rethrown.
                uc.BeginInvoke(this._taskCallBack, new object[] { false, exc.Message });
            }

        }

        /// <summary>
        /// Works in two passes inside one transaction. The first gathers every pattern match with
        /// the points of its text's extents. The second turns each match into a StandardInfo and
        /// saves those passing CheckPiece. Errors on single text entities are written to the
        /// console and skipped. The shown path returns "" on completion; exceptions from the second
        /// pass propagate to the caller.
        /// </summary>
        public string ScanDrawingEntities(string docId)
        {
            var pattern = StandardHelper.GetHyperPattern();
            using (DBTrans tr = new DBTrans())
            {
                // Every object in the current space is opened read-only as an Entity before type
                // tests.
                var objects = tr.CurrentSpace.Cast<ObjectId>().GetObject<Entity>(OpenMode.ForRead, false, false);
                var result = new List<BlockResult>();
                foreach (var obj in objects)
                {
                    if (obj is BlockReference br)
                    {
                        // Nested entities arrive with mt, the accumulated block transform, so
                        // their extent points are moved into drawing coordinates; top-level text
                        // below uses its points untransformed.
                        br.NestedForEach((ent, mt) =>
                        {
                            if (ent is DBText dt)
                            {
                                try
                                {
                                    var backs = Regex.Matches(dt.TextString, pattern).Cast<Match>().Select(m => m.Value);
                                    // Returning ends the lambda for this entity only; the walk
                                    // continues with the next nested entity.
                                    if (!backs.Any()) return;
                                    var pts = dt.GeometricExtents.GetPoints().Select(p => p.TransformBy(mt)).Select(p => p.Point2d());
                                    // Keys keeps the lazy Select over the MatchCollection, so the
                                    // second pass enumerates the same matches again.
                                    result.Add(new BlockResult() { Type = 0, Keys = backs, ptList1 = pts.ToList() });
                                }
                                catch (Exception exc)
                                {
                                    Console.WriteLine(exc.ToString());
                                }

                            }

                            if (ent is MText mt2)
                            {
                                try
                                {
                                    var backs = Regex.Matches(this.Clean(mt2.Contents ?? string.Empty), pattern).Cast<Match>().Select(m => m.Value);
                                    if (!backs.Any()) return;
                                    var pts = mt2.GeometricExtents.GetPoints().Select(p => p.TransformBy(mt)).Select(p => p.Point2d());
                                    result.Add(new BlockResult() { Type = 1, Keys = backs, ptList1 = pts.ToList() });
                                }
                                catch (Exception exc)
                                {
                                    Console.WriteLine(exc.ToString());
                                }

                            }
                        });
                    }
                    else
                    {
                        if (obj is DBText dt)
                        {
                            try
                            {
                                var backs = Regex.Matches(dt.TextString, pattern).Cast<Match>().Select(m => m.Value);
                                // Both on no match and after a successful add, control moves to
                                // the next entity; only an exception lets it fall through to the
                                // MText test.
                                if (!backs.Any()) continue;
                                result.Add(new BlockResult() { Type = 0, Keys = backs, ptList1 = dt.GeometricExtents.GetPoints().Select(p => p.Point2d()).ToList() });
                                continue;
                            }
                            catch (Exception exc)
                            {
                                Console.WriteLine(exc.ToString());
                            }

                        }

                        if (obj is MText mt2)
                        {
                            try
                            {
                                // Blank MText is skipped before Clean and the regex run.
                                if (string.IsNullOrWhiteSpace(mt2.Contents))
                                    continue;
                                var backs = Regex.Matches(this.Clean(mt2.Contents ?? string.Empty), pattern).Cast<Match>().Select(m => m.Value);
                                if (!backs.Any()) continue;
                                result.Add(new BlockResult() { Type = 1, Keys = backs, ptList1 = mt2.GeometricExtents.GetPoints().Select(p => p.Point2d()).ToList() });
                            }
                            catch (Exception exc)
                            {
                                Console.WriteLine(exc.ToString());
                            }

                        }

                    }
                }
                foreach (var br in result)
                {
                    // Each match becomes its own record, so one text entity with two references
                    // yields two StandardInfo objects sharing the same Points string.
                    foreach (var t in br.Keys)
                    {
                        // Name, Code and YearCode start empty and are filled from the parse below.
                        // Points joins the captured points as "x,y" pairs separated by "|"; points
                        // (10,20) and (30,40) give "10,20|30,40".
                        var std = new StandardInfo()
                        {
                            Id = IdProvider.NextLong(),
                            File = docId,
                            Content = t,
                            Name = "",
                            YearCode = "",
                            Code = "",
                            TableIndex = -1,
                            StartIndex = 0,
                            Length = 0,
                            ParaIndex = 0,
                            ParaStartIndex = 0,
                            ParaStartEnd = 0,
                            Points = String.Join("|", br.ptList1.Select(x => x.X.ToString() + "," + x.Y.ToString()).ToArray())
                        };
                        var resultStdList = StandardHelper.GetStandardCodeAndName(std.Content);
                        // Matches the helper cannot split into code, name and year are dropped
                        // without being stored.
                        if (!resultStdList.IsSuccess)
                        {
                            continue;
                        }
                        std.Name = resultStdList.Name;
                        std.Code = resultStdList.Code;
                        std.YearCode = resultStdList.YearCode;
                        // Explain and Tuijian are set after the object enters lststd; this is the
                        // same object, so the list sees the blank values that AddStd saves.
                        if (CheckPiece(std))
                        {
                            std.Visable = true;
                            this.lststd.Add(std);
                            std.Explain = "";
                            std.Tuijian = "";
                            this._dataService.AddStd(std);
                        }
                    }

                }

                return "";
            }


        }
    }
}
