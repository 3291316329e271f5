/*
 * Scans the active GstarCAD drawing for text that matches the pattern from
 * StandardHelper.GetHyperPattern, parses each match into a standard code, name and year, and saves
 * those that pass a noise filter. AnalysisDocument is the entry point. It registers the drawing
 * file with the data service, runs ScanDrawing, and reports progress and the outcome through
 * delegates queued on the form with BeginInvoke. ScanDrawing walks the current space, including
 * entities nested in block references, and collects matching DBText and MText. It turns each match
 * into a StandardInfo, checks it with FilterStd, and stores survivors in _Stds and the data
 * service.
 */
using Serilog;
using Gssoft.Gscad.EditorInput;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Gssoft.Gscad.DatabaseServices;
using Gssoft.Gscad.Runtime;
using Gssoft.Gscad.ApplicationServices;
using Gssoft.Gscad.Geometry;

using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using Z.ExtensionMethods;
using Application = Gssoft.Gscad.ApplicationServices.Core.Application;
using IFoxCAD.Cad;
using ObjectId = Gssoft.Gscad.DatabaseServices.ObjectId;
using System.Windows.Forms;
using Lorrazo.StandardPecker.Common;
using System.Diagnostics;
using System.IO;
using Lorrazo.StandardPecker.Modules;
using GeometryHelpers;
using Exception = System.Exception;

namespace StandardPeckerGstarCAD2025.Program
{
    /// <summary>
    /// 标准文档内容分析
    /// </summary>
    public class DocumentAnalyst
    {
        private IDataService _dataService;

        private ICurrentUser _currentUser;
        /// <summary>
        /// Used only as the BeginInvoke target, so the progress and completion delegates run on the
        /// form's thread.
        /// </summary>
        private frmStandardStart _frm;

        /// <summary>
        /// Collects each StandardInfo that passed parsing and FilterStd; nothing here clears it, so
        /// repeated scans on one instance append to it.
        /// </summary>
        IList<StandardInfo> _Stds = new List<StandardInfo>();
        IList<StandardInfo> _StdsNotMatch = new List<StandardInfo>();

        /// <summary>
        /// Receives a ProgressMessage&lt;int, string&gt; passed as object, holding a progress value
        /// and a status text.
        /// </summary>
        readonly Action<object> _updateProgress;
        /// <summary>
        /// Called with (true, "") on success or (false, message) on failure; BeginInvoke discards
        /// its return value.
        /// </summary>
        readonly Func<bool, string, string> _taskCallBack;

        /// <summary>
        /// 分析标准文档结构
        /// </summary>
        /// <param name="updateProgress">进度更新代理;参数1int，向后台线程汇报进度，参数2string，屏幕提示文本</param>
        /// <param name="taskCallBack">任务完成代理;参数1bool，任务执行成功与否，参数2string，失败的提示文字</param>
        public DocumentAnalyst(frmStandardStart uc, Action<object> updateProgress, Func<bool, string, string> taskCallBack)
        {
            _frm = uc;                      //窗体
            _updateProgress = updateProgress;
            _taskCallBack = taskCallBack;

            _dataService = new DataService();
            _currentUser = new CurrentUser();
        }

        #region Word文本

        /// <summary>
        /// 去掉OLE域代码 {EQ*}
        /// </summary>
        private string Clear(string str)
        {
            // A null input yields an empty string rather than null, so callers can run Regex on
            // the result directly.
            if (string.IsNullOrEmpty(str))
            {
                return str ?? string.Empty;
            }

            string ret_str = str;

            try
            {
                // The patterns are non-greedy, so each brace pair is removed separately instead of
                // everything from the first "{" to the last "}".
                ret_str = Regex.Replace(ret_str, @"\{EQ.+?\}", "");
                ret_str = Regex.Replace(ret_str, @"\{(MERGEFIELD).+?\}", "");
                // Removes any remaining braced span of any kind, e.g. "{A}x{B}" becomes "x".
                ret_str = Regex.Replace(ret_str, @"\{.+?\}", "");

                ret_str = ret_str.Replace("\x01", "").Replace("~\x07", "");
                ret_str = ret_str.Replace("()", "");
                ret_str = ret_str.Replace("c \\o \\ai", "").Replace("c \\o \\ac", "");
                // Drops any text between a pair of asterisks, e.g. "a*b*c" becomes "ac".
                ret_str = Regex.Replace(ret_str, @"\*.+?\*", "");
                // A span from a literal backslash-f to the next backslash-s becomes a hyphen, e.g.
                // "X\fabc\sY" becomes "X-Y", and then the result is trimmed.
                ret_str = Regex.Replace(ret_str, @"\\f.+?\\s", "-").Trim();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Clear错误：" + ex.Message);
                // On a regex failure the original input is returned unchanged, not the partly
                // cleaned text.
                return str;
            }

            return ret_str;
        }

