using System;
using System.Text.RegularExpressions;
using Lorrazo.StandardPecker.DataServices.DTO;

namespace Lorrazo.StandardPecker.DataServices
{
    /// <summary>
    /// 检查结论的标签。标签以“/”连接写入StandardInfo.Tags、LawInfo.Tags，
    /// 第一个标签为结果列表按钮（红色、橙色、灰色、绿色、未核实）筛选和着色的依据；
    /// “标准检查”只表示引用与检索结果匹配，筛选时跳过。
    /// </summary>
    public static class StandardName
    {
        public const string StandardNow = "绿色";
        public const string SituGood = "标准检查";
        public const string SituGood_FullName = "绿色";
        public const string GoodOfCompare = "绿色";
        public const string SituBad = "红色";
        public const string Standard_Obsolete = "红色";
        public const string SituTitle = "橙色";
        public const string SituCode = "灰色";
        public const string SituCodeMismatch = "代号不符";
        public const string Standard_Mistake = "编号有误";
        public const string Standard_Corrected = "已修订";
        public const string Standard_Replaced = "被替代";
        public const string Standard_Latest = "最新版本";
        public const string StandardNotFound = "未找到";
        public const string StandardEEdition = "E版";
        public const string StandardSemantic = "未明确";
        public const string NoResult = "未明确";
        public const string OldGoodName = "曾用名";
        public const string Status_Mismatch = "状态不符";
        public const string XgName = "XG";
        public const string NyName = "NY";

        public const string Law_Law = "现行有效";
        public const string Law_Obsolete = "已废止";
        public const string Law_Hidden_Obsolete = "即将废止";
        public const string Law_Invalid = "已失效";
        public const string Law_Wrong = "已转版";
        public const string Law_Mistake = "文号有误";
        public const string Law_TitleMistake = "名称有误";
        public const string Law_NotFound = "未查到";

        /// <summary>法规标签的排列顺序</summary>
        public const string Laws = Law_Obsolete + "/" + Law_Invalid + "/" + Law_Hidden_Obsolete + "/" + Law_Wrong + "/" + Law_Mistake + "/" + Law_TitleMistake + "/" + Law_Law + "/" + Law_NotFound;
    }

    /// <summary>
    /// 标准号、法规名的规整用正则
    /// </summary>
    public static class RegexStrings
    {
        public const string BlankSpace = @"\s+";
        public const string YearVersion = @"\d{4}-\d{2}\s*Rev\.?\s*\d+";
        public const string LawYearVersion = @"[（(]\d{4}年[^（()）]*[）)]";
        public const string LawYearVersion_2 = @"[（(]\d{4}年[^（()）]*[）)]";
        public const string XG = @"-XG\d*";
        public const string LastBlankBlock = @"\s+$";
    }

    /// <summary>
    /// 法规检查接口的返回项
    /// </summary>
    public class LawQueryResultDTO
    {
        public long Id { get; set; }

        /// <summary>已失效</summary>
        public bool? IsInvalid { get; set; }

        /// <summary>在本单位库中查得</summary>
        public bool IsSelf { get; set; }

        /// <summary>所引用的法规</summary>
        public LawSaveRequest Result { get; set; }

        /// <summary>最新的法规</summary>
        public LawSaveRequest Latest { get; set; }
    }

    public static class LawItemExtensions
    {
        /// <summary>规整后的文号：去空白，括号统一为全角</summary>
        public static string GetFormatLawItemCode(this LawSaveRequest item)
        {
            return item?.Code == null ? null : Regex.Replace(item.Code, @"\s", "").Replace("(", "（").Replace(")", "）");
        }

        /// <summary>《题名》文号 实施日期</summary>
        public static string ToFormatLawItem(this LawSaveRequest item)
        {
            return $"《{item.Title}》{item.GetFormatLawItemCode()}{(item.ActiveDate.HasValue ? " " + item.ActiveDate.Value.ToString("yyyy-MM-dd") + "施行" : "")}";
        }

        /// <summary>用于比较的法规名：去书名号、空白和修正年份</summary>
        public static string FormatNameForComp(this string name)
        {
            return Regex.Replace((name ?? "").Replace("《", "").Replace("》", ""), RegexStrings.LawYearVersion, "");
        }
    }
}

namespace Lorrazo.StandardPecker
{
    /// <summary>
    /// 结果文字的颜色标记（结果列表按标记着色）
    /// </summary>
    public static class Color
    {
        public const string Red = "#红色#";
    }
}
