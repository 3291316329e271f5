/*
 * Compares two strings position by position and reports or marks where they differ. It can return
 * the differences as start/length ranges, or build a copy of the first string with the differing
 * characters wrapped in font markup. A separate helper turns one character into an RTF unicode
 * escape. The methods share no state, and both comparison methods rewrap any failure in a plain
 * Exception with a prefixed message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Lorrazo.StandardPecker.Common
{
    /// <summary>
    /// 比较两个字符串获取其不同处的索引和长度
    /// </summary>
    /// <param name="str1">原文本</param>
    /// <param name="str2">对比文本</param>
    public static class StrCompare2ColorTool
    {
        /// <summary>标准名称、标准代号、法规名称、法规文号不同处的颜色</summary>
        public static string NameColor = "#ff0000";
        public static string CodeColor = "#ff0000";
        public static string LawNameColor = "#ff0000";
        public static string LawCodeColor = "#ff0000";

        /// <summary>
        /// Returns {start, length} pairs for each run of differing characters. Characters are
        /// compared only at the same index, so nothing is realigned after an insertion or a
        /// deletion.
        /// </summary>
        public static IList<int[]> CompareStrOffset(this string str1, string str2)
        {
            IList<int[]> list = new List<int[]>();
            try
            {

                int index = -1;
                int length = 0;
                int maxLength = Math.Min(str1.Length, str2.Length);
                for (int i = 0; i < maxLength; i++)
                {
                    if (str1[i] == str2[i]) //都存在且相等
                    {
                        if (index > -1) //碰到相等时且有相同记录就应该把它加到记录的列表中然后清空
                        {
                            // Closes a run. length counts the mismatches after the first one, so
                            // the run size is length+1. For "abcd" against "axyd": i=1 sets
                            // index=1, i=2 makes length=1, and the match at i=3 adds {1,2}.
                            list.Add(new int[] { index, length + 1 });
                            index = -1;
                            length = 0;
                        }
                    }
                    else
                    {
                        if (index == -1) //出现不等时应该把索引记录给option
                        {
                            index = i;
                        }
                        else
                        {
                            length++;//有不同的就加上增量
                        }
                    }
                }
                // 如果不匹配就应该记录
                if (index > -1)
                {
                    // Flushes a run that is still open when the shorter string runs out.
                    list.Add(new int[] { index, length + 1 });
                }
				if(str1.Length!=str2.Length)//这代表有字符串没有比较完全直接就比较到长度小的那方，所以将大的一方直接输出
				{
                    // Reports the tail of the longer string as one range. For "abc" against
                    // "abcde" this adds {3,2}.
                    list.Add(new int[] {maxLength,Math.Max(str1.Length,str2.Length) - maxLength });
                }
                return list;
            }
            catch (Exception ex)
            {
                // Any failure, a null argument included, reaches the caller as a plain Exception
                // that keeps only the inner message.
                throw new Exception("内容处理失败:  " + ex.Message);
            }
        }
        public static string ToRtf(this char content)
        {
            StringBuilder sb =new StringBuilder();
            foreach (var item in content.ToString())
            {
                sb.Append("\\u"+(short)item+"?");// RTF 的 \u 取十进制的 UTF-16 码元，后跟替代字符
            }
            return sb.ToString();
        }

        /// <summary>
        /// 比较一段文本中的不同处
        /// </summary>
        /// <param name="str1">被比较方</param>
        /// <param name="str2">源头</param>
        /// <param name="color">颜色</param>
        /// <returns></returns>
        public static string CompareStr(this string str1, string str2, string color = "#ffff00")
        {
            try
            {
                if (str1 == str2) return str1;
                // The ☀ character is removed from str2 only, so it never counts as a difference;
                // str1 is kept as it is.
                str2 = str2.Replace("☀", "");
                IList<string> list = new List<string>();

                int index = 0;
                // index walks str2 alongside i, and a mismatch moves both forward. An inserted or
                // missing character therefore marks every later position. "abc" against "axc"
                // gives a, a coloured b, then c.
                for (int i = 0; i < str1.Length; i++)
                {
                    // Every space in str1 goes out in the fixed blue span and is never counted as
                    // a difference. The str2 position moves only when str2 also has a space there.
                    if (str1[i] == ' ')
                    {
                        list.Add($"<font color='#317EEE'> </font>");
                        if (index < str2.Length && str2[index] == ' ') index++;
                        continue;
                    }
                    // Every str1 character past the end of str2 is marked.
                    if (index >= str2.Length)
                    {
                        list.Add($"<font color='{color}'>{str1[i]}</font>");
                        continue;
                    }
                    if (str1[i] == str2[index])
                    {
                        list.Add(str1[i].ToString());
                        index++;
                    }
                    else
                    {
                        list.Add($"<font color='{color}'>{str1[i]}</font>");
                        index++;
                    }
                }
              
                return string.Join("", list.ToArray()).Replace("<font color=", "");
            }
            catch (Exception ex)
            {
                throw new Exception("字符串比较异样: " + ex.Message);
            }
        }
    }
}