        /// <summary>
        /// 定位标准信息在文档中的位置
        /// </summary>
        public void SelectRange(StandardInfo std)
        {

            int paraStart = std.ParaStartIndex;

            int paraEnd = std.StartIndex;

        }

        /// <summary>
        /// 根据正则表达式提取数据；基内容使用正则表达式
        /// </summary>
        public string GetByRegex(string text, string pattern, int index = 0)
        {
            MatchCollection matchList = Regex.Matches(text, pattern);
            // Returns the match at the zero-based index, or "" when there are fewer matches, e.g.
            // index 2 with only two matches gives "".
            if (index < matchList.Count)
            {
                return matchList[index].Value;
            }

            return "";
        }
        #endregion


        /// <summary>
        /// 过滤杂音
        /// </summary>
        private bool FilterStd(StandardInfo a)
        {
            // The list of allowed code prefixes; a code's first two characters must begin one of
            // these entries.
            var dataList = Varaint.StartPreFix;

            // Rejects names that contain "本标准" or end in one of the listed characters.
            if (a.Name.IndexOf("本标准") > -1) return false;
            if (a.Name.EndsWith("的")) return false;
            if (a.Name.EndsWith("灌")) return false;
            if (a.Name.EndsWith("海")) return false;
            if (a.Code.IndexOf("...") > -1) return false;
            if (a.Code.IndexOf("…") > -1) return false;
            // IsMatch succeeds if either of the first two characters is A–Z, so "1G…" passes this
            // check but "12…" is rejected.
            if (a.Code.Length > 2 && !Regex.IsMatch(a.Code.Substring(0, 2), @"[A-Z]")) return false;
            // Some prefix entry must start with the code's first two characters, e.g. "GB50016"
            // needs an entry beginning with "GB".
            if (a.Code.Length > 2 && dataList.FirstOrDefault(X => X.StartsWith(a.Code.Substring(0, 2))) == null) return false;
            // Codes of length 0–2 skip the two prefix checks above and are rejected here.
            if (a.Code.Length < 3) return false;

            return true;
        }

        /// <summary>
        /// 分析一个全新的文档
        /// </summary>
        public void AnalysisDocument()
        {
            try
            {
                Stopwatch stopWatch = Stopwatch.StartNew();

                // BeginInvoke only queues the call on the form's thread and does not wait, so the
                // scan continues at once.
                _frm.BeginInvoke(_updateProgress, new ProgressMessage<int, string>(2, "获取文档信息"));

                #region 文档准备

                // The full path of the active drawing. Hashing it with MD5 gives the same file Id
                // every time the same path is analysed.
                var docFullName = Gssoft.Gscad.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Name;

                DocFileInfo file = new DocFileInfo()
                {
                    Id = SecurityUtil.MD5(docFullName),
                    Path = docFullName,
                    Name = Path.GetFileName(docFullName),
                    CreateTime = DateTime.Now,
                    LastCheckTime = DateTime.Now,
                    UserId = _currentUser.Id ?? 0,
                };
                // ScanDrawing stamps every saved standard with file.Id, so the file record is set
                // up first.
                _dataService.InitFile(file);

                #endregion

                #region 文档分析与标准识别

                var docId = file.Id;

                var result = ScanDrawing(docId);

                // Any non-empty string from ScanDrawing is treated as an error and rethrown, so
                // the catch below reports it through the failure callback.
                if (result.IsNotNullOrWhiteSpace())
                {
                    throw new Exception("文档分析出现异常：" + result);
                }
                #endregion

                _frm.BeginInvoke(_updateProgress, new ProgressMessage<int, string>(10, "数据整理合并"));

                Console.WriteLine("标准分析耗时{0}", stopWatch.ElapsedMilliseconds);

                _frm.BeginInvoke(_taskCallBack, true, "");
            }
            catch (Exception ex)
            {
                // Any exception, including ones from the transaction or the data service, reaches
                // the form as a failure with its message.
                _frm.BeginInvoke(_taskCallBack, false, ex.Message);
            }
        }


