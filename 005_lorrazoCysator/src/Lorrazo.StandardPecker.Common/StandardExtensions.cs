/*
 * Normalises standard codes and names and extracts parts of them with regular expressions, using
 * only string replacements and regex calls. GetByRegex is the shared lookup. The clean-code
 * methods strip CJK ideographs, spacing and bracketed dates in fixed orders. The WithoutYear
 * methods clean the code first, then cut at the last hyphen. GetName and GetCode read element text
 * from XML by pattern, not by parsing it.
 */
using System.Linq;
using System.Text.RegularExpressions;

namespace Lorrazo.StandardPecker.Common
{
    /// <summary>通过标准号获取年度号</summary>
    public static class StandardExtensions
    {
        /// <summary>
        /// 使用正则表达式查找需要的字符串
        /// </summary>
        /// <param name="text">需要使用正则取值的字符串</param>
        /// <param name="pattern">正则表达式</param>
        /// <param name="index">返回值的下标,默认为0</param>
        /// <returns></returns>
        public static string GetByRegex(string text, string pattern, int index = 0)
        {
            // Returns the index-th match, counted from zero, or an empty string when there are
            // fewer matches than that.
            MatchCollection mc = Regex.Matches(text, pattern);
            if (index < mc.Count)
            {
                return mc[index].Value;
            }
            return "";
        }
        /// <summary>
        /// 使用正则表达式查找需要的字符串
        /// </summary>
        /// <param name="text">需要使用正则取值的字符串</param>
        /// <returns></returns>
        public static string GetStdYearVersion(this string text)
        {
            // Takes the first run of two to four digits that does not come right after an
            // uppercase-lowercase letter pair and its digits: for "Ab12 3456" the lookbehind skips
            // "12" and "3456" is returned.
            return GetByRegex(text, @"(?<![A-Z][a-z]\d*)\d{2,4}");
        }

        /// <summary>
        /// 获取标准干净的名称
        /// </summary>
        public static string GetCleanName(this string text)
        {
            // Commas are converted after the CJK removal, so "gb/t 1，2" becomes "GB/T 1、2".
            text = text.ToUpper();
            text = text.Replace("：", "");
            text = Regex.Replace(text, "[\u4e00-\u9fa5]", "");
            text = text.Replace("，", "、")
                .Replace(",", "、");
            return text;
        }

