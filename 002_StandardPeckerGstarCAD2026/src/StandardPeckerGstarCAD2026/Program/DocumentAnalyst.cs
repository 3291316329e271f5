/*
 * Scans the active drawing's current space for single-line and multi-line text, including text
 * nested inside block references, and pulls out every substring that matches the
 * standard-reference pattern. AnalysisDocument is the entry point: it registers a file record
 * keyed by an MD5 of the drawing path, then calls ScanDocument with that id. It reports progress
 * and the final outcome to the form through BeginInvoke. ScanDocument gathers the matches with
 * their 2D bounding points, parses each one into code, name and year, and applies BuildFilter.
 * Only entries that pass the filter are saved to the data store and added to filterList.
 * clearCodeKey removes formatting codes from MText contents before matching.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IFoxCAD.Cad;
using StandardPeckerGstarCAD2026.Program;
using Gssoft.Gscad.DatabaseServices;
using Gssoft.Gscad.Geometry;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using Lorrazo.StandardPecker.Modules;

namespace StandardPeckerGstarCAD2026.Program
{
    public class DocumentAnalyst
    {
        private IDataService dataSrv;
        private ICurrentUser currentUser;
        private FrmStandardStart uc;
        private readonly Action<object> updateProgress;
        /// <summary>
        /// Invoked with a success flag and a message; the string it returns is not read here.
        /// </summary>
        private readonly Func<bool, string, string> taskCallBack;
        /// <summary>
        /// Collects every accepted StandardInfo from ScanDocument and is never cleared, so repeated
        /// scans on one instance keep appending to it.
        /// </summary>
        IList<StandardInfo> filterList = new List<StandardInfo>();
        IList<StandardInfo> resultList = new List<StandardInfo>();

        public DocumentAnalyst(FrmStandardStart uc,Action<object> updateProgress, Func<bool, string, string> taskCallBack)
        {
            this.uc = uc;
            this.updateProgress = updateProgress;
            this.taskCallBack = taskCallBack;
            dataSrv = new DataService ();
            currentUser = new CurrentUser();
        }

        /// <summary>
        /// 去除快捷编辑编码
        /// </summary>
        string clearCodeKey(string str)
        {
            // A null input comes back as an empty string, and an empty input comes back unchanged,
            // so the regex calls below never see null.
            if (string.IsNullOrEmpty(str))
            {
                return str ?? string.Empty;
            }
            string result = str;
            // The removals run in a fixed order: hyperlink fields first, then the bracketed
            // hyperlink form, then the bare HYPERLINK...DocumentOpen" form, and finally the
            // literal tokens. Each pass works on the output of the previous one.
            try
            {
                // 清除对象快捷编辑：SHYPERLINK、HYPERLINKBASE
                result = System.Text.RegularExpressions.Regex.Replace(result, @"(SHYPERLINK|HYPERLINKBASE)\s.+?\t", "");
                // 清除（编码+名称）快捷编辑
                result = System.Text.RegularExpressions.Regex.Replace(result, @"[\{]?\\[LOW]?HYPERLINK\s+""[^""]+""[^\}]+[\}]?", "");
                // 清除快捷编辑编码
                result = System.Text.RegularExpressions.Regex.Replace(result, @"HYPERLINK\s.+?DocumentOpen"" "  , "");
                // 替换实体Pattern
                result = result.Replace(@"NOTESENTITY", "").Replace(@"BASEPOINT", ""); ;
                // 替换快捷编辑Pattern
                result = result.Replace(@"\o ""OpenDocument", "\"");
                // After these tokens go, footnote groups are removed and blank lines are
                // collapsed, so "A\r\n  \r\nB" becomes "A\r\nB" and the outer whitespace is
                // trimmed.
                result = result.Replace(@"MTEXTCOLOR", "").Replace(@"PROTECTMTEXT", "");
                // 屏蔽快捷编辑注释
                result = System.Text.RegularExpressions.Regex.Replace(result, @"{\\\*\\FTNR\s.*?}", "");
                // 清除编码空行，并且修剪空白字符
                result = System.Text.RegularExpressions.Regex.Replace(result, @"(\r\n|\r|\n|\n\r)\s*(\r\n|\r|\n|\n\r)", "\r\n").Trim();

            }
            catch (Exception ex)
            {
                Console.WriteLine("清除编码异常：" + ex.Message);
                // If any replacement throws, the raw input is returned, so matching still runs on
                // the uncleaned contents.
                return str;
            }
            return result;
        }


        public void SelectRange(StandardInfo std)
        {
        }

        /// <summary>
        /// 获取特定位置的内容
        /// </summary>
        public string GetByRegex(string text, string pattern, int index = 0)
        {
            // Returns the value of the index-th match, or "" when there are too few matches; for
            // example, text "A1 B2" with pattern "[A-Z]\d" gives "B2" for index 1 and "" for index
            // 2.
            MatchCollection matches = Regex.Matches(text, pattern);
            if (index < matches.Count)
            {
                return matches[index].Value.ToString();
            }
            return "";
        }

        /// <summary>
        /// 有效性检查
        /// </summary>
        private bool BuildFilter(StandardInfo std)
        {
            // Holds the prefixes a code's first two letters must lead into.
            IList<string> varaints = Varaint.StartPreFix;

            // Names that contain a dot, or that end with one of the three listed suffixes, are
            // rejected.
            if (std.Name.IndexOf(".") > -1) return false;
            if (std.Name.EndsWith("证审")) return false;
            if (std.Name.EndsWith("参审")) return false;
            if (std.Name.EndsWith("审定")) return false;
            if (std.Code.IndexOf("\t") > -1) return false;
            // Codes longer than two characters must start with two uppercase letters; for example,
            // "GB50010" passes this check and "Gb123" does not.
            if (std.Code.Length > 2 && !Regex.IsMatch(std.Code.Substring(0, 2), "[A-Z]{2}")) return false;
            // At least one allowed prefix must start with the code's first two letters.
            if (std.Code.Length > 2 && varaints.FirstOrDefault(X => X.StartsWith(std.Code.Substring(0, 2))) == null) return false;
            // Codes shorter than three characters are rejected here, because the two checks above
            // apply only when the length is over two.
            if (std.Code.Length < 3) return false;
            return true;
        }

        /// <summary>
        /// 解析文档，返回待确认的集合
        /// </summary>
        public void AnalysisDocument()
        {
            try
            {
                Stopwatch sw = Stopwatch.StartNew();
                // BeginInvoke marshals the update onto the form's UI thread and does not wait; the
                // payload is an anonymous object with Position and Message.
                uc.BeginInvoke(updateProgress, new object[] {
                    new { Position = 2, Message = "检测一致性" }
                });

                string docFile = Gssoft.Gscad.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Name;
                // The Id is the MD5 of the full path, so the same drawing path always maps to the
                // same id.
                var fileInfo = new DocFileInfo
                {
                    Id = SecurityUtil.MD5(docFile),
                    Path = docFile,
                    Name = Path.GetFileName(docFile),
                    CreateTime = DateTime.Now,
                    LastCheckTime = DateTime.Now,
                    UserId = currentUser.Id.GetValueOrDefault(),
                };
                // The file record is registered before any standard rows that carry its id are
                // added.
                dataSrv.InitFile(fileInfo);
                var result=ScanDocument(fileInfo.Id);
                // ScanDocument returns "" on success; any other text becomes an exception that the
                // catch below reports.
                if (result.IsNotNullOrWhiteSpace())
                {
                    throw new Exception("本地数据库写入失败。可能的原因：" + result);
                }
                uc.BeginInvoke(updateProgress, new object[] {
                    new { Position = 10, Message = "读取标准列表..." }
                });
                Console.WriteLine("AnalysisFromDwg.time:{0}", sw.ElapsedMilliseconds);

                // Signals success with an empty message once the scan and the progress updates
                // have been queued.
                uc.BeginInvoke(taskCallBack, new object[] { true, "" });
            }
            catch (Exception ex)
            {
                // Any exception from file registration or scanning is reported as failure,
                // carrying its message.
                uc.BeginInvoke(taskCallBack, new object[] { false, ex.Message });
            }
        }


        /// <summary>
        /// 文本写入数据库本地库
        /// </summary>
        /// <param name="docId"></param>
        /// <returns></returns>
        public string ScanDocument(string docId)
        {
            var  hyperReg =StandardHelper.GetHyperPattern(false, null);
            
            // All entity reads take place inside this transaction, and the entities are opened
            // read-only.
            using (DBTrans tr = new DBTrans())
            {
                // Reads every entity in the current space, whether model space or the active
                // layout.
                var ents = tr.CurrentSpace.Cast<ObjectId>().GetObject<Entity>(OpenMode.ForRead);
                var result = new List<BlockResult>();
                // Runs for entities nested in block references. The matrix maps block-local
                // bounding points into the outer drawing coordinates, and the source entity is
                // kept.
                Action<Entity, Matrix3d> resultAction = (ent, mt) =>
                {
                    if (ent is DBText dbText)
                    {
                        try
                        {
                            // Keys is a deferred query, so the regex runs again when the keys are
                            // iterated later in the conversion loop.
                            IEnumerable<string> keys = Regex.Matches(dbText.TextString, hyperReg).Cast<Match>().Select(m => m.Value);
                            if (!keys.Any()) return;
                            var ptList = dbText.GetBoundingPoints().Select(p => p.TransformBy(mt)).Select(p => p.Point2d()).ToList();
                            result.Add(new BlockResult()
                            {
                                Type = 0,
                                Keys = keys,
                                ptList1 = ptList,
                                SourceEntity = ent
                            });
                            // Returning here skips the MText test; if an exception occurs, control
                            // falls through to that test, which does not match a DBText.
                            return;
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.ToString());
                        }
                    }
                    if (ent is MText mText)
                    {
                        try
                        {
                            // MText contents are cleaned first, so that formatting codes do not
                            // break or pollute the matches.
                            IEnumerable<string> keys = Regex.Matches(clearCodeKey(mText.Contents), hyperReg).Cast<Match>().Select(m => m.Value);
                            if (!keys.Any()) return;
                            var ptList = mText.GetBoundingPoints().Select(p => p.TransformBy(mt)).Select(p => p.Point2d()).ToList();
                            result.Add(new BlockResult()
                            {
                                Type = 1,
                                Keys = keys,
                                ptList1 = ptList,
                                SourceEntity = ent
                            });
                            return;
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.ToString());
                        }
                    }
                };
                foreach (var ent in ents)
                {
                    // Block references are walked through their nested entities with resultAction
                    // instead of being matched themselves.
                    if (ent is BlockReference br)// 认为不存在外部参照的嵌套     
                    {
                        br.NestedForEach(resultAction);
                    }
                    else if (ent is DBText dbText)
                    {
                        try
                        {
                            IEnumerable<string> keys = Regex.Matches(dbText.TextString, hyperReg).Cast<Match>().Select(m => m.Value);
                            if (!keys.Any()) continue;

                            // Top-level text keeps its bounding points without a transform and
                            // does not record SourceEntity.
                            result.Add(new BlockResult()
                            {
                                Type = 0,
                                Keys = keys,
                                ptList1 = dbText.GetBoundingPoints().Select(p => p.Point2d()).ToList()
                            });
                            continue;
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
                            // Blank MText is skipped before the cleaning and regex steps run.
                            if (mText.Contents.IsNullOrWhiteSpace()) continue;
                            IEnumerable<string> keys = Regex.Matches(clearCodeKey(mText.Contents), hyperReg).Cast<Match>().Select(m => m.Value);
                            if (!keys.Any()) continue;

                            result.Add(new BlockResult()
                            {
                                Type = 1,
                                Keys = keys,
                                ptList1 = mText.GetBoundingPoints().Select(p => p.Point2d()).ToList()
                            });
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.ToString());
                        }
                    }

                }

                // Each matched key in each result becomes one candidate StandardInfo.
                foreach (var std in result)
                {
                    foreach (var key in std.Keys)
                    {
                        // Table, paragraph and index fields are fixed at -1 or 0. Points are
                        // joined as "x,y" pairs separated by "|", so (10,20) and (30,40) give
                        // "10,20|30,40".
                        StandardInfo sinfo = new StandardInfo()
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

                            Points = std.ptList1.Select(x => x.X + "," + x.Y).ToArray().JoinString("|")
                        };
                        // Splits the matched text into code, name and year; keys that fail to
                        // parse are silently dropped.
                        var res = StandardHelper.GetStandardCodeAndName(sinfo.Content, null, false);

                        if (!res.IsSuccess)
                        {
                            continue;
                        }
                        sinfo.Name = res.Name;
                        sinfo.Code = res.Code;
                        sinfo.YearCode = res.YearCode;

                        // Entries that pass are marked visible, kept in filterList and saved with
                        // empty Explain and Tuijian; rejected entries are not stored.
                        if (BuildFilter(sinfo))
                        {
                            sinfo.Visable = true;
                            filterList.Add(sinfo);
                            sinfo.Explain = "";
                            sinfo.Tuijian = "";
                            dataSrv.AddStd(sinfo);
                        }
                    }
                }
                // Reaching this line always yields ""; exceptions not caught per entity propagate
                // to AnalysisDocument.
                return "";
            }
        }
    }
}
