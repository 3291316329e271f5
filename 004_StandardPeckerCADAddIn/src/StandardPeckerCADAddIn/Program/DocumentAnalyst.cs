/*
 * Scans the current space of the active AutoCAD drawing for text that matches a
 * standards-reference pattern, and stores each entry that passes parsing and filtering through the
 * data service. AnalysisDocument registers the drawing as a DocFileInfo whose Id is the MD5 of its
 * path. It then runs ScanDrawing and reports progress and the final outcome to the parent form
 * with BeginInvoke and the injected delegates. ScanDrawing reads DBText, MText and text returned
 * by a version-specific command object, including entities nested in block references, and records
 * the matched strings with 2D points. Each match is then split into code, name and year by
 * StandardHelper, checked by IsStandardContent, saved with AddStd and kept in lstStandardInfo.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using IFoxCAD.Cad;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using Lorrazo.StandardPecker.Modules;
using Serilog;
using Z.ExtensionMethods;
using CadCommon;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace StandardPeckerCADAddIn.Program
{
    /// <summary>
    /// 文档分析师
    /// </summary>
    public class DocumentAnalyst
    {
        /// <summary>
        /// Keeps the form that serves as the BeginInvoke target and the two callbacks. It builds
        /// its own DataService and CurrentUser, so the store used by InitFile and AddStd is chosen
        /// here and not passed in.
        /// </summary>
        public DocumentAnalyst(frmStandardStart uc, Action<object> updateProgress, Func<bool, string, string> taskCallBack)
        {
            _frmParent = uc;
            _callback = taskCallBack;
            _updateProgress = updateProgress;
            _dataService = new DataService();
            _currentUser = new CurrentUser();

        }

        /// <summary>
        /// 删除回车换行
        /// </summary>
        /// <returns></returns>
        private string DeleteRNString(string a)
        {
            // A null input returns an empty string, and an empty input is returned as it is.
            if (string.IsNullOrEmpty(a))
            {
                return a ?? string.Empty;
            }
            var result = a;

            try
            {
                // These three patterns run in order: a leading CR is removed, then every CRLF
                // pair, then a leading LF+CR. An LF on its own in the middle of the text is not
                // touched by any of them.
                result = Regex.Replace(result, @"^\r", "");
                result = Regex.Replace(result, @"\r\n", "");
                result = Regex.Replace(result, @"^\n\r", "");

                // These are verbatim strings, so they remove the two-character sequences
                // backslash-n and backslash-r, not control characters.
                result = result.Replace(@"\n", "").Replace(@"\r", "");
                // The %%130 sequence is turned into the ≥ sign, so the text matched later contains
                // the symbol and not the code.
                result = result.Replace("%%130", "≥");

                // The %%c and %%d sequences are dropped and not converted to symbols.
                result = result.Replace(@"%%c", "").Replace("%%d", "");
                // Removes each <...> span with a lazy match, so "<a>GB 1<b>" becomes "GB 1".
                result = Regex.Replace(result, "<[^>]*?>", "");
                // Removes text in ASCII parentheses only; full-width （） is kept. For example, "GB
                // 50016-2014(2018版) " becomes "GB 50016-2014" after the Trim.
                result = Regex.Replace(result, @"\(.*?\)", "").Trim();
            }
            catch (Exception ex)
            {
                // On any exception the original input is returned, not the partly cleaned result.
                Console.WriteLine("delete RN: " + ex.Message);
                return a;
            }
            return result;
        }

        /// <summary>
        /// 选择内容
        /// </summary>
        /// <param name="std"></param>
        public void SelectRange(StandardInfo std)
        {
            var paraIndex = std.ParaStartIndex;
            var startIndex = std.StartIndex;
        }

        /// <summary>
        /// 获取内容
        /// </summary>
        /// <param name="text"></param>
        /// <param name="pattern"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetByRegex(string text, string pattern, int index = 0)
        {
            // Returns the value of match number index, or "" when there are fewer matches. For
            // example, with two matches and index 2, the result is "". A negative index passes the
            // check, and the indexer then throws.
            var matchs = Regex.Matches(text, pattern);
            //匹配标准编号到这条规则之后
            if (index < matchs.Count)
            {
                return matchs[index].Value;
            }
            else
                return "";
        }

        /// <summary>
        /// 是否有规则的标准编号
        /// </summary>
        /// <param name="std"></param>
        /// <returns></returns>
        private bool IsStandardContent(StandardInfo std)
        {
            // Rejects a parsed standard if any rule fails, checking in order: the name, forbidden
            // characters in the code, the first two characters of the code, and the length of the
            // code.
            var CodePrefix = Varaint.StartPreFix;
            // Names that contain 代替, or that end in ")", "）" or "）-", are not accepted as standard
            // content.
            if (std.Name.IndexOf("代替") > -1)
            {
                return false;
            }

            if (std.Name.EndsWith("）"))
            {
                return false;
            }
            if (std.Name.EndsWith(")"))
            {
                return false;
            }
            if (std.Name.EndsWith("）-"))
            {
                return false;
            }
            // A code that contains an em dash or a slash is rejected before any prefix check.
            if (std.Code.IndexOf("—") > -1)
            {
                return false;
            }
            if (std.Code.IndexOf("/") > -1)
            {
                return false;
            }

            // Regex.IsMatch is not anchored here, so it is enough for one of the first two
            // characters to be a letter. "1A23" passes this check, while "12345" fails it.
            if (std.Code.Length > 2)
            {
                if (!Regex.IsMatch(std.Code.Substring(0, 2), @"[a-zA-Z]"))
                {
                    return false;
                }
            }
            // At least one entry of Varaint.StartPreFix must start with the code's first two
            // characters. With the code "GB50016", an entry such as "GB/T" would satisfy this.
            if (std.Code.Length > 2 && CodePrefix.FirstOrDefault(X => X.StartsWith(std.Code.Substring(0, 2))) == null)
            {
                return false;
            }

            // Codes of length 0 to 2 skip both checks above and are rejected here.
            if (std.Code.Length < 3)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 分析文档
        /// </summary>
        public void AnalysisDocument()
        {
            try
            {
                // The stopwatch is used only for the elapsed time written to the console at the
                // end.
                var stopWatch = Stopwatch.StartNew();
                // BeginInvoke posts the progress update to the form's thread without waiting. The
                // anonymous object carries Progress (2 here, 10 after the scan) and Message.
                _frmParent.BeginInvoke(this._updateProgress, new object[] { new { Progress = 2, Message = "文件初始化中" } });

                // The active document's Name is used as its path. Because the Id is the MD5 of
                // that path, the same drawing path always gives the same Id.
                var path = AcApp.DocumentManager.MdiActiveDocument.Name;
                var docEntity = new DocFileInfo()
                {
                    Id = SecurityUtil.MD5(path),
                    Path = path,
                    Name = Path.GetFileName(path),
                    CreateTime = DateTime.Now,
                    LastCheckTime = DateTime.Now,
                    UserId = _currentUser.Id.GetValueOrDefault()
                };
                // The file is initialised before the scan, because every StandardInfo that
                // ScanDrawing stores uses this Id as its File.
                _dataService.InitFile(docEntity);
                var msg = ScanDrawing(docEntity.Id);
                // ScanDrawing only returns "" in the code shown, so errors thrown inside it reach
                // the catch block below.
                if (msg.IsNotNullOrWhiteSpace())
                {
                    throw new Exception("分析文件内容成功,错误:" + msg);
                }
                _frmParent.BeginInvoke(this._updateProgress, new object[] { new { Progress = 10, Message = "分析文件成功" } });
                Console.WriteLine("检测时间:{0}", stopWatch.ElapsedMilliseconds);
                // On success the callback gets true and an empty message. Any exception inside the
                // try instead leads to false with the exception message.
                _frmParent.BeginInvoke(this._callback, new object[] { true, "" });
            }
            catch (Exception e)
            {
                _frmParent.BeginInvoke(this._callback, new object[] { false, e.Message });
            }
        }

        /// <summary>
        /// 扫描当前空间的文字（含块内与天正文字），把其中的标准引用存库
        /// </summary>
        public string ScanDrawing(string docId)
        {
            // The pattern from StandardHelper is applied to every text source below.
            var regStr = StandardHelper.GetHyperPattern();
            ComandTZAbs tzCommand;
            // Only the version strings 19, 20, 22, 23 and 24 get a command object. For any other
            // version, tzCommand stays null and the default branches read no text at all.
            var version = CADVersionHelper.GetAcadVersion();
            if (version == "19")
            {
                tzCommand = new CommandTZ19();
            }
            else if (version == "20")
            {
                tzCommand = new CommandTZ();
            }
            else if (version == "22")
            {
                tzCommand = new CommandTZ22();
            }
            else if (version == "23")
            {
                tzCommand = new CommandTZ23();
            }
            else if (version == "24")
            {
                tzCommand = new CommandTZ24();
            }
            else
            {
                tzCommand = null;
            }
            // All entities are opened inside this one DBTrans, and the method returns from within
            // it, so the transaction is disposed before the result reaches the caller.
            using (var tr = new DBTrans())
            {
                // Only the current space is scanned, not every layout, and each ObjectId is opened
                // as an Entity.
                var ents = tr.CurrentSpace.Cast<ObjectId>().GetObject<Entity>();
                // Collects one BlockResult per matching entity. Type is 0 for DBText and 1 for
                // MText or command-read text.
                var arrResult = new List<BlockResult>();
                foreach (var entity in ents)
                {
                    switch (entity)
                    {
                        //块炸开
                        case BlockReference b:
                            // NestedForEach gives each nested entity together with the transform
                            // mt. Points are passed through mt so that nested text and top-level
                            // text share the current space's coordinates. Inside this lambda,
                            // return skips only the current nested entity.
                            b.NestedForEach((ent, mt) =>
                            {
                                switch (ent)
                                {
                                    case DBText text:
                                        try
                                        {
                                            // The values query is lazy. Any() runs it once, and it
                                            // runs again when Keys is enumerated in the second
                                            // loop, which repeats the regex on the same string.
                                            var values = Regex.Matches(text.TextString, regStr).Cast<Match>()
                                                .Select((Match m) => m.Value);
                                            if (!values.Any())
                                            {
                                                return;
                                            }
                                            // Each point from GetMinAndMaxByPoints is transformed
                                            // into current-space coordinates and then projected to
                                            // 2D.
                                            var aa = text.GetMinAndMaxByPoints().Select(p => p.TransformBy(mt)).Select(IFoxCAD.Cad.GeometryEx.Point2d);
                                            arrResult.Add(new BlockResult()
                                             {
                                                 Type = 0,
                                                 Keys = values,
                                                 ptList1 = aa.ToList()
                                             }
                                            );
                                        }
                                        catch (Exception er)
                                        {
                                            Console.WriteLine(er.ToString());
                                        }
                                        break;
                                    case MText mtext:
                                        try
                                        {
                                            if (mtext.Contents.IsNullOrWhiteSpace())
                                            {
                                                return;
                                            }
                                            // Only MText contents are cleaned by DeleteRNString
                                            // before matching; DBText strings are matched as they
                                            // are.
                                            var spacenterm = DeleteRNString(mtext.Contents ?? "");
                                            var values = Regex.Matches(spacenterm, regStr).Cast<Match>()
                                                .Select((Match m) => m.Value);
                                            if (!values.Any())
                                            {
                                                return;
                                            }
                                            var aa = mtext.GetMinAndMaxByPoints().Select(p => p.TransformBy(mt)).Select(IFoxCAD.Cad.GeometryEx.Point2d);
                                            arrResult.Add(new BlockResult()
                                            {
                                                Type = 1,
                                                Keys = values,
                                                ptList1 = aa.ToList()
                                            }
                                            );
                                        }
                                        catch (Exception er)
                                        {
                                            Console.WriteLine(er.ToString());
                                        }
                                        break;
                                    default:
                                        {
                                            var mtext = "";
                                            // Any other entity is passed to the version-specific
                                            // reader. A true result means mtext was filled through
                                            // the ref parameter.
                                            if (tzCommand != null && tzCommand.GetTch_Text(ent.ObjectId, ref mtext))
                                            {
                                                // The <换行> and <换行符> markers become spaces, so words
                                                // on either side of a line break stay apart for the
                                                // regex.
                                                var values = Regex
                                        .Matches(mtext.Replace("<换行>", " ").Replace("<换行符>", " ")
                                        , regStr).Cast<Match>()
                                    .Select((Match m) => m.Value);
                                                if (values.Any())
                                                {
                                                    var aa = ent.GetMinAndMaxByPoints().Select(p => p.TransformBy(mt)).Select(IFoxCAD.Cad.GeometryEx.Point2d);
                                                    arrResult.Add(new BlockResult()
                                                    {
                                                        Type = 1,
                                                        Keys = values,
                                                        ptList1 = aa.ToList()
                                                    }
                                            );
                                                }
                                            }
                                        }
                                        break;
                                }
                            });
                            break;
                        // For top-level entities, continue moves on to the next entity, and the
                        // points are used without a transform.
                        case DBText text:
                            try
                            {
                                var values = Regex.Matches(text.TextString, regStr).Cast<Match>()
                                    .Select((Match m) => m.Value);
                                if (!values.Any())
                                {
                                    continue;
                                }
                                var aa = text.GetMinAndMaxByPoints().Select(IFoxCAD.Cad.GeometryEx.Point2d);

                                arrResult.Add(new BlockResult()
                                {
                                    Type = 0,
                                    Keys = values,
                                    ptList1 = aa.ToList()
                                }
                                );
                            }
                            catch (Exception er)
                            {
                                Console.WriteLine(er.ToString());
                            }
                            break;
                        case MText mtext:
                            try
                            {
                                if (mtext.Contents.IsNullOrWhiteSpace())
                                {
                                    continue;
                                }
                                var spacenterm = DeleteRNString(mtext.Contents ?? "");
                                var values = Regex.Matches(spacenterm, regStr).Cast<Match>()
                                    .Select((Match m) => m.Value);
                                if (!values.Any())
                                {
                                    continue;
                                }
                                // Top-level MText points are only reduced to 2D, because they are
                                // already in current-space coordinates.
                                var aa = mtext.GetMinAndMaxByPoints().Select((Point3d p) => p.Point2d());
                                arrResult.Add(new BlockResult()
                                {
                                    Type = 1,
                                    Keys = values,
                                    ptList1 = aa.ToList()
                                }
                                );
                            }
                            catch (Exception er)
                            {
                                Console.WriteLine(er.ToString());
                            }
                            break;
                        default:
                            {
                                var mtext = "";

                                // Same reading and marker replacement as the nested default
                                // branch, applied to top-level entities.
                                if (tzCommand != null && tzCommand.GetTch_Text(entity.ObjectId, ref mtext))
                                {
                                    var values = Regex
                                        .Matches(mtext.Replace("<换行>", " ").Replace("<换行符>", " ")
                                        , regStr).Cast<Match>()
                                    .Select((Match m) => m.Value);
                                    if (!values.Any())
                                    {
                                        continue;
                                    }
                                    var aa = entity.GetMinAndMaxByPoints().Select((Point3d p) => p.Point2d());
                                    arrResult.Add(new BlockResult()
                                    {
                                        Type = 1,
                                        Keys = values,
                                        ptList1 = aa.ToList()
                                    }
                                    );
                                }
                            }
                            break;

                    }
                }

                /*
                 * 分析提取内容里面是否有标准编号
                 */

                foreach (var one in arrResult)
                {
                    // Each matched string becomes its own StandardInfo, so one text holding two
                    // references gives two rows with the same Points.
                    foreach (var key in one.Keys)
                    {
                        var stdEnt = new StandardInfo()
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
                            ParaStartEnd = 0
                        };

                        // Points are stored as "x,y" pairs joined by "|". For example, the points
                        // (1,2) and (3,4) give "1,2|3,4".
                        if (one.ptList1 != null && one.ptList1.Count() > 0)
                        {
                            stdEnt.Points = string.Join("|", one.ptList1.Select(x => x.X + "," + x.Y).ToArray());
                        }

                        // Matches that StandardHelper cannot split into code, name and year are
                        // skipped without notice.
                        var msg = StandardHelper.GetStandardCodeAndName(stdEnt.Content);
                        if (!msg.IsSuccess)
                        {
                            continue;
                        }
                        stdEnt.Name = msg.Name;
                        stdEnt.Code = msg.Code;
                        stdEnt.YearCode = msg.YearCode;

                        if (IsStandardContent(stdEnt))
                        {
                            stdEnt.Visable = true;
                            // The list holds the same object, so the Explain and Tuijian values
                            // set afterwards are visible through it too.
                            lstStandardInfo.Add(stdEnt);

                            stdEnt.Explain = "";
                            stdEnt.Tuijian = "";
                            // Each accepted entry is saved on its own with a new Id from
                            // IdProvider.NextLong.
                            _dataService.AddStd(stdEnt);
                        }
                    }
                }
                // The loops above never set a message, so the empty string is the only value
                // returned.
                return "";
            }
        }

        #region Fields
        /// <summary>
        /// Created in the constructor. Used for InitFile on the document and AddStd on each
        /// accepted standard.
        /// </summary>
        private IDataService _dataService;
        private ICurrentUser _currentUser;
        /// <summary>
        /// Target of every BeginInvoke, so progress updates and the final callback run on this
        /// form's thread.
        /// </summary>
        private frmStandardStart _frmParent;

        /// <summary>
        /// Grows with each accepted standard and is never cleared in this class, so running
        /// AnalysisDocument again on the same instance appends to the earlier results.
        /// </summary>
        IList<StandardInfo> lstStandardInfo = new List<StandardInfo>();
        #endregion

        #region 委托
        /// <summary>
        /// Gets an anonymous object with Progress and Message through BeginInvoke.
        /// </summary>
        private readonly Action<object> _updateProgress;
        /// <summary>
        /// Called with true and "" on success, or with false and the exception message on failure.
        /// Its return value is not used.
        /// </summary>
        private readonly Func<bool, string, string> _callback;

        #endregion

    }
}