        public static string GetStdCleanCode(this string stdCode)
        {
            // 去除日期
            if (stdCode.EndsWith("）") && stdCode.IndexOf("（") > 0)
            {
                // IndexOf > 0 ignores an opening bracket at position 0. "GB/T
                // 1234-2008（2009-01-01）" is cut to "GB/T 1234-2008", and the "/T " removal below
                // then gives "GB1234-2008".
                stdCode = stdCode.Substring(0, stdCode.LastIndexOf('（'));
            }
            // 去除日期
            if (stdCode.EndsWith("］") && stdCode.IndexOf("［") > 0)
            {
                stdCode = stdCode.Substring(0, stdCode.LastIndexOf('［'));
            }
            // 去除前缀残留
            stdCode = stdCode.Replace("/T ", "");
            stdCode = stdCode.Replace("()", "");
            stdCode = stdCode.Replace("[]", "").Replace("［］", "");
            stdCode = Regex.Replace(stdCode, "[\u4e00-\u9fa5]", "");
            // 处理标准号

            var value = Regex.Replace(stdCode.ToUpper()
                .Replace("—", "-")
                .Replace(" ", "")
                .Replace(" ", "")
                .Replace(" ", "")
                .Replace("　", "")
                .Replace("？", "") // 临时处理特效字符
                , @"[\(\[]\d{4}[-_]\d{1,2}[-_]\d{1,2}[\)\]]", "", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Strips a trailing bracket holding a year, hyphen and digits, such as "(2008-1)",
            // which can remain after bracketed full dates are removed.
            value = Regex.Replace(value, @"[\（\(\[]\d{4}-\d{1,}[\)\）]?$", "", RegexOptions.IgnoreCase | RegexOptions.Compiled);

            if (value.StartsWith("/T"))
            {
                value = "T" + value.Substring(2, value.Length - 2);
            }
            return value;
        }
        /// <summary>
        /// 获取标准干净的编号,保留带T类型标识
        /// </summary>
        public static string GetStdCleanCodeWithT(this string stdCode)
        {
            // 去除前缀残留
            stdCode = Regex.Replace(stdCode, "[\u4e00-\u9fa5]", "");

            // "/T " is kept here, so "GB/T 1234-2008" becomes "GB/T1234-2008"; these date patterns
            // also accept a missing closing bracket.
            var value = Regex.Replace(stdCode.ToUpper()
                .Replace("—", "-")
                .Replace(" ", "")
                .Replace(" ", "")
                .Replace("　", "")
                .Replace("？", "") // 临时处理特效字符
                , @"[\(\[]\d{4}[-_]\d{1,2}[-_]\d{1,2}\)?\]?", "", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            value = Regex.Replace(value, @"[\（\(\[]\d{4}-\d{1,}[\)\）]?\]?$", "", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // 去除日期
            if (value.EndsWith("）") && value.IndexOf("（") > 0)
            {
                value = value.Substring(0, value.LastIndexOf('（'));
            }
            return value;
        }
        /// <summary>
        /// 获取标准干净的编号,保留带T类型标识,不带年份号
        /// </summary>
        public static string GetStdCleanCodeWithoutYearWithT(this string stdCode)
        {
            string v = stdCode.GetStdCleanCodeWithT();
            string pattern = @"(-|-T)[\d]+$";
            if (Regex.IsMatch(v, pattern))
            {
                // The pattern puts the last hyphen right before the trailing digits or T-digits,
                // so "GB/T1234-2008" becomes "GB/T1234".
                return v.Substring(0, v.LastIndexOf('-'));
            }
            return v;
        }

        /// <summary>
        /// 获取标准干净的编号,格式化版本
        /// </summary>
        public static string GetStdFormatCodeWithoutVersion(this string stdCode)
        {
            // 去除前缀残留
            stdCode = Regex.Replace(stdCode, "[\u4e00-\u9fa5]", "");

            // For "gb/t 1.2-2008": it is upper-cased, spaces are removed to give "GB/T1.2-2008",
            // "-2008" is stripped, and the dots are removed, giving "GB/T12".
            return Regex.Replace(stdCode.ToUpper().Replace("T/", "").Replace("TS/", "").Replace("TR/", "")
                .Replace(" ", "")
                .Replace("—", "-"), @"-\d{4}(\(\d{1,2}\)?\]?)?$", "", RegexOptions.IgnoreCase | RegexOptions.Compiled)
                .Replace(".", "");
        }

        /// <summary>
        /// 获取标准干净的编号,不带年份号
        /// </summary>
        public static string GetStdCleanCodeWithoutYear(this string stdCode)
        {
            string v = stdCode.GetStdCleanCode();
            string pattern = @"-[\d]+$";
            if (Regex.IsMatch(v, pattern))
            {
                // Only a trailing hyphen plus digits is cut, so "GB1234-2008" gives "GB1234" and
                // other codes pass through unchanged.
                return v.Substring(0, v.LastIndexOf('-'));
            }
            return v;
        }
        /// <summary>
        /// 获取标准号中的年度号
        /// </summary>
        public static string GetStdYearCode(this string stdCode)
        {
            stdCode = stdCode.Replace("/T ", "");
            stdCode = stdCode.Replace("()", "");
            stdCode = stdCode.Replace("[]", "").Replace("［］", "");
            stdCode = stdCode
                .Replace(" ", "")
                .Replace("　", "")
                .Replace("？", ""); // 临时处理特效字符
            // Full dates are removed first so their years are not taken as the code's year. A
            // removed date leaves "()" behind, which the bracket alternative in the pattern below
            // still accepts after the year.
            stdCode = Regex.Replace(stdCode, @"\d{4}[-_]\d{1,2}[-_]\d{1,2}", "");// 去除日期
            if (stdCode == null)
            {
                return null;
            }
            string pattern = @"[-_T]\d{4}($|[\(\[])";
            Match match = Regex.Match(stdCode, pattern);
            if (match.Success)
            {
                // Skips the matched separator. "GB/T 1234-2008" is reduced to "GB1234-2008",
                // "-2008" matches, and "2008" is returned; no match gives an empty string.
                return stdCode.Substring(match.Index + 1, 4);//取得“-”、"_"或"T"后边的四位数
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 获取XML文本块中<Name>*</Name>
        /// </summary>
        /// <param name="content">XML内容</param>
        public static string GetName(this string content)
        {
            string pattern = @"(?<=<Name>)(.+?)(?=</Name>)";
            if (content == null)
            {
                return null;
            }
            // Takes the text between the first <Name> and </Name> on one line, minus "[GB" and
            // "/TS"; it is an empty string when the element is absent.
            return GetByRegex(content, pattern, 0).Replace("[GB", "").Replace("/TS", "");
        }
        /// <summary>
        /// 获取XML文本块中<StdID>*</StdID>
        /// </summary>
        /// <param name="content">XML内容</param>
        public static string GetCode(this string content)
        {
            //正则表达式
            string pattern = @"(?<=<StdCslCode>)[^<]*[.-]*[^<]*[^-]*(?=</StdCslCode>)";
            string pattern2 = @"(?<=<StdID>)[^<]*[.-]*[^<]*[^-]*(?=</StdID>)";
            if (content == null)
            {
                return null;
            }
            string value = GetByRegex(content, pattern, 0);
            if (value.IsNullOrWhiteSpace())
            {
                // StdID is read only when the StdCslCode value is blank.
                value = GetByRegex(content, pattern2, 0);
            }
            return value;
        }
    }
}
