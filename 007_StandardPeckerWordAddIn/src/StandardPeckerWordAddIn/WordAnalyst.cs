/*
 * Finds standard references in the active Word document or the current selection and stores each
 * one as a StandardInfo record. AnalysisDocument registers the file, splits the text at '\r' and
 * passes each paragraph to MatchDataInParagraph with its absolute start offset. That method runs
 * the hyperlink pattern, parses each match into code, name and year, and filters it through Check
 * before saving. It then merges paired rows in changedList. Progress and the final result go back
 * to the form through BeginInvoke with the two delegates given to the constructor.
 */
using Lorrazo.StandardPecker.DataServices.Entity;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.Modules;
using Serilog;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Lorrazo.StandardPecker.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace StandardPeckerWordAddIn
{
    public class WordAnalyst
    {
        /// <summary>
        /// Collects every accepted match across all paragraphs and all calls; it is never cleared
        /// here.
        /// </summary>
        private IList<StandardInfo> _stdInfoList = new List<StandardInfo>();
        private IList<StandardInfo> changedList = new List<StandardInfo>();
        private IDataService _dataService;
        private ICurrentUser _currentUser;
        private readonly Action<object> _updateProgress;
        private readonly Func<bool, string, string> _taskCallBack;
        /// <summary>
        /// The form used to marshal callbacks; when it is a FrmPrivateStart, enterprise prefixes
        /// and regex settings are used.
        /// </summary>
        private StandardFormBase uc;
        public WordAnalyst(StandardFormBase uc, Action<object> updateProgress, Func<bool, string, string> taskCallBack)
        {
            this.uc = uc;
            this._updateProgress = updateProgress;
            this._taskCallBack = taskCallBack;
            this._dataService = new DataService();
            this._currentUser = new CurrentUser();
        }

        /// <summary>
        /// 选中指定标准文本
        /// </summary>
        /// <param name="std"></param>
        public void SelectRange(StandardInfo std)
        {
            // Adds the paragraph's offset in the document to the match's offset inside the
            // paragraph, giving a document position; for example, a paragraph starting at 120 with
            // a match at 5 selects from 125 for Length characters.
            var index = std.ParaStartIndex + std.StartIndex;
            Varaint.wdapp.ActiveDocument.Range(index, index + std.Length).Select();
        }
        /// <summary>
        /// 通过正则表达式获取字符串
        /// </summary>
        /// <param name="text">被匹配的原字符串</param>
        /// <param name="pattern">正则表达式</param>
        /// <param name="index">获取Index下标的value 第几个，下标0开始</param>
        /// <returns></returns>
        public string GetByRegex(string text, string pattern, int index = 0)
        {
            // Returns the match at position index, or "" when there are fewer matches; for
            // example, text "a1b2" with pattern "\d" and index 1 gives "2".
            MatchCollection mc = Regex.Matches(text, pattern);
            if (index < mc.Count)
            {
                return mc[index].Value;
            }
            return "";
        }
        /// <summary>
        /// Returns false to drop a candidate; the checks run in order, so the exclusion rules on
        /// Name and Code win over the enterprise-prefix acceptance.
        /// </summary>
        private bool Check(StandardInfo std)
        {
            var StartPreFix = Varaint.StartPreFix;
            if (std.Name.IndexOf("编辑") > -1)
            {
                return false;
            }
            if (std.Name.EndsWith("可用"))
            {
                return false;
            }
            if (std.Name.EndsWith("挖掘"))
            {
                return false;
            }
            if (std.Code.IndexOf("About") > -1)
            {
                return false;
            }
            if (std.Code.IndexOf("Contributor") > -1)
            {
                return false;
            }
            // 企业标准检查：以企业前缀开头的标准号保留
            if (uc is FrmPrivateStart && Varaint.EnterpriseSettings?.PreFixedData?.Any(x => std.Code.StartsWith(x)) == true)
            {
                return true;
            }
            // Codes of length 3 or more must begin with two letters; codes of length 1 or 2 fall
            // through to the length check.
            if (std.Code.Length > 2 && !Regex.IsMatch(std.Code.Substring(0, 2), "[a-zA-Z]{2}"))
            {
                return false;
            }
            // The first two characters must begin some entry of Varaint.StartPreFix; for example,
            // code "GB 123" is kept only if an entry starting with "GB" exists.
            if (std.Code.Length > 2 && StartPreFix.FirstOrDefault(X => X.StartsWith(std.Code.Substring(0, 2))) == null)
            {
                return false;
            }
            // Also rejects an empty Code.
            if (std.Code.Length < 3)
            {
                return false;
            }
            return true;
        }
        private string MatchDataInParagraph(string text, int paraIndex, string file, int paraStartIndex)
        {
            try
            {
                // The enterprise variant of the pattern is built only when settings exist and the
                // form is FrmPrivateStart.
                var hyperPattern = StandardHelper.GetHyperPattern(Varaint.EnterpriseSettings != null && uc is FrmPrivateStart, Varaint.EnterpriseSettings?.RegexData);
                MatchCollection hyperList = Regex.Matches(text, hyperPattern);

                for (int i2 = 0; i2 < hyperList.Count; i2++)
                {
                    try
                    {

                        // Name, Code and YearCode start empty and are filled from the parse
                        // result; StartIndex is relative to the paragraph, and ParaStartIndex
                        // holds the paragraph's document offset.
                        StandardInfo std = new StandardInfo
                        {
                            Id = IdProvider.NextLong(),
                            File = file,
                            Content = hyperList[i2].Value,
                            Name = "",
                            YearCode = "",
                            Code = "",
                            TableIndex = -1,
                            StartIndex = hyperList[i2].Index,
                            Length = hyperList[i2].Length,
                            ParaIndex = paraIndex,
                            ParaStartIndex = paraStartIndex,
                            ParaStartEnd = 0
                        };

                        StandardStructResult p_title = StandardHelper.GetStandardCodeAndName(std.Content, Varaint.EnterpriseSettings, uc is FrmPrivateStart);
                        if (!p_title.IsSuccess)
                        {
                            // Matches whose code and name cannot be parsed are skipped silently.
                            continue;
                        }
                        std.Name = p_title.Name;
                        std.Code = p_title.Code;
                        std.YearCode = p_title.YearCode;

                        if (!Check(std))
                        {
                            continue;
                        }
                        std.Visable = true;
                        _stdInfoList.Add(std);
                        std.Explain = "";
                        std.Tuijian = "";
                        _dataService.AddStd(std);
                    }
                    catch (Exception e)
                    {
                        // The rethrow ends the loop and reaches the outer catch, so the rest of
                        // this paragraph's matches and the merge step are skipped and the message
                        // is returned.
                        Log.Logger.Error($"MatchData:{e.Message}");
                        throw;
                    }
                }


                // Rows sharing a RowIndex are joined in pairs: a row with only a code takes the
                // name of the next row if that row has only a name, and the reverse. For example,
                // rows {Code "X"} and {Name "Y"} become one row with Code X, Name Y and NextId
                // pointing to the second row, which is then hidden.
                foreach (var item in changedList.GroupBy(x => x.RowIndex))
                {
                    for (int i = 0; i < item.Count(); i++)
                    {
                        var std = item.ElementAt(i);
                        // Stops the whole group at the first row that already has both values, or
                        // at the last row, because there is no next row to join.
                        if ((!string.IsNullOrWhiteSpace(std.Name) && !string.IsNullOrWhiteSpace(std.Code)) || (i + 1) >= item.Count())
                        {
                            break;
                        }
                        var next = item.ElementAt(i + 1);
                        var Name = "";
                        var Code = "";
                        long nextId = 0;
                        if (string.IsNullOrWhiteSpace(std.Name))
                        {
                            Code = std.Code;
                            if (!string.IsNullOrWhiteSpace(next.Name) && string.IsNullOrWhiteSpace(next.Code))
                            {
                                Name = next.Name;
                                nextId = next.Id;
                            }
                        }
                        else
                        {
                            Name = std.Name;
                            if (string.IsNullOrWhiteSpace(next.Name) && !string.IsNullOrWhiteSpace(next.Code))
                            {
                                Code = next.Code;
                                nextId = next.Id;
                            }
                        }
                        // Updates only when both values were found and a partner row was chosen.
                        if (!string.IsNullOrWhiteSpace(Code) && !string.IsNullOrWhiteSpace(Name) && nextId > 0)
                        {
                            DataProvider.fsql.Update<StandardInfo>().Set(x => x.Code, Code).Set(x => x.Name, Name).Set(x => x.NextId, nextId).Where(x => x.Id == std.Id).ExecuteAffrows();
                            DataProvider.fsql.Update<StandardInfo>().Set(x => x.Visable, false).Where(x => x.Id == nextId).ExecuteAffrows();
                        }
                    }
                }
                // An empty string tells the caller that the paragraph succeeded.
                return "";
            }
            catch (Exception ex)
            {
                Log.Logger.Error($"段落分析失败：\r\n段落：{paraIndex}{Utils.CutString(text, 20)}\r\n{ex.Message}");
                // Returns the error text rather than throwing, so the remaining paragraphs are
                // still analysed.
                return ex.Message;
            }
        }


        public void AnalysisDocument()
        {
            try
            {
                Stopwatch stopwatch = Stopwatch.StartNew(); // 创建StopWatch实例并开启计时器
                Varaint.wdapp.ScreenUpdating = false;

                uc.BeginInvoke(_updateProgress, new { Progress = 2, Message = "开始标准分析" });
                // The file Id is the MD5 of the full path, the same value later stored in each
                // record's File, which ties the records to this file entry.
                _dataService.InitFile(new DocFileInfo { Id = SecurityUtil.MD5(Varaint.wdapp.ActiveDocument.FullName), Path = Varaint.wdapp.ActiveDocument.FullName, Name = Varaint.wdapp.ActiveDocument.Name, CreateTime = DateTime.Now, LastCheckTime = DateTime.Now, UserId = _currentUser.Id ?? default });
                var docText = "";
                if (uc.isArea)
                {
                    if (Varaint.wdapp.Selection.Range.Text.IsNullOrWhiteSpace())
                    {
                        uc.BeginInvoke(_taskCallBack, false, "请先选中一段文字，再进行标准分析");
                        // Ends without analysing and reports a failed result to the form when the
                        // selection holds no text.
                        return;
                    }
                    var startRange = Varaint.wdapp.Selection.Start;
                    var endRange = Varaint.wdapp.Selection.End;
                    docText = Varaint.wdapp.ActiveDocument.Range(startRange, endRange).Text;
                }
                else
                {
                    var endRange = Varaint.wdapp.ActiveDocument.Content.End;
                    docText = Varaint.wdapp.ActiveDocument.Range(0, endRange).Text;
                }
                // 按段落（Word 以 \r 分段）逐段匹配，匹配不跨段
                var re = "";
                // In selection mode, offsets start at the selection start, so stored positions
                // stay absolute in the document, while paragraph indexes count from the selection.
                var paraStart = uc.isArea ? Varaint.wdapp.Selection.Start : 0;
                var paras = docText.Split('\r');
                var file = SecurityUtil.MD5(Varaint.wdapp.ActiveDocument.FullName);
                // Adds 1 for the '\r' removed by Split; for example, paragraphs "ab" and "cde"
                // start at 0 and 3.
                for (int p = 0; p < paras.Length; paraStart += paras[p].Length + 1, p++)
                    re += MatchDataInParagraph(paras[p], p, file, paraStart);

                // Any paragraph error turns into one generic exception, which the catch below
                // passes to the form as a failed result.
                if (re.IsNotNullOrWhiteSpace())
                {
                    Log.Logger.Error("标准分析出错" + Varaint.wdapp.ActiveDocument.FullName + ",原因：" + re);
                    throw new Exception("标准分析出错，错误原因请联系管理人员");
                }
                uc.BeginInvoke(_updateProgress, new { Progress = 10, Message = "结构化数据录入完成" });
                Console.WriteLine("标准分析结束:{0}", stopwatch.ElapsedMilliseconds);
                uc.BeginInvoke(_taskCallBack, true, "");
            }
            catch (Exception e)
            {
                if (uc.IsHandleCreated) uc.BeginInvoke(_taskCallBack, false, e.Message);// 窗体已关闭时不再回调
                Varaint.wdapp.ScreenUpdating = true;


            }
        }
    }
}
