/*
 * Normalizes and compares standard codes and names as text. Small string helpers each strip one
 * kind of noise: full-width punctuation, line breaks, spaces, bracketed tails, revision marks,
 * trailing years or the T/ prefix. ToCodeId and ToStandardCode chain these helpers in a fixed
 * order to build a lookup key and a canonical code that keeps its year. Extraction methods pull
 * the first code or quoted name out of free text. The Compare methods turn differences between a
 * cited value and a found standard into tag sets inside a CompareResultDTO, and some of them
 * return null when there is nothing to report.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices.DTO;
using Serilog;

namespace Lorrazo.StandardPecker.DataServices
{
  public static class StandardExtensionsEx
  {

    /// <summary>
    /// 格式化标准号。
    /// [按新规范]/[按新规] 替换为-，全角连接符替换为半角，删除换行以及多余空格
    /// </summary>
    /// <param name="stdCode"></param>
    /// <returns></returns>
    public static string FormatCode(this string stdCode)
    {
      // The literal replacements run first, in order, and then every match of the BlankSpace
      // pattern becomes a single space. A null input gives an empty builder, so the result is an
      // empty string. Example: "GB 50300－2013" becomes "GB 50300-2013".
      return Regex.Replace(new StringBuilder(stdCode)
        .Replace("[按新规范]", "-")
        .Replace("[按新规]", "-")
        .Replace("㎡", "m2")
        .Replace("～", "~")
        .Replace("—", "-")
        .Replace("﹣", "-")
        .Replace("－", "-")
        .Replace("-\r\n", "-")
        .Replace("\r\n", "")
        .Replace(" \t", " ")
        .Replace("\n", "")
        .ToString(), RegexStrings.BlankSpace, " ");
    }

    /// <summary>
    /// 格式化格式化标准名
    /// 删除换行，全角括号替换成半角
    /// </summary>
    /// <param name="stdName"></param>
    /// <returns></returns>
    public static string FormatStdName(this string stdName)
    {
      try
      {
        // Tabs become spaces and line breaks are dropped. Full-width brackets and comparison signs
        // become ASCII, and look-alike slash and backslash forms around T/RCCM and T/DBJ become a
        // plain '/'. Finally, runs matching BlankSpace collapse to one space.
        return Regex.Replace(
            new StringBuilder(stdName)
              .Replace("\t", " ")
              .Replace("\r", "")
              .Replace("\n", "")
              .Replace("（", "(")
              .Replace("(", "(")
              .Replace("（", "(")
              .Replace("＞", ">")
              .Replace("＜", "<")
              .Replace("）", ")")
              .Replace("(R", "(r")
              .Replace("1∕5", "1/5")
              .Replace("1/5", "1/5")
              .Replace("T∕RCCM", "T/RCCM")
              .Replace("T\\RCCM", "T/RCCM")
              .Replace("∕T", "/T")
              .Replace("T\\RCCM", "T/RCCM")
              .Replace("T∕DBJ", "T/DBJ")
              .Replace("T\\DBJ", "T/DBJ")
              .Replace("T∕DBJ", "T/DBJ")
              .ToString(),
            RegexStrings.BlankSpace, " ");
      }
      catch (Exception ex)
      {
        // The exception is logged with its stack trace through Serilog and then rethrown, so
        // callers still see the failure.
        Log.Error("FormatStdName错误：" + ex.Message + "\n" + ex.StackTrace);
        throw ex;
      }
    }

    /// <summary>
    /// 清空全部空格
    /// </summary>
    /// <param name="stdCode"></param>
    /// <returns></returns>
    public static string CleanSpace(this string stdCode)
    {
      // Only the ASCII space character is removed; tabs and other whitespace stay.
      return stdCode.Replace(" ", "");
    }

    /// <summary>
    /// 删除年份版本信息
    /// </summary>
    /// <param name="stdCode"></param>
    /// <returns></returns>
    public static string RemoveYearVersion(this string stdCode)
    {
      return Regex.Replace(stdCode, RegexStrings.YearVersion, "");
    }
    /// <summary>
    /// 删除年份版本信息
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static string RemoveLawYearVersion(this string name)
    {
      // The second pattern is applied only when the first pattern matches somewhere; otherwise the
      // name comes back unchanged.
      if (Regex.IsMatch(name, RegexStrings.LawYearVersion))
      {
        return Regex.Replace(name, RegexStrings.LawYearVersion_2, "");
      }
      return name;
    }


    /// <summary>
    /// 清除书签标记
    /// </summary>
    /// <param name="stdCode"></param>
    /// <returns></returns>
    public static string RemoveBookMark(this string stdCode)
    {
      // Every '@' and '#' is dropped, wherever it appears, not only at the ends.
      return stdCode.Replace("@", "").Replace("#", "");
    }

    /// <summary>
    /// 按标记删除结尾的括号部分
    /// </summary>
    /// <param name="stdCode"></param>
    /// <returns></returns>
    public static string RemoveEndBlock(this string stdCode, string blockFlag = "()")
    {
      // The last two characters of blockFlag are the opening and closing marks, so "|《》" yields 《
      // and 》 and its leading '|' is ignored.
      string left = blockFlag[blockFlag.Length - 2].ToString(), right = blockFlag[blockFlag.Length - 1].ToString();// "|《》" 取末两位
      var index = stdCode.IndexOf(left);//((GB12345)
      // The code is cut from the first opening mark only when it ends with the closing mark. The
      // index > 0 test keeps a string that starts with the mark, such as "(GB12345)", whole.
      // Example: "GB/T1-2018(GB/T1-2009)" becomes "GB/T1-2018".
      if (stdCode.EndsWith(right) && index > 0)
      {
        stdCode = stdCode.Substring(0, index);
      }
      return stdCode;
    }

    /// <summary>
    /// 删除XG
    /// </summary>
    /// <param name="stdCode"></param>
    /// <returns></returns>
    public static string RemoveXG(this string stdCode)
    {
      // Null, empty or whitespace-only input returns null rather than an empty string.
      if (stdCode.IsNullOrWhiteSpace())
      {
        return null;
      }

      return Regex.Replace(stdCode, RegexStrings.XG, "", RegexOptions.IgnoreCase | RegexOptions.Compiled);
    }
    /// <summary>
    /// 用正则表达式年份代码部分
    /// </summary>
    /// <param name="stdCode"></param>
    /// <returns></returns>
    public static string RemoveYearCodeByRegex(this string stdCode)
    {
      // The pattern removes one non-space character, the 颁 after it, a hyphen and two to four
      // digits, so "AB颁-2010" becomes "A".
      var regex = "((\\S)颁)-\\d{2,4}";
      return Regex.Replace(stdCode, regex, "", RegexOptions.IgnoreCase | RegexOptions.Compiled);
    }
    /// <summary>
    /// 按-分隔删除年份部分
    /// </summary>
    /// <param name="stdCode"></param>
    /// <returns></returns>
    public static string RemoveYearCodeByFlag(this string stdCode)
    {
      var pos = stdCode.LastIndexOf("-");
      if (pos > -1)
      {
        // The cut happens only when at most four characters follow the last hyphen.
        // "GB/T3505-2018" has length 13 with the hyphen at 8, and 8+5 >= 13, so it becomes
        // "GB/T3505"; "GB/T3505-20181" is kept.
        if (pos + 5 >= stdCode.Length)
        {
          return stdCode.Substring(0, pos);
        }
      }
      return stdCode;
    }

    /// <summary>
    /// 删除附册
    /// </summary>
    /// <param name="stdCode"></param>
    /// <returns></returns>
    public static string RemoveFC(this string stdCode, string blockFlag = ".1")
    {
      // With an empty blockFlag everything from the first '.' is cut. Otherwise the part from the
      // last '.' is cut only when the code ends with blockFlag, so under the default ".1",
      // "JGJ8.1" becomes "JGJ8" while "GB1.2" is kept.
      if (stdCode.IndexOf(".") > -1)
      {
        if (blockFlag.IsNullOrWhiteSpace())
        {
          return stdCode.Substring(0, stdCode.IndexOf('.'));
        }
        else
        {
          if (stdCode.EndsWith(blockFlag))
            return stdCode.Substring(0, stdCode.LastIndexOf('.'));
        }
      }
      return stdCode;
    }

    /// <summary>
    /// 判断DBN开头的标准
    /// </summary>
    /// <param name="stdCode"></param>
    /// <returns></returns>
    public static bool IsDBN(string stdCode)
    {
      // Spaces are removed only in this local copy before the checks. Both the DBN prefix and an
      // uppercase-letters-then-/T start must hold, as in "DBN/T 12".
      stdCode = stdCode.Replace(" ", "");
      if (stdCode.StartsWith("DBN") && Regex.IsMatch(stdCode, "^[A-Z]+/T"))
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// 删除土红号
    /// </summary>
    /// <param name="stdCode"></param>
    /// <returns></returns>
    public static string RemoveTZ(this string stdCode)
    {
      // DBN codes get "T/" rewritten to "/T", and all other codes lose every "T/", so "T/CECS123"
      // becomes "CECS123". The replacement runs on the string as passed, with spaces included.
      if (IsDBN(stdCode))
      {
        return stdCode.Replace("T/", "/T");
      }
      return stdCode.Replace("T/", "");
    }


    /// <summary>
    /// 转换成项目库标准号。DBJJ/T 511-2018->DBJJT5112018。GB/T 3505-2018 替换空格，删除/作用于除了DBJJT之外的
    /// </summary>
    /// <param name="stdCode"></param>
    /// <returns></returns>
    public static string ToCodeId(this string stdCode)
    {
      // Spaces go first so that RemoveEndBlock can find a closing mark at the very end. Bracketed
      // tails are cut both before and after the LastBlankBlock and XG removals, since either
      // removal can leave another tail at the end. The year is cut last by hyphen, so
      // "GB/T3505-2018" loses "-2018".
      stdCode = stdCode.FormatCode().CleanSpace();
      stdCode = stdCode.RemoveEndBlock();
      stdCode = stdCode.RemoveEndBlock("|《》");
      stdCode = Regex.Replace(stdCode, RegexStrings.LastBlankBlock, "", RegexOptions.IgnoreCase | RegexOptions.Compiled);
      stdCode = stdCode.RemoveXG();
      stdCode = stdCode.RemoveEndBlock();
      stdCode = stdCode.RemoveEndBlock("|《》");
      stdCode = stdCode.RemoveYearVersion();//2022-09Rev1为版本
      stdCode = stdCode.RemoveYearCodeByFlag();//GB/T 3505-2018：删除-后年份
      stdCode = stdCode.RemoveTZ();
      return stdCode;
    }

    /// <summary>
    /// 转换成标准标准号
    /// </summary>
    /// <param name="stdCode"></param>
    /// <returns></returns>
    public static string ToStandardCode(this string stdCode)
    {
      // This is the same chain as ToCodeId up to RemoveYearVersion, but the trailing year and the
      // T/ prefix are kept, which CompareYearCode needs for GetStdYearCode.
      stdCode = stdCode.FormatCode().CleanSpace();
      stdCode = stdCode.RemoveEndBlock();
      stdCode = stdCode.RemoveEndBlock("|《》");
      stdCode = Regex.Replace(stdCode, RegexStrings.LastBlankBlock, "", RegexOptions.IgnoreCase | RegexOptions.Compiled);
      stdCode = stdCode.RemoveXG();
      stdCode = stdCode.RemoveEndBlock();
      stdCode = stdCode.RemoveEndBlock("|《》");
      stdCode = stdCode.RemoveYearVersion();//2022-09Rev1为版本
      return stdCode;
    }

    public static string GetStdYearCode(this string stdCode)
    {
      // The year is the two to four digits after a hyphen at the end, optionally followed by a
      // two-digit number in full-width brackets. "GB50300-2013" gives "2013", "JGJ8-95" gives "95"
      // and "X-2016（01）" gives "2016"; no match gives "".
      var match = Regex.Match(stdCode, @"-(\d{2,4})(（\d{2}）)?$");
      if (match.Success)
      {
        return match.Groups[1].Value;// 只取年份，不带括号内的修订号
      }
      return "";
    }


    /// <summary>
    /// 匹配指定序号的值
    /// </summary>
    /// <param name="text"></param>
    /// <param name="pattern"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public static string GetByRegex(this string text, string pattern, int index = 0)
    {
      var matchs = Regex.Matches(text, pattern);
      // An index past the last match returns an empty string instead of throwing.
      if (index < matchs.Count)
      {
        return matchs[index].Value;
      }
      return "";
    }

    /// <summary>
    /// 提取标准代号
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static string ExtractStdCode(this string text)
    {
      string regex1 = @"(([""|“]?)(GB|Q|X|H|DBJ|DB|DBJ/T|gb|Y|YB|J|JB|\S?GA|ZBCN|CNB/SFB|CNCA|CY|DA|DA/T|QGDW|MT|MH|DL|DL/T|DL/Z|DZ|JT/T|HB/Z|HJ/T|CECS|CE|JC|CJ|CJ/T|SJ/T|NY/T|NY|QC|QC/T|NB/T|CANSI|BS EN|EPISM|ITU|ISO/TR|NY|QX/T|DZ/T|JGJ/YT|JGJ|CSTM|GSYL|IEC|BIS|ANSI|BKCS|AFNOR NF EN|NESA|ASTM|JIS|JTG|JTS|JTT|JJG|JCT|JRT|DG\S|JSJB/J|KC/T|KJB|LB/T|LF|LY/T|NB/T|NF|OC/T|QB/T|QJ/T|QB|QSJ-J|QX/T|RB/T|SBC/K|SJ/T|SY/T|SY|TB/T|T/CBMF|T/CAS|T/CEC|T/CD|(-,\s…+)|T/CECS|T/DZJN|CSPT|T/CPQS|T/C(IH?SA)?|T/CUBE|(BJ[A-Z\-/]+)-JT|TTA|TC|GM|(HG|HG/T)|(JG|JG/T)|(SH|SH/T)|(CJ|CJ/T)|(T/CSUS)|(YD|YD/T)|(SD|SD/T)|ISO|GB/T\+)\s?(－|—|-|/)?(\s)*(\d{1,8},?\.?)-?\s?(-\s?(([1-2][09][1-9][0-9])((-|－|—|------|–|AMD)([1-2][0-9][0-9][0-9]|A\d{1,4})-?[0-9]{0,3})?))?(（(/)*(1(9|8)\d{2}|2(0|1)\d{2})(-|—|－)?(1(9|8)\d{2}|2(0|1)\d{2})?/*）)?)|(\(([12][09][0129][0-9])[-——－]([12][09][19][0-9]))\)";
      string regex2 = @"((DB|DB\d{2}|DBJ|DBJ/T|DB1[0-9]/T|DB13/T|DL/T|\S?GA|DL|CJ[/]?[T]?|SC|SY/T)((-|－|—|–)|/)+(Z|T)?\s‘?(\d{1,5}-?(-\s?(1(9|8)\d{2}|2(0|1)\d{2}))?)(（\d{4}）)?)";

      if (text == null) return null;
      // Text from 年月日执行 up to the next whitespace is removed first, so it cannot be taken into a
      // code.
      text = Regex.Replace(text, "年月日执行\\S*", "");
      string code = text.GetByRegex(regex1, 0);
      if (code.IsNullOrWhiteSpace())
      {
        code = text.GetByRegex(regex2, 0);
      }
      // Only the first match is used, and the narrower regex2 is tried only when regex1 finds
      // nothing; with no match from either the result is "". Full-width slashes become '/', a
      // doubled opening quote becomes one, and a trailing ')' and leading '(' are trimmed.
      return code.Replace("／", "/").Replace("““", "“").TrimEnd(')').TrimStart('(');
    }

    public static string ExtractStdName(this string text)
    {
      if (text == null) return null;
      // Returns the first run from an opening curly quote to a closing one, made of CJK
      // characters, letters, digits, spaces and the listed punctuation, or "" when there is none.
      return text.GetByRegex(@"(“|“\S)((\(.*[^\s].*\))|(\s+)|[/\(\)·’‘\[\]〔〕•\d—\-；~、a-zA-Z\u4e00-\u9fa50]|[\u4e00-\u9fa5])+(”|·S)", 0);
    }

    public static bool IsValidStandard(this StandardQueryResultItemDTO std)
    {
      // Only the abolished and superseded states count as invalid; every other state is valid.
      if (std.State == StdStateEnum.已作废 || std.State == StdStateEnum.已被代替)
      {
        return false;
      }
      return true;
    }

    public static CompareResultDTO CompareYearCode(this string codeKey, string codeRes)
    {
      // The result is never null: tags hold the verdict and explain holds an optional reason.
      var tags = new HashSet<string>();
      var explain = new HashSet<string>();
      //检查年代号
      var yearAtKey = codeKey.ToStandardCode().GetStdYearCode();//年代号
      // A two-digit year is always read as 19xx, so "95" gives 1995 and "08" gives 1908.
      if (yearAtKey.Length == 2)
      {
        yearAtKey = "19" + yearAtKey;
      }
      // With no year in the citation the current edition is assumed. The codes are still compared
      // with their 颁-year part removed, and a mismatch adds 年份无效.
      if (yearAtKey.IsNullOrWhiteSpace())
      {
        tags.Add("使用现行标准年号");
        if (codeKey.ToStandardCode().RemoveYearCodeByRegex() != codeRes.ToStandardCode().RemoveYearCodeByRegex())
        {
          tags.Add("年份无效");
        }

        tags.Add("做标准年份比对，但此缺陷不会在报告中呈现");
      }
      else
      {
        // Leading zeros are trimmed before parsing, so "0000" becomes empty, fails to parse and is
        // tagged 年份无效.
        if (int.TryParse(yearAtKey?.TrimStart('0'), out int keyYear))
        {
          var stdYear = codeRes.ToStandardCode().GetStdYearCode();
          if (stdYear.Length == 2)
          {
            stdYear = "19" + stdYear;
          }
          // A cited 1995 against a found 2016 gives 引用非现行标准年号, and equal years give 使用现行标准年号. A
          // found year older than the cited one gives 年份无效 with an explanation, and a found code
          // without a year fails parsing.
          if (int.TryParse(stdYear?.TrimStart('0'), out int resYear))
          {
            if (resYear == keyYear)
            {
              tags.Add("使用现行标准年号");
            }
            else if (resYear > keyYear)
            {
              tags.Add("引用非现行标准年号");
            }
            else
            {
              tags.Add("年份无效");
              explain.Add("现行版本发布年份小于引用标准年号");
            }
          }
          else
          {
            tags.Add("年份无效");
          }
        }
        else
        {
          tags.Add("年份无效");
        }
      }
      return new CompareResultDTO
      {
        Tags = tags,
        Explain = explain
      };
    }

    public static CompareResultDTO CompareYearVersion(this string con, string codeRes)
    {
      var tags = new HashSet<string>();
      var explain = new HashSet<string>();
      // 指向了具体的标准，然后提取年代号。没有匹配到的跳过

      var yearRes = codeRes.GetStdYearVersion();//指向了具体标准
      // Returns null when the found standard yields no year version, so no result is produced for
      // it.
      if (yearRes.IsNotNullOrWhiteSpace())
      {
        var yearCon = con.GetStdYearVersion();
        if (yearCon.IsNullOrWhiteSpace())
        {
          tags.Add("引用中未包含年版本陈述");
        }
        else
        {
          // Each side keeps only its first year-month match, separator included, so "2022-09" and
          // "2022.09" differ as strings and add the tag. Two values with no match both give "" and
          // count as equal.
          var yearCon2 = yearCon.GetByRegex(@"((((19|20)\d{2})(\.|－|-|_))?((0\d)|1(0|1|2)))");
          var yearRes2 = yearRes.GetByRegex(@"((((19|20)\d{2})(\.|－|-|_))?((0\d)|1(0|1|2)))");
          if (yearCon2 != yearRes2)
          {
            tags.Add("查找到多个具体陈述");
          }
        }
      }
      else
      {
        return null;
      }
      // When the statements agree, the DTO is still returned, with an empty tag set.
      return new CompareResultDTO
      {
        Tags = tags,
        Explain = explain
      };
    }

    public static CompareResultDTO CompareName(this string name, string nameRes)
    {
      var tags = new HashSet<string>();
      var explain = new HashSet<string>();
      //检查杂项
      if (name.IsNullOrWhiteSpace())
      {
        return null;
      }
      //去除自定义年份标记
      var nameKey = Regex.Replace(name, "年月日执行\\S*", "").ToUpper();
      if (nameKey.FormatStdName() != nameRes.ToUpper().FormatStdName())
      {
        tags.Add("名称与现行标准名称不匹配");
        // A mismatch returns a single tag; matching names return null, as does a blank citation.
        return new CompareResultDTO
        {
          Tags = tags,
          Explain = explain
        };
      }
      return null;
    }
  }
}