        public string ScanDrawing(string docId)
        {
            // This one pattern string is used for every text entity in the drawing.
            var hp = StandardHelper.GetHyperPattern();

            //当前数据库 当前空间
            using (var db = new DBTrans())
            {
                // Opens every entity of the current space for read inside the DBTrans transaction,
                // which is disposed when scanning ends.
                var ents = db.CurrentSpace.Cast<ObjectId>().GetObject<Entity>(OpenMode.ForRead, false, false);
                // Holds one BlockResult for each text entity that has at least one match.
                IList<BlockResult> li = new List<BlockResult>();

                // Callback for NestedForEach. mt maps block-local coordinates into the containing
                // space, so nested text gets points comparable to top-level text.
                void action(Entity ent, Matrix3d mt)
                {
                    if (ent is DBText dbText)
                    {
                        try
                        {
                            // Keys is a deferred LINQ query over the matches; Any() runs it once
                            // here to skip text that has no matches.
                            var matchList = Regex.Matches(dbText.TextString, hp).Cast<Match>().Select(m => m.Value);
                            // 只收集需要的数据
                            if (!matchList.Any())
                            {
                                return;
                            }

                            var pts = dbText.GetBoundingPoints()
                                .Select(p => p.TransformBy(mt)).Select(p => p.Point2d()).ToList();
                            li.Add(new BlockResult
                            {
                                Type = DocType.DBText,
                                Keys = matchList,

                                ptList1 = pts,
                                SourceEntity = ent,
                            });
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.ToString());
                        }
                    }
                    else if (ent is MText mText)
                    {
                        try
                        {
                            // MText contents pass through Clear first, so formatting and field
                            // codes do not break or fake a match.
                            var matchList = Regex.Matches(Clear(mText.Contents ?? string.Empty), hp).Cast<Match>().Select(m => m.Value);
                            // 只收集需要的数据
                            if (!matchList.Any())
                            {
                                return;
                            }
                            li.Add(new BlockResult
                            {
                                Type = DocType.MText,
                                Keys = matchList,
                                ptList1 = mText.GetBoundingPoints()
                                    .Select(p => p.TransformBy(mt))
                                    .Select(p => p.Point2d()).ToList(),
                                SourceEntity = ent,
                            });

                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.ToString());
                        }
                    }
                }

                // Block references are walked recursively through action; other entity types are
                // ignored.
                foreach (var item in ents)
                {
                    if (item is BlockReference br)
                    {
                        br.NestedForEach(action);
                    }
                    else if (item is DBText text)
                    {
                        try
                        {
                            var matchList = Regex.Matches(text.TextString, hp).Cast<Match>().Select(m => m.Value);
                            // 只收集需要的数据
                            if (!matchList.Any())
                            {
                                // continue here plays the role that return plays in the local
                                // function: skip this entity.
                                continue;
                            }
                            li.Add(new BlockResult
                            {
                                Type = DocType.DBText,
                                Keys = matchList,
                                ptList1 = text.GetBoundingPoints()
                                    .Select(p => p.Point2d()).ToList(),
                            });
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.ToString());
                        }
                    }
                    else if (item is MText mtext)
                    {
                        try
                        {
                            // Blank MText is skipped before any regex work.
                            if (mtext.Contents.IsNullOrWhiteSpace()) continue;

                            var matchList = Regex.Matches(Clear(mtext.Contents ?? string.Empty), hp).Cast<Match>().Select(m => m.Value);
                            // 只收集需要的数据
                            if (!matchList.Any())
                            {
                                continue;
                            }
                            li.Add(new BlockResult
                            {
                                Type = DocType.MText,
                                Keys = matchList,
                                ptList1 = mtext.GetBoundingPoints()
                                    .Select(p => p.Point2d()).ToList()
                            });
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.ToString());
                        }
                    }
                }


                // Each key gets its own record, so one text entity that cites two standards yields
                // two StandardInfo objects.
                foreach (var b in li)
                {
                    foreach (var key in b.Keys)
                    {
                        // Points joins the bounding points as "x,y" pairs with "|", e.g. (1.5,2)
                        // and (3,4) give "1.5,2|3,4".
                        StandardInfo si = new StandardInfo
                        {
                            Id = IdProvider.NextLong(),
                            File = docId,
                            Content = key,

                            Name = "",
                            YearCode = "",
                            Code = "",
                            TableIndex = -1,
                            StartIndex = 0,
                            Length = 0,
                            ParaIndex = 0,
                            ParaStartIndex = 0,
                            ParaStartEnd = 0,
                            Points = string.Join("|", b.ptList1.Select(x => x.X.ToString() + "," + x.Y.ToString()).ToArray()),
                        };
                        // Keys that cannot be split into code, name and year are dropped silently.
                        var parsed = StandardHelper.GetStandardCodeAndName(si.Content, null, false);
                        if (!parsed.IsSuccess)
                        {
                            continue;
                        }
                        si.Name = parsed.Name;
                        si.Code = parsed.Code;
                        si.YearCode = parsed.YearCode;
                        // Only entries that pass FilterStd are marked visible, kept in _Stds and
                        // saved one at a time.
                        if (FilterStd(si))
                        {
                            si.Visable = true;
                            _Stds.Add(si);
                            si.Explain = "";
                            si.Tuijian = "";
                            _dataService.AddStd(si);
                        }
                    }
                }
                // Always returns "" at the end. Errors inside single entities were written to the
                // console and skipped, not returned.
                return "";
            }
        }

    }

}
