/*
 * Splits standard and law references into name, code and year parts using regular expressions.
 * GetStandardCodeAndName picks one of two strategies depending on whether the text holds a
 * full-width colon with no 《 after it, tries pattern_code_2 before pattern_code_1, and packs the
 * parts into a StandardStructResult. GetHyperPattern joins the name and code patterns into one
 * alternation, or builds one from enterprise-supplied regexes instead. GetLawCode takes a name
 * prefix off a law title and returns the remaining code part.
 */
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace Lorrazo.StandardPecker.Modules
{
    /// <summary>
    /// 尝试基于正则的解析类。
    /// </summary>
    public static class StandardHelper
    {
        /// <summary>
        /// 检查代码的有关正则
        /// </summary>
        public static readonly String pattern_code_1 = @"[a-zA-Z][a-zA-Z0-9/]+[ *]+([0-9a-zA-Z/.\-—－ ]{2,30}[a-zA-Z0-9]+[0-9]+)";

        public static readonly String pattern_code_2= @"[a-zA-Z]{1,}[ ]{0,}[/]{0,}[a-zA-Z]{0,}[ ]{0,}[-:]+[ ]{0,}[0-9]+[ ]{0,}[ |—]{0,}[0-9]+[/]{0,}[a-zA-Z]{0,}[.]{0,}[ ]{0,}[\d]{0,}";

        /// <summary>
        /// The lookahead rejects any start position followed by 6 to 15 characters all from the
        /// digit-and-punctuation class, so code-like runs are not taken as names; otherwise it
        /// needs at least three consecutive non-whitespace characters.
        /// </summary>
        public static readonly String pattern_name = @"(?![0-9\(\)-/—\s]{6,15})[\S\(\)]+[\S]{2,}";

        /// <summary>
        /// 法律正则。
        /// </summary>
        public static readonly String pattern_law= @"[\u4e00-\u9fa5]{2,}[(（]{0,}(暂行办法|条例|实施条例|法)+[）)]{0,}";

        public static String pattern_law_name = @"(?![0-9\(\)-/—\s]{6,15})[\S\(\)]+[\S]{2,}";

        public static String pattern_law_code = @"(?![中华人民共和国][0-9\(\)-/—\s]{6,15})[\S\(\)]+[\S]{2,}";

        /// <summary>
        /// 获取法律代码。
        /// </summary>
        public static String GetLawCode(this String text,String name = "")
        {
            // With no name given, the first pattern_law_name match is used, and the rest is cut by
            // that match's length, so the name is assumed to be a prefix of text.
            if (name.IsNullOrWhiteSpace())
            {
                name = StandardExtensionsEx.GetByRegex(text, pattern_law_name);
            }

            var result = text.Substring(name.Length);

            result = result.Trim();

            // With two or more opening brackets (half- or full-width), only the first balanced
            // group is kept, e.g. "(2019)(rev)" counts open 1 and close 1 at the first ")" and
            // returns "(2019)"; if no point balances, the result is empty.
            if (result.Where(x=>x=='(' || x == '（').Count() > 1)
            {
                var openCount = 0;

                var closeCount = 0;

                var chars = result.ToCharArray();

                for (var i = 0; i < result.Length; i++)
                {
                    var c = chars[i];

                    if(c == '(' || c == '（')
                    {
                        openCount++;
                    }

                    if (c == '）' || c == ')')
                    {
                        closeCount++;
                    }

                    if (openCount > 0 && openCount == closeCount)
                    {
                        return result.Substring(0, i + 1);
                    }
                }

                return "";
            }

            return result;
        }

        /// <summary>
        /// 寻找字符串input中，满足reg表达式的第一个字符串的索引
        /// （如找到，返回位于input中的具体索引位置，否则返回-1）
        /// </summary>
        /// <param name="input">要寻找的字符串，必须是原字符串</param>
        /// <param name="reg">对字符串进行校验的正则表达式</param>
        public static int GetFirstIndexByRegex(this string input, string reg)
        {
            // The returned index is relative to the whole input, and -1 means no match.
            var matchRst = Regex.Matches(input, reg);
            if (matchRst.Count < 1)
            {
                return -1;
            }
            return matchRst[0].Index;
        }

        /// <summary>
        /// 获取联合匹配规则
        /// </summary>
        /// <returns>返回联合规则</returns>
        public static string GetHyperPattern(bool isEnterprise = false, IList<string> enterpriseRegexData = null)
        {
            // Alternatives run from name directly before a code, to name and code up to 50
            // characters apart, to code before name, to code alone and name alone; .NET tries them
            // left to right, so at a given start position the fuller combinations win.
            var pattern = pattern_name + pattern_code_2 + @"|";
            pattern += pattern_name + pattern_code_1 + @"|";
            pattern += pattern_name + @".{0,50}" + pattern_code_2 + @"|";
            pattern += pattern_name + @".{0,50}" + pattern_code_1 + @"|";
            pattern += pattern_code_2 + pattern_name + @"|";
            pattern += pattern_code_1 + pattern_name + @"|";
            pattern += pattern_code_2 + @"|";
            pattern += pattern_code_1 + @"|" + pattern_name;

            pattern = pattern.TrimEnd(new[] { '|' });

            // Enterprise mode discards the built-in pattern and uses four variants per enterprise
            // regex; enterpriseRegexData must then be non-null, and an empty list yields an empty
            // pattern that matches at every position.
            if (isEnterprise)
            {
                var matchStrings = new List<string>();

                foreach (var regex in enterpriseRegexData)
                {
                    matchStrings.Add(pattern_name + regex);
                    matchStrings.Add(pattern_name + @".{0,50}" + regex);
                    matchStrings.Add(regex + pattern_name);
                    matchStrings.Add(regex);
                }

                pattern = string.Join(@"|", matchStrings.ToArray());
            }

            return pattern;
        }

        /// <summary>
        /// 获取符合正则表达式的字符串
        /// </summary>
        public static String GetByRegex(String text, String pattern, int index = 0)
        {
            // Returns the match at the given zero-based index, or an empty string when there are
            // too few matches.
            var mc = Regex.Matches(text, pattern);

            if (index < mc.Count)
            {
                return mc[index].Value;
            }

            return "";
        }

        public static StandardStructResult GetStandardCodeAndName(string content, EnterpriseSettings enterpriseSettings = null, bool isFrmPrivateStart = false)
        {
            // First strategy, for text like "title：GB-50016": the name comes from the text before
            // the first full-width colon and the code from the text after it.
            if (content.IndexOf(@"：") > -1 && content.IndexOf('《', content.IndexOf(@"：")) < 0)
            {
                string name = "";
                string code = "";
                // The enterprise path searches the whole content for the name and keeps the first
                // enterprise regex that yields a non-blank code.
                if (enterpriseSettings != null && isFrmPrivateStart)
                {
                    name = GetByRegex(content, pattern_name).Replace(@"：", "").Replace(@":", "");
                    foreach (var regex in enterpriseSettings.RegexData)
                    {
                        code = GetByRegex(content, regex);
                        if (!code.IsNullOrWhiteSpace())
                        {
                            break;
                        }
                    }
                }
                else
                {
                    name = GetByRegex(content.Substring(0, content.IndexOf(@"：")), pattern_name).Replace(@"：", "").Replace(@":", "");
                    var temp = content.Substring(content.IndexOf(@"：") + 1);
                    code = GetByRegex(temp, pattern_code_2);
                    if (string.IsNullOrWhiteSpace(code))
                    {
                        code = GetByRegex(temp, pattern_code_1);
                    }
                }

                // A code that runs past a later full-width colon is cut there and right-trimmed.
                if (code.IsNotNullOrWhiteSpace() && code.IndexOf(@"：") > 0)
                {
                    code = code.Substring(0, code.IndexOf(@"：")).TrimEnd();
                }
                return new StandardStructResult
                {
                    IsSuccess = true,
                    Code = code,
                    Name = name,
                    YearCode = GetByRegex(content, @"(?<=[\d: +：])-[0-9]{4}")
                };
            }
            // Second strategy: the code is searched in the whole content and removed from it, and
            // the name is what follows the last 《, trimmed of spaces, 《, 》 and ASCII colons;
            // Math.Max covers text without 《. With no code found, Code is the whole content and
            // Name is empty.
            var found = GetByRegex(content, pattern_code_2);
            if (string.IsNullOrWhiteSpace(found))
            {
                found = GetByRegex(content, pattern_code_1);
            }
            var rest = found.IsNullOrWhiteSpace() ? "" : content.Replace(found, "");
            return new StandardStructResult
            {
                Code = found.IsNullOrWhiteSpace() ? content : found,
                Name = rest.Substring(Math.Max(0, rest.LastIndexOf('《'))).Trim(' ', '《', '》', ':'),
                IsSuccess = true,
                YearCode = GetByRegex(content, @"(?<=[\d: +：])-[0-9]{4}")
            };
        }

    }

    /// <summary>
    /// Parsed parts of one reference; IsSuccess defaults to false, but both returns of
    /// GetStandardCodeAndName set it to true.
    /// </summary>
    public class StandardStructResult
    {
        public String Name { get; set; }

        public String Code { get; set; }

        public String YearCode { get; set; }

        public bool IsSuccess { get; set; } = false;
    }
}
