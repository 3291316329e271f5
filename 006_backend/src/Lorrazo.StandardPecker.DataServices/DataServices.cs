/*
 * Stores standard and law references found in documents, grades each against lookup results, and
 * reads the graded rows back, all through the shared DataProvider.fsql instance. InitFile
 * registers a document and deletes that document's earlier standard and law rows, so it runs
 * before AddStd and AddLaw insert the new items for a re-check. UpdateResult and UpdateLawResult
 * match each stored item to a query result by Id and build a set of tags and a set of notes. They
 * write these back as '/'-joined strings, along with the recommended code and name, plain text and
 * colour-compared text. The Get methods return what these writes left, and ClearAll wipes
 * standards and laws plus documents older than five days.
 */
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices.Entity;
using FreeSql;
using Serilog;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Lorrazo.StandardPecker.DataServices
{
    /// <summary>
    /// Holds no state of its own: every method goes straight to DataProvider.fsql, so any two
    /// instances read and change the same tables.
    /// </summary>
    public class DataService : IDataService
    {
        public DataService() { }
        #region 标准
        /// <summary>
        /// Inserts the item as the caller built it, including its File and Id; this method makes no
        /// duplicate check.
        /// </summary>
        public void AddStd(StandardInfo d)
        {
            DataProvider.fsql.Insert(d).ExecuteAffrows();
        }

        /// <summary>
        /// Rough name-similarity test used by UpdateResult. It returns true when the lengths differ
        /// by five or more. Otherwise it counts the characters of the shorter string that appear
        /// nowhere in the longer one and returns true at five or more. Example: "ABCDEFG" against
        /// "ABCXYZW" has no length gap, and D, E, F and G are missing from the second string, so
        /// the count is 4 and the result is false.
        /// </summary>
        public bool DiffersMuch(string s1,string s2)
        {
            // A gap of five characters decides the answer at once, before any per-character scan.
            if (Math.Abs(s1.Length-s2.Length)>=5)
            {
                return true;
            }
            // When the lengths are equal, s1 is scanned as the shorter string.
            var longer = s2;
            var shorter = s1;
            if(s1.Length>s2.Length)
            {
                longer = s1;
                shorter = s2;
            }
            var count = 0;
            for (int i = 0; i < shorter.Length; i++)
            {
                // This is a membership test only: position and repetition are ignored, so "AAB"
                // against "BAA" counts zero misses.
                if(longer.IndexOf(shorter[i])==-1)
                {
                    count++;
                }
            }
            return count >= 5;

        }

        /// <summary>
        /// For each stored standard, finds the query result with the same Id and takes one of four
        /// paths: no result and no latest edition; a latest edition only; an item without a code (a
        /// name-only match); or the full code-and-name comparison. Every path writes Tags and
        /// Explain, and the last three also write the recommended code, name, plain text (Tuijian)
        /// and comparison text (Tuijian_RTF). Items with no matching result get a not-found or
        /// semantic tag. checkTime only feeds the day count up to the latest edition's ActiveTime,
        /// and isE adds the E-edition marker to Explain.
        /// </summary>
        public void UpdateResult(
    IList<StandardInfo> queryItms,
    DateTime? checkTime,
    IList<StandardQueryResultDTO> resItems,
    bool isE = false)
        {
            foreach (var item in queryItms)
            {
                // The first result with a matching Id wins, and later duplicates in resItems are
                // ignored. Each item scans the whole result list.
                var q = resItems.FirstOrDefault(x => x.Id == item.Id);
                if (q != null)
                {
                    // The sets drop duplicate tags and notes. Both are joined with '/' when
                    // written.
                    var tags = new HashSet<string>();
                    var explain = new HashSet<string>();
                    // info2 becomes Tuijian (plain recommended text) and info becomes Tuijian_RTF
                    // (comparison text). Both are written empty unless a branch fills them.
                    var info2 = "";
                    var info = "";

                    // No current match and no latest edition: only Tags and Explain are updated,
                    // and the recommended columns are not touched by this write.
                    if (q.Result == null && q.Latest == null)
                    {
                        // An item with a code is marked not found. An item without a code was
                        // looked up by name only, so it gets the semantic tag instead. item.Tags
                        // is also changed in memory.
                        if (item.Code.IsNotNullOrWhiteSpace())
                            item.Tags = StandardName.StandardNotFound+"-没有找到标准";
                        else
                            item.Tags = StandardName.StandardSemantic;

                        if (isE)
                            explain.Add(StandardName.StandardEEdition);// E版
                        // Codes that begin with the XgName prefix get an extra note. The blank
                        // check runs first, so StartsWith never runs on a null code.
                        if (item.Code.IsNotNullOrWhiteSpace() && item.Code.StartsWith(StandardName.XgName))
                            explain.Add("未找到时效，可能为修改单号但未系统化管理，修改单:XG");

                        DataProvider.fsql.Update<StandardInfo>()
                            .Set(x => x.Tags, item.Tags)
                            .Set(x => x.Explain, string.Join("/", explain).Trim('/'))
                            .Where(x => x.Id == item.Id)
                            .ExecuteAffrows();
                    }
                    else if (q.Result == null && q.Latest != null)
                    {
                        // Only a newer edition was found, so the item is obsolete. The note names
                        // the latest edition's title, code and active time, and the days from
                        // checkTime to that time. Example: an ActiveTime ten days after checkTime
                        // gives 10, and a null on either side leaves the day count empty.
                        tags.Add(StandardName.Standard_Obsolete);
                        explain.Add(
                            $"{StandardName.Standard_Latest}-{q.Latest.Title}{q.Latest.Code}-时效性:{q.Latest.ActiveTime}-是否在14天有效期-{(q.Latest.ActiveTime - checkTime)?.Days}天有效");

                        // Result is null here, so the recommended code and name are written as
                        // empty strings, and so are info and info2.
                        DataProvider.fsql.Update<StandardInfo>()
                            .Set(x => x.Tuijian_RTF, info)
                            .Set(x => x.Tuijian_Code, q?.Result?.Code ?? "")
                            .Set(x => x.Tuijian_Name, q?.Result?.Title ?? "")
                            .Set(x => x.Tags, string.Join("/", tags))
                            .Set(x => x.Explain, string.Join("/", explain).Trim('/'))
                            .Set(x => x.Tuijian, info2)
                            .Where(x => x.Id == item.Id)
                            .ExecuteAffrows();
                    }
                    else if (item.Code.IsNullOrWhiteSpace())
                    {
                        // Item without a code: the recommended text comes from the found result
                        // alone, because there is no item code to compare with.
                        info2 = $"{q.Result.Title}{q.Result.Code}{q.Result.ActiveTime}{q.Result.State}";
                        // IsValidStandard chooses between the current and obsolete tags. Only an
                        // obsolete result carries its own Explain into the notes.
                        if (q.Result.IsValidStandard())
                            tags.Add(StandardName.StandardNow);
                        else
                        {
                            tags.Add(StandardName.Standard_Obsolete);
                            if (!string.IsNullOrWhiteSpace(q.Result.Explain))
                                explain.Add(q.Result.Explain);
                        }

                        // The semantic tag is added on both outcomes, so the written Tags always
                        // hold two values here.
                        tags.Add(StandardName.StandardSemantic);

                        // Result is non-null on this path, because both null-Result cases were
                        // handled above.
                        DataProvider.fsql.Update<StandardInfo>()
                            .Set(x => x.Tuijian_RTF, info)
                            .Set(x => x.Tuijian_Code, q?.Result?.Code)
                            .Set(x => x.Tuijian_Name, q?.Result?.Title)
                            .Set(x => x.Tags, string.Join("/", tags))
                            .Set(x => x.Explain, string.Join("/", explain).Trim('/'))
                            .Set(x => x.Tuijian, info2)
                            .Where(x => x.Id == item.Id)
                            .ExecuteAffrows();
                    }
                    else
                    {
                        // Full comparison path: the item has a code and Result is non-null. The
                        // query's own note (SK information) goes in first.
                        explain.Add(q.Explain);//SK信息
                        // The plain text uses the code after RemoveXG. q.Result.Code itself is
                        // reassigned only later, for a new code or a GB/T match.
                        info2 = $"{q.Result.Title}{q.Result.Code.RemoveXG()}{q.Result.ActiveTime}{q.Result.State}";

                        //核查对象应为修改了的对象，核对代码应为修改后的代码，所以修改代码需要为核对代码
                        try
                        {
                            // Both names go through FormatStdName and then CleanSpace before
                            // DiffersMuch. The name-led check below runs only when the item has a
                            // name and the two names are close.
                            if (item.Name.IsNotNullOrWhiteSpace() && !DiffersMuch(q.Result.Title.FormatStdName().CleanSpace(), item.Name.FormatStdName().CleanSpace()))
                            {
                                tags.Clear();
                                // A result with CommandMode below 200 must also agree with the
                                // item on the code id from ToCodeId. At 200 or more no code check
                                // runs here, and the good tag follows directly.
                                if (q.Result.CommandMode < 200)
                                {
                                    // Codes that start with "-XG" are compared with that marker
                                    // removed from both sides. Other codes are compared after
                                    // RemoveFC is applied to their code ids.
                                    if (q.Result.Code.StartsWith("-XG"))
                                    {
                                        if (StandardExtensionsEx.ToCodeId(item.Code.Replace("-XG", "")) != StandardExtensionsEx.ToCodeId(q.Result.Code.Replace("-XG", "")))
                                        {
                                            tags.Add(StandardName.SituBad);
                                        }
                                    }
                                    else if (StandardExtensionsEx.RemoveFC(StandardExtensionsEx.ToCodeId(item.Code), "不需要返回") != StandardExtensionsEx.RemoveFC(StandardExtensionsEx.ToCodeId(q.Result.Code), "不需要返回"))
                                    {
                                        tags.Add(StandardName.SituBad);
                                    }
                                }

                                // Good is the default whenever no bad tag was set. The high-match
                                // note added with it can be removed again near the end of the
                                // method.
                                if (!tags.Contains(StandardName.SituBad))
                                {
                                    tags.Add(StandardName.SituGood);
                                    explain.Add("与修改依据匹配程度高");
                                }

                                // One of the two tags is always present at this point, so this
                                // path always builds the comparison text, using the item's name
                                // and code as the reference.
                                if (tags.Contains(StandardName.SituBad) || tags.Contains(StandardName.SituGood))
                                {
                                    info = $"{(item.Name.IsNotNullOrWhiteSpace() ? q.Result.Title.CompareStr(item.Name, StrCompare2ColorTool.NameColor) : q.Result.Title)}{(item.Code.IsNotNullOrWhiteSpace() ? q.Result.Code.CompareStr(item.Code, StrCompare2ColorTool.CodeColor) : q.Result.Code)}{q.Result.ActiveTime}{q.Result.State}";
                                }

                            }
                            // Second classification, on the code and separate from the name check
                            // above. The tests run in this order: obsolete, exact code-id match,
                            // match after RemoveFC, an NyName-prefixed result whose id matches
                            // once "-XG" is dropped, and otherwise a code mismatch.
                            if (!q.Result.IsValidStandard())
                            {
                                tags.Add(StandardName.Standard_Obsolete);
                                // The plain text for an obsolete result leaves out ActiveTime.
                                info2 = $"{q.Result.Title}{q.Result.Code.RemoveXG()}{q.Result.State}";
                                if (!string.IsNullOrWhiteSpace(q.Result.Explain))
                                    explain.Add(q.Result.Explain);
                            }
                            else if (StandardExtensionsEx.ToCodeId(item.Code) == StandardExtensionsEx.ToCodeId(q.Result.Code))
                            {
                                // Same code id and a current result with a NewCode: the new code
                                // replaces Result.Code, and that later becomes Tuijian_Code. A
                                // FormatCode difference from the item is tagged as a mistake.
                                if (q.Result.NewCode.IsNotNullOrWhiteSpace() && q.Result.State == StdStateEnum.现行)
                                {
                                    //我们认为现行标准的新编号是合理的
                                    //如果存在新编号
                                    q.Result.Code = q.Result.NewCode;
                                    //检查该新编号是不是和条目的编号一致，如果不一致，需要注明
                                    if (item.Code.FormatCode() != q.Result.Code.FormatCode())
                                        tags.Add(StandardName.Standard_Mistake);
                                }
                                else
                                {
                                    // The year-code and year-version comparisons may each return
                                    // null. Only non-null results merge their tags and notes into
                                    // the sets.
                                    CompareResultDTO yearCodeResult = StandardExtensionsEx.CompareYearCode(item.Code, q.Result.Code);
                                    if (yearCodeResult != null)
                                    {
                                        explain = explain.Concat(yearCodeResult.Explain).ToHashSet();
                                        tags = tags.Concat(yearCodeResult.Tags).ToHashSet();
                                    }
                                    CompareResultDTO yearVersionResult = StandardExtensionsEx.CompareYearVersion(item.Code, q.Result.Code);
                                    if (yearVersionResult != null)
                                    {
                                        explain = explain.Concat(yearVersionResult.Explain).ToHashSet();
                                        tags = tags.Concat(yearVersionResult.Tags).ToHashSet();
                                    }
                                    // If the item's code carries a year and still differs from the
                                    // result's code once the year is removed from both, it is
                                    // tagged bad.
                                    if (item.Code.ToStandardCode().GetStdYearCode().IsNotNullOrWhiteSpace() && q.Result.Code.ToStandardCode().RemoveYearCodeByFlag() != item.Code.ToStandardCode().RemoveYearCodeByFlag())
                                        tags.Add(StandardName.SituBad);
                                }

                            }
                            else if (StandardExtensionsEx.RemoveFC(StandardExtensionsEx.ToCodeId(item.Code), "不需要返回") == StandardExtensionsEx.RemoveFC(StandardExtensionsEx.ToCodeId(q.Result.Code), "不需要返回"))
                            {
                                // The ids are equal after RemoveFC. This is recorded as a match by
                                // comparison, followed by the same year checks as the exact-id
                                // case.
                                explain.Add("修改依据与搜索结果匹配");
                                tags.Add(StandardName.GoodOfCompare);

                                CompareResultDTO yearCodeResult = StandardExtensionsEx.CompareYearCode(item.Code, q.Result.Code);
                                if (yearCodeResult != null)
                                {
                                    explain = explain.Concat(yearCodeResult.Explain).ToHashSet();
                                    tags = tags.Concat(yearCodeResult.Tags).ToHashSet();
                                }
                                CompareResultDTO yearVersionResult = StandardExtensionsEx.CompareYearVersion(item.Code, q.Result.Code);
                                if (yearVersionResult != null)
                                {
                                    explain = explain.Concat(yearVersionResult.Explain).ToHashSet();
                                    tags = tags.Concat(yearVersionResult.Tags).ToHashSet();
                                }
                            }
                            else if (item.Code.IsNotNullOrWhiteSpace() && q.Result.Code.StartsWith(StandardName.NyName) && StandardExtensionsEx.ToCodeId(item.Code) == StandardExtensionsEx.ToCodeId(q.Result.Code.Replace("-XG", "")))
                            {
                                // An NyName-prefixed result whose id matches once "-XG" is dropped
                                // gets the full-name good tag, then the same year checks.
                                tags.Add(StandardName.SituGood_FullName);

                                CompareResultDTO yearCodeResult = StandardExtensionsEx.CompareYearCode(item.Code, q.Result.Code);
                                if (yearCodeResult != null)
                                {
                                    explain = explain.Concat(yearCodeResult.Explain).ToHashSet();
                                    tags = tags.Concat(yearCodeResult.Tags).ToHashSet();
                                }
                                CompareResultDTO yearVersionResult = StandardExtensionsEx.CompareYearVersion(item.Code, q.Result.Code);
                                if (yearVersionResult != null)
                                {
                                    explain = explain.Concat(yearVersionResult.Explain).ToHashSet();
                                    tags = tags.Concat(yearVersionResult.Tags).ToHashSet();
                                }
                            }
                            else
                            {
                                // No code agreement at all. The CommandMode threshold of 200
                                // chooses between the two mismatch tags. Choosing SituCode also
                                // skips the GB/T and Content checks further down.
                                if(q.Result.CommandMode<200)
                                {
                                    tags.Add(StandardName.SituCode);
                                }
                                else
                                {
                                    tags.Add(StandardName.SituCodeMismatch);
                                }
                            }

                            // The title check runs for every item on the full path, whatever the
                            // name-led result was. Both sides get FormatStdName and then
                            // CleanSpace, the same order as before DiffersMuch.
                            string itemName = StandardExtensionsEx.CleanSpace(item.Name.FormatStdName());
                            string resultName = StandardExtensionsEx.CleanSpace(q.Result.Title.FormatStdName());
                            if (item.Name.IsNotNullOrWhiteSpace() && itemName != resultName)
                            {
                                tags.Add(StandardName.SituTitle);
                            }
                            // When a newer edition exists, the item is tagged corrected if its
                            // standard code equals the result's, and replaced otherwise. If the
                            // item's code matches the latest edition, the corrected tag is
                            // dropped, and an exact FormatCode match also drops Status_Mismatch.
                            if (q.Latest != null)
                            {
                                if (item.Code != null && item.Code.ToStandardCode() == q.Result.Code.ToStandardCode())
                                    tags.Add(StandardName.Standard_Corrected);
                                else
                                    tags.Add(StandardName.Standard_Replaced);
                                if (item.Code.ToStandardCode() == q.Latest.Code.ToStandardCode())
                                {
                                    tags.Remove(StandardName.Standard_Corrected);
                                    if (item.Code.FormatCode() == q.Latest.Code.FormatCode())
                                    {
                                        tags.Remove(StandardName.Status_Mismatch);
                                    }
                                }

                                // The first note containing "@" is removed before the
                                // latest-edition note is added, so that one note gives way to it.
                                var dq = explain.FirstOrDefault(x => x.IndexOf("@") > -1);
                                if (dq.IsNotNullOrWhiteSpace())
                                {
                                    explain.Remove(dq);
                                }
                                explain.Add(
                                    $"{StandardName.Standard_Latest}-{q.Latest.Title}{q.Latest.Code}-时效性:{q.Latest.ActiveTime}-是否在14天有效期-{(q.Latest.ActiveTime - checkTime)?.Days}天有效");
                            }
                            // FirstOrDefault yields null when SituCode is absent, so this block
                            // runs only if the code-mismatch tag was not chosen.
                            if (tags.FirstOrDefault(x => x == StandardName.SituCode) == null)
                            {
                                // A result code of GB/T followed directly by digits is tagged
                                // current and has RemoveXG applied to the stored code. Example:
                                // "GB/T1234" matches, but "GB/T 1234" with a space does not.
                                if (Regex.IsMatch(q.Result.Code, @"^GB\/T\d+"))
                                {
                                    tags.Add(StandardName.StandardNow);
                                    q.Result.Code = q.Result.Code.RemoveXG();
                                }
                                // The comparison text is rebuilt only for not-found or obsolete
                                // tags, and it replaces any text built by the name check.
                                if (tags.Contains(StandardName.StandardNotFound) || tags.Contains(StandardName.Standard_Obsolete))
                                {
                                    info = $"{(item.Name.IsNotNullOrWhiteSpace() ? q.Result.Title.CompareStr(item.Name, StrCompare2ColorTool.NameColor) : q.Result.Title)}{(item.Code.IsNotNullOrWhiteSpace() ? q.Result.Code.CompareStr(item.Code, StrCompare2ColorTool.CodeColor) : q.Result.Code)}{q.Result.ActiveTime}{q.Result.State}";
                                }

                                // This year-version check compares item.Content rather than
                                // item.Code, and only its tags are kept.
                                var cyv = StandardExtensionsEx.CompareYearVersion(item.Content, q.Result.Code);
                                if (cyv != null)
                                {
                                    tags = tags.Concat(cyv.Tags).ToHashSet();
                                }
                            }

                            // An empty set becomes NoResult here, so this path never writes an
                            // empty Tags value.
                            if (tags == null || tags.Count == 0)
                            {
                                tags.Add(StandardName.NoResult);
                            }
                        }
                        catch (Exception ex)
                        {

                            throw ex;
                        }
                        try
                        {

                            // This applies when the tags hold both OldGoodName and "CompareC", a
                            // latest edition exists, and the item's formatted code and name equal
                            // the latest's. In that case OldGoodName is dropped, along with the
                            // two match notes added earlier.
                            if (tags.Contains(StandardName.OldGoodName) && tags.Contains("CompareC") && q.Latest!=null && item.Code.IsNotNullOrWhiteSpace() && item.Name.IsNotNullOrWhiteSpace()
                                && item.Code.FormatCode() == q.Latest.Code.FormatCode() && item.Name.FormatStdName() ==  q.Latest.Title.FormatStdName())
                            {
                                //最接近结果吗
                                tags.Remove(StandardName.OldGoodName);

                                if(explain.Contains("与修改依据匹配程度高"))
                                {
                                    explain.Remove("与修改依据匹配程度高");
                                }
                                if (explain.Contains("修改依据与搜索结果匹配"))
                                {
                                    explain.Remove("修改依据与搜索结果匹配");
                                }

                            }

                            // A corrected tag is folded into a leading SituBad. A new set starts
                            // with SituBad, then takes every other tag except the corrected one.
                            // If SituBad is already the first tag, nothing is rebuilt and the
                            // corrected tag stays.
                            if (tags.Contains(StandardName.Standard_Corrected) && tags.FirstOrDefault() != StandardName.SituBad)
                            {
                                var tagTemp = new HashSet<string>();
                                tagTemp.Add(StandardName.SituBad);
                                foreach (var item2 in tags)
                                {
                                    if (item2 != StandardName.Standard_Corrected)
                                    {
                                        tagTemp.Add(item2);
                                    }

                                }
                                tags = tagTemp;
                            }
                            // The same fold for the replaced tag. It runs when replaced is present
                            // and SituBad is not the first tag.
                            if (tags.Contains(StandardName.Standard_Replaced) && tags.FirstOrDefault() != StandardName.SituBad)
                            {
                                var tagTemp = new HashSet<string>();
                                tagTemp.Add(StandardName.SituBad);
                                foreach (var item2 in tags)
                                {
                                    if (item2 != StandardName.Standard_Replaced)
                                    {
                                        tagTemp.Add(item2);
                                    }
                                }
                                tags = tagTemp;
                            }

                            // tagStr is fixed here, and nothing after this line changes what goes
                            // into Tags.
                            var tagStr = string.Join("/", tags);
                            // When the whole tag string is exactly NoResult or obsolete, the plain
                            // text is rebuilt without ActiveTime.
                            if (tagStr == StandardName.NoResult || tagStr == StandardName.Standard_Obsolete)
                            {
                                if (q.Result != null)
                                {
                                    info2 = $"{q.Result.Title}{q.Result.Code.RemoveXG()}{q.Result.State}";
                                }
                            }

                            // Drops blank notes, such as an empty q.Explain, before the join.
                            explain = explain.Where(x => !string.IsNullOrWhiteSpace(x)).ToHashSet();

                            // A note containing "SK检索状态出错" and a colon is split into two notes:
                            // the text before the first colon, and the text from the first "C_"
                            // onward. Example: "A:xC_y" becomes "A" and "C_y".
                            var situbad = explain?.FirstOrDefault(x => x.IndexOf("SK检索状态出错") > -1 && x.IndexOf(":") > -1);
                            if (situbad.IsNotNullOrWhiteSpace())
                            {
                                explain.Remove(situbad);
                                explain.Add(situbad.Substring(0, situbad.IndexOf(":")));
                                explain.Add(situbad.Remove(0, situbad.IndexOf("C_")));
                            }


                            // Tuijian_Code goes through RemoveXG. Tuijian_RTF and Tuijian were
                            // built from the codes as they stood when each text was made.
                            DataProvider.fsql.Update<StandardInfo>()
                                .Set(x => x.Tuijian_RTF, info)
                                .Set(x => x.Tuijian_Code, q?.Result?.Code.RemoveXG())
                                .Set(x => x.Tuijian_Name, q?.Result?.Title)
                                .Set(x => x.Tags, tagStr)
                                .Set(x => x.Explain, string.Join("/", explain).Trim('/'))
                                .Set(x => x.Tuijian, info2)
                                .Where(x => x.Id == item.Id)
                                .ExecuteAffrows();
                        }
                        catch (Exception ex)
                        {

                            throw ex;
                        }

                    }
                }
                else
                {
                    // No result with this Id. This set can only hold the E-edition marker, and it
                    // is written to Explain, not Tags.
                    var tags = new HashSet<string>();
                    if (item.Code.IsNotNullOrWhiteSpace())
                    {
                        if (isE)
                        {
                            tags.Add(StandardName.StandardEEdition);//E版
                        }
                        item.Tags = StandardName.StandardNotFound+"-没有检索结果";
                    }
                    else
                    {
                        item.Tags = StandardName.StandardSemantic;
                    }

                    DataProvider.fsql.Update<StandardInfo>()
                        .Set(x => x.Tags, item.Tags)
                        .Set(x => x.Explain, string.Join("/", tags).Trim('/'))
                        .Where(x => x.Id == item.Id)
                        .ExecuteAffrows();
                }
            }
        }

        /// <summary>
        /// Deletes every standard row and every law row with no file filter, then documents whose
        /// CreateTime is more than five days before the local now.
        /// </summary>
        public void ClearAll()
        {
            DataProvider.fsql.Select<StandardInfo>().ToDelete().ExecuteAffrows();
            DataProvider.fsql.Select<LawInfo>().ToDelete().ExecuteAffrows();
            // Documents from the last five days stay, but their standard and law rows are already
            // gone after the two deletes above.
            DataProvider.fsql.Select<DocFileInfo>().Where(x => x.CreateTime < DateTime.Now.AddDays(-5)).ToDelete().ExecuteAffrows();
            
        }
        #endregion

        #region 文件
        /// <summary>
        /// Registers a document. A new Id is inserted with CreateTime set to now; an existing one
        /// is overwritten from doc. Either way, all standard and law rows whose File equals doc.Id
        /// are deleted, so a re-check starts with no items.
        /// </summary>
        public void InitFile(DocFileInfo doc)
        {
            var s = DataProvider.fsql.Select<DocFileInfo>().Where(x => x.Id == doc.Id).ToOne();
            if (s == null)
            {
                doc.CreateTime = DateTime.Now;
                DataProvider.fsql.Insert(doc).ExecuteAffrows();
            }
            else
            {
                // On update, LastCheckTime takes the caller's CreateTime, and SetSource writes the
                // whole object, so doc must carry every value that should be kept.
                doc.LastCheckTime = doc.CreateTime;
                DataProvider.fsql.Update<DocFileInfo>().SetSource(doc).ExecuteAffrows();
            }
            DataProvider.fsql.Select<StandardInfo>().Where(x => x.File == doc.Id)
                    .ToDelete().ExecuteAffrows();
            DataProvider.fsql.Select<LawInfo>().Where(x => x.File == doc.Id)
                    .ToDelete().ExecuteAffrows();
        }
        #endregion

        #region 法规
        /// <summary>
        /// Inserts a law item as given. This method makes no duplicate check.
        /// </summary>
        public void AddLaw(LawInfo d)
        {
            DataProvider.fsql.Insert(d).ExecuteAffrows();
        }


        /// <summary>
        /// Law counterpart of UpdateResult, matching items by Id. IsInvalid pre-sets the obsolete
        /// tag, then one of three paths runs: not found, latest only, or full comparison. The full
        /// path grades InvalidDate against the current time in bands (past, within 30 days, within
        /// 90 days, later) and checks code and title against the item. It then builds an Info text
        /// block, orders the tags by StandardName.Laws and writes every column.
        /// </summary>
        public void UpdateLawResult(IList<LawInfo> queryItms, byte sourceType, IList<LawQueryResultDTO> resItems)
        {
            foreach (var i in queryItms)
            {
                var q = resItems.FirstOrDefault(x => x.Id == i.Id);
                if (q != null)
                {
                    HashSet<string> tags = new HashSet<string>();
                    HashSet<string> explain = new HashSet<string>();
                    string info2 = "";
                    string info = "";
                    // The not-found branch overwrites this tag with Law_NotFound alone.
                    if (q.IsInvalid == true)
                    {
                        tags.Add(StandardName.Law_Obsolete);
                    }
                    if (q.Result == null && q.Latest == null)
                    {
                        i.Tags = StandardName.Law_NotFound;
                        i.Explain = "";


                        DataProvider.fsql.Update<LawInfo>()
                            .Set(x => x.Tags, i.Tags)
                            .Set(x => x.Explain, i.Explain)
                            .Where(x => x.Id == i.Id)
                            .ExecuteAffrows();
                    }
                    else if (q.Result == null && q.Latest != null)
                    {
                        // Latest edition only: a code that differs from the latest edition's adds
                        // a mistake tag. The invalid tag is always added, and the note gives the
                        // days from now to the latest edition's ActiveDate.
                        if (i.Code != q.Latest.Code)
                            tags.Add(StandardName.Law_Mistake);
                        tags.Add(StandardName.Law_Invalid);
                        explain.Add($"需跳转查询，有效期{(q.Latest.ActiveDate - DateTime.Now)?.Days}天，{q.Latest.ToFormatLawItem()}");

                        DataProvider.fsql.Update<LawInfo>()
                            .Set(x => x.Tuijian_RTF, info)
                            .Set(x => x.Tuijian_Code, q?.Result?.Code ?? "")
                            .Set(x => x.Tuijian_Name, q?.Result?.Title ?? "")
                            .Set(x => x.Tags, string.Join("/", tags))
                            .Set(x => x.Explain, string.Join("/", explain).Trim('/'))
                            .Set(x => x.Tuijian, info2)
                            .Where(x => x.Id == i.Id)
                            .ExecuteAffrows();
                    }
                    else
                    {
                        // IsSelf adds a fixed note that the law was found in the unit's own
                        // library rather than in the cross-year lookup.
                        if (q.IsSelf)
                        {
                            explain.Add("未在跨年法规查询到，在本单位库中查得");
                        }
                        if (!string.IsNullOrWhiteSpace(q.Result.Remark))
                        {
                            explain.Add(q.Result.Remark);
                        }
                        info2 = q.Result.ToFormatLawItem();
                        // Without an InvalidDate, none of the expiry bands or the transfer note
                        // below run.
                        if (q.Result.InvalidDate != null)
                        {
                            // timeLeft is negative for a past date. Days truncates toward zero, so
                            // 36 hours left shows as 1.
                            var timeLeft = q.Result.InvalidDate - DateTime.Now;
                            //如果失效日期在过去且不存在最接近结果
                            if (q.Result.InvalidDate < DateTime.Now && q.Latest == null)
                            {
                                // Past date with no latest edition: tagged obsolete. The note says
                                // it was repealed outright when InvalidCode equals its own code,
                                // and replaced by InvalidCode otherwise.
                                tags.Add(StandardName.Law_Obsolete);
                                if (q.Result.InvalidCode == q.Result.Code)
                                    explain.Add($"已于{q.Result.InvalidDate}在“废止令”中明确废止");
                                else
                                    explain.Add($"被{q.Result.InvalidCode}所代替，已于{q.Result.InvalidDate}失效");
                            }
                            //如果失效日期在30天内
                            else if (q.Result.InvalidDate <= DateTime.Now.AddDays(30))
                            {
                                // The 30-day band also catches past dates when a latest edition
                                // exists. A same-code repeal only notes the days left. Otherwise
                                // the tag depends on what the item cites: the result's code gives
                                // wrong, the latest's code gives hidden obsolete, and neither
                                // gives mistake.
                                if (q.Result.InvalidCode == q.Result.Code)
                                    explain.Add($"有效期{timeLeft.Value.Days}天，废止时间{q.Result.InvalidDate}");
                                else if (i.Code == q.Result.GetFormatLawItemCode())
                                {
                                    tags.Add(StandardName.Law_Wrong);
                                    explain.Add($"有效期{timeLeft.Value.Days}天，已转版到{q.Result.InvalidCode}，废止时间{q.Result.InvalidDate}");
                                }
                                else if (q.Latest != null && i.Code == q.Latest.Code || i.Code == q.Latest.GetFormatLawItemCode())
                                {
                                    tags.Add(StandardName.Law_Hidden_Obsolete);
                                    explain.Add($"有效期{timeLeft.Value.Days}天，已转版到{q.Result.InvalidCode}，废止时间{q.Result.InvalidDate}");
                                }
                                else
                                {
                                    tags.Add(StandardName.Law_Mistake);
                                    explain.Add($"有效期{timeLeft.Value.Days}天，已转版到{q.Result.InvalidCode}，废止时间{q.Result.InvalidDate}");
                                }
                            }
                            //如果失效日期在90天内
                            else if (q.Result.InvalidDate <= DateTime.Now.AddDays(90))
                            {
                                // The 90-day band makes the same choices, but its same-code note
                                // gives the date instead of a day count.
                                if (q.Result.InvalidCode == q.Result.Code)
                                    explain.Add($"有效期{q.Result.InvalidDate}前");
                                else if (i.Code == q.Result.GetFormatLawItemCode())
                                {
                                    tags.Add(StandardName.Law_Wrong);
                                    explain.Add($"有效期{timeLeft.Value.Days}天，已转版到{q.Result.InvalidCode}，废止时间{q.Result.InvalidDate}");
                                }
                                else if (q.Latest != null && i.Code == q.Latest.Code || i.Code == q.Latest.GetFormatLawItemCode())
                                {
                                    tags.Add(StandardName.Law_Hidden_Obsolete);
                                    explain.Add($"有效期{timeLeft.Value.Days}天，已转版到{q.Result.InvalidCode}，废止时间{q.Result.InvalidDate}");
                                }
                                else
                                {
                                    tags.Add(StandardName.Law_Mistake);
                                    explain.Add($"有效期{timeLeft.Value.Days}天，{q.Result.InvalidDate}前");
                                }
                            }
                            else
                            {
                                // Beyond 90 days, hidden obsolete is set only when the latest
                                // edition is not yet active and the item cites its code.
                                if (q.Result.InvalidCode == q.Result.Code)
                                    explain.Add($"{q.Result.InvalidDate}失效");

                                if (q.Latest != null)
                                {
                                    if (q.Latest.ActiveDate > DateTime.Now)
                                    {
                                        if (i.Code == q.Latest.Code || i.Code == q.Latest.GetFormatLawItemCode())
                                        {
                                            tags.Add(StandardName.Law_Hidden_Obsolete);
                                        }
                                    }
                                }
                            }

                            // A latest edition whose code differs from the result's adds the
                            // transfer note, unless some note already contains "转版".
                            if(q.Latest!=null && q.Latest.Code != q.Result.Code)
                            {
                                if (!explain.Any(x => x != null && x.IndexOf("转版") > -1))
                                {
                                    explain.Add($"有效期{timeLeft.Value.Days}天，已转版到{q.Result.InvalidCode}，废止时间{q.Result.InvalidDate}");
                                }
                            }
                        }

                        // Codes are compared with "资标" removed. The item code must contain the
                        // result code, or failing that the latest code, as a substring; otherwise
                        // it is a mistake. Example: item "第5号" contains result "5号", so no tag is
                        // added.
                        var resultCode = q.Result.GetFormatLawItemCode().Replace("资标", "");
                        var latestCode = q.Latest?.GetFormatLawItemCode()?.Replace("资标", "")??"";
                        var itemCode = i.Code.Replace("资标", "");
                        if (!tags.Any(x => x == StandardName.Law_Mistake) && itemCode.IndexOf(resultCode) < 0)
                        {

                            if (q.Latest == null || itemCode.IndexOf(latestCode) < 0)
                            {
                                tags.Add(StandardName.Law_Mistake);
                            }
                        }

                        // The titles are compared after FormatNameForComp and CleanSpace are
                        // applied to both sides.
                        if (q.Result.Title.FormatNameForComp().CleanSpace() != i.Name.FormatNameForComp().CleanSpace())
                        {
                            tags.Add(StandardName.Law_TitleMistake);
                        }


                        // The comparison text is built only when the title or code disagrees. It
                        // joins the name comparison and the code comparison with a space.
                        if (tags.Contains(StandardName.Law_TitleMistake) || tags.Contains(StandardName.Law_Mistake))
                        {
                            info = $"{(q.Result.Title.CompareStr(i.Name, StrCompare2ColorTool.LawNameColor) + " " + q.Result.GetFormatLawItemCode().CompareStr(i.Code, StrCompare2ColorTool.LawCodeColor))}";
                        }
                        // A law left with no tags at all is a plain match and gets Law_Law.
                        if (tags is null || tags.Count() == 0)
                            tags.Add(StandardName.Law_Law);
                        // Builds the multi-line Info text. Most date lines keep their label when
                        // the value is missing, but the first publication-date line is left out
                        // instead.
                        var p = new StringBuilder();

                        p.AppendLine($"题名: {q.Result.Title}");
                        p.AppendLine($"法规类型: {q.Result.Code}");
                        if (q.Result.IssueDate != null)
                        {
                            p.AppendLine($"发布日期: {q.Result.IssueDate.Value}");
                        }
                        if (q.Result.ActiveDate != null)
                        {
                            p.AppendLine($"实施日期: {q.Result.ActiveDate.Value}");
                        }
                        else
                        {
                            p.AppendLine($"实施日期: ");
                        }

                        p.AppendLine($"文号: {q.Result.LatestCode}");
                        if (q.Result.LatestDate != null)
                        {
                            p.AppendLine($"发布日期: {q.Result.LatestDate.Value}");
                        }
                        else
                        {
                            p.AppendLine($"发布日期:");
                        }
                        p.AppendLine($"原文号: {q.Result.InvalidCode}");
                        if (q.Result.InvalidDate != null)
                        {
                            p.AppendLine($"失效日期: {q.Result.InvalidDate.Value}");
                        }
                        else
                        {
                            p.AppendLine($"失效日期:");
                        }

                        // For obsolete or hidden obsolete with an InvalidDate on or before today,
                        // Color.Red is appended to info if it is set, and to info2 otherwise. A
                        // null InvalidDate fails the comparison.
                        if (tags.Contains(StandardName.Law_Obsolete) || tags.Contains(StandardName.Law_Hidden_Obsolete))
                        {
                            if (q.Result.InvalidDate <= DateTime.Now.Date)
                            {
                                if (!string.IsNullOrWhiteSpace(info))
                                    info += Color.Red;
                                else
                                    info2 += Color.Red;
                            }
                        }

                        // Obsolete, invalid and hidden-obsolete tags override a code mistake.
                        if (tags.Contains(StandardName.Law_Obsolete) || tags.Contains(StandardName.Law_Invalid) || tags.Contains(StandardName.Law_Hidden_Obsolete))
                        {
                            tags.Remove(StandardName.Law_Mistake);
                        }

                        // Tags are sorted by their position in the '/'-separated StandardName.Laws
                        // list. Tags not in the list go last and keep their relative order,
                        // because OrderBy is stable.
                        var laws = StandardName.Laws.Split("/", StringSplitOptions.None);
                        tags = tags.OrderBy(tag =>
                        {
                            int index = Array.IndexOf(laws, tag);
                            return index != -1 ? index : int.MaxValue;
                        }).ToHashSet();
                        // Unlike the standard write, this one also stores the Info block.
                        DataProvider.fsql.Update<LawInfo>()
                            .Set(x => x.Tuijian_RTF, info)
                            .Set(x => x.Tuijian_Code, q?.Result?.GetFormatLawItemCode())
                            .Set(x => x.Tuijian_Name, q?.Result?.Title)
                            .Set(x => x.Tags, string.Join("/", tags))
                            .Set(x => x.Explain, string.Join("/", explain).Trim('/'))
                            .Set(x => x.Tuijian, info2)
                            .Set(x => x.Info, p.ToString())
                            .Where(x => x.Id == i.Id)
                            .ExecuteAffrows();

                    }
                }
                else
                {
                    // No result with this Id: the same not-found write as the branch where both
                    // Result and Latest are null.
                    i.Tags = StandardName.Law_NotFound;
                    i.Explain = "";

                    DataProvider.fsql.Update<LawInfo>()
                        .Set(x => x.Tags, i.Tags)
                        .Set(x => x.Explain, i.Explain)
                        .Where(x => x.Id == i.Id)
                        .ExecuteAffrows();
                }
            }
        }

        /// <summary>
        /// path is compared with File, the same column that InitFile clears by document Id.
        /// </summary>
        public IList<LawInfo> GetLawResult(string path)
        {
            //获取
            return DataProvider.fsql.Select<LawInfo>().Where(x => x.File == path).ToList();
        }

        /// <summary>
        /// ToOne yields null when no row has this Id, as the null check in InitFile relies on.
        /// </summary>
        public LawInfo GetLaw(long id)
        {

            return DataProvider.fsql.Select<LawInfo>().Where(x => x.Id == id).ToOne();
        }
        #endregion

        #region
        /// <summary>
        /// Yields null when no standard row has this Id.
        /// </summary>
        public StandardInfo Get(long id)
        {
            return DataProvider.fsql.Select<StandardInfo>().Where(x => x.Id == id).ToOne();
        }

        /// <summary>
        /// Returns every standard row whose File equals path, in the order the query returns them.
        /// </summary>
        public IList<StandardInfo> GetResult(string path)
        {
            //获取
            return DataProvider.fsql.Select<StandardInfo>().Where(x => x.File == path).ToList();
        }

        /// <summary>
        /// Returns the three most recent documents by CreateTime, newest first. ClearAll keeps only
        /// documents from the last five days.
        /// </summary>
        public IList<DocFileInfo> GetHis()
        {
            return DataProvider.fsql.Select<DocFileInfo>()
                .OrderByDescending(x => x.CreateTime).Take(3).ToList();
        }
        #endregion
    }
}
