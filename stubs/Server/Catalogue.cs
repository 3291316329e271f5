// Stands in for the StandardPecker server's database: reads catalogue.txt (format described at its top) and looks
// standards and laws up by code and name, normalised the way the library normalises them (StandardExtensionsEx).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;

namespace StandardPeckerServer
{
    public class Edition
    {
        public string Code, Title, ReplacedBy, Remark;
        public DateTime? Issued, Active, Invalid;
    }

    public class Catalogue
    {
        public readonly List<string> Prefixes = new List<string>();
        public readonly List<Edition> Standards = new List<Edition>();
        public readonly List<Edition> Laws = new List<Edition>();
        public readonly Dictionary<string, string[]> Releases = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        public string[] Enterprise;

        public Catalogue(string file)
        {
            foreach (var line in File.ReadAllLines(file).Select(x => x.Trim()).Where(x => x.Length > 2 && !x.StartsWith("#")))
            {
                var f = line.Split('|').Select(x => x.Trim()).ToArray();
                string F(int i) => i < f.Length && f[i].Length > 0 ? f[i] : null;
                DateTime? D(int i) => F(i) == null ? (DateTime?)null : DateTime.ParseExact(F(i), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                switch (f[0])
                {
                    case "P": Prefixes.AddRange(f.Skip(1).Where(x => x.Length > 0)); break;
                    case "S":
                    case "L":
                        (f[0] == "S" ? Standards : Laws).Add(new Edition
                        {
                            Code = F(f[0] == "S" ? 1 : 2), Title = F(f[0] == "S" ? 2 : 1), Issued = D(3), Active = D(4), Invalid = D(5),
                            ReplacedBy = F(6), Remark = F(7)
                        });
                        break;
                    case "V": Releases[f[1]] = f; break;
                    case "E": Enterprise = f; break;
                }
            }
        }

        #region normalising (the library's helpers)
        public static string CodeKey(string code) => code.IsNullOrWhiteSpace() ? "" : code.ToStandardCode().ToUpperInvariant();

        public static string SeriesKey(string code) => code.IsNullOrWhiteSpace() ? "" : code.ToCodeId().ToUpperInvariant().Replace("/T", "");

        public static string NameKey(string name) => name.IsNullOrWhiteSpace() ? "" : Regex.Replace(name.FormatStdName(), @"[\s《》“”""]", "");

        /// <summary>法规文号比较用：去掉空格与各种括号</summary>
        public static string LawCodeKey(string code) => code.IsNullOrWhiteSpace() ? "" : Regex.Replace(code, @"[\s\(\)（）〔〕\[\]【】]", "");
        #endregion

        #region standards
        /// <summary>标准在checkTime的状态，由日期和代替关系判断</summary>
        public static StdStateEnum State(Edition e, DateTime t)
        {
            if (e.Active > t) return StdStateEnum.即将实施;
            if (e.Invalid <= t) return e.ReplacedBy != null ? StdStateEnum.被替代 : StdStateEnum.废止;
            return e.Invalid != null ? StdStateEnum.即将作废 : StdStateEnum.现行;
        }

        static bool InForce(StdStateEnum s) => s == StdStateEnum.现行 || s == StdStateEnum.即将作废;

        /// <summary>同一系列（同号不同年）及代替链上的全部版本</summary>
        IList<Edition> Family(Edition e, List<Edition> all, Func<Edition, string> series)
        {
            var family = new List<Edition> { e };
            for (var i = 0; i < family.Count; i++)
            {
                var x = family[i];
                family.AddRange(all.Where(y => !family.Contains(y) && (series(y) == series(x) || y.Code == x.ReplacedBy || y.ReplacedBy == x.Code)));
            }
            return family;
        }

        /// <summary>checkTime时现行的版本（可能就是e本身），没有时为null</summary>
        public Edition StandardInForce(Edition e, DateTime t) =>
            Family(e, Standards, x => SeriesKey(x.Code)).Where(x => InForce(State(x, t))).OrderByDescending(x => x.Active).FirstOrDefault();

        /// <summary>引用所指的版本：先按标准号（含年号），再按同号的现行版本，最后按名称；byName表示只凭名称找到</summary>
        public Edition FindStandard(string code, string name, DateTime t, out bool byName)
        {
            byName = false;
            var key = CodeKey(code);
            var found = key.Length > 0 ? Standards.Where(x => CodeKey(x.Code) == key).ToList() : new List<Edition>();
            if (found.Count == 0 && key.Length > 0)
                found = Standards.Where(x => SeriesKey(x.Code) == SeriesKey(code)).ToList();
            if (found.Count == 0 && NameKey(name).Length > 0)
            {
                found = Standards.Where(x => NameKey(x.Title) == NameKey(name)).ToList();
                byName = found.Count > 0;
            }
            if (found.Count <= 1 || key.Length > 0 && found.Any(x => CodeKey(x.Code) == key))
                return found.FirstOrDefault();
            return found.Select(x => StandardInForce(x, t)).FirstOrDefault(x => x != null) ?? found.OrderByDescending(x => x.Active).First();
        }

        public StandardQueryResultItemDTO ToItem(Edition e, DateTime t, byte mode)
        {
            var state = State(e, t);
            var text = new[] { "现行", "废止", "即将实施", "即将作废", "被替代" }[(int)state];
            var explain = state == StdStateEnum.被替代 ? $"被{e.ReplacedBy}代替，{e.Invalid:yyyy-MM-dd}废止"
                : state == StdStateEnum.废止 ? $"{e.Invalid:yyyy-MM-dd}废止"
                : state == StdStateEnum.即将实施 ? $"{e.Active:yyyy-MM-dd}实施"
                : state == StdStateEnum.即将作废 ? $"{e.Invalid:yyyy-MM-dd}废止" + (e.ReplacedBy == null ? "" : $"，由{e.ReplacedBy}代替") : "";
            return new StandardQueryResultItemDTO
            {
                Code = e.Code, Title = e.Title, State = state, NowST = text, IssueDate = e.Issued, ActiveTime = e.Active, InvalidDate = e.Invalid,
                Explain = string.Join("，", new[] { explain, e.Remark }.Where(x => !string.IsNullOrEmpty(x))), Remark = e.Remark, CommandMode = mode,
                NewCode = e.ReplacedBy != null && SeriesKey(e.ReplacedBy) != SeriesKey(e.Code) ? e.ReplacedBy : null
            };
        }

        /// <summary>标准检查一项：Result为引用所指版本，Latest为checkTime时现行的另一版本</summary>
        public StandardQueryResultDTO Check(StandardQueryItem item, DateTime t)
        {
            var dto = new StandardQueryResultDTO { Id = item.Id, Code = item.Code, Name = item.Name, Explain = "" };
            var e = FindStandard(item.Code, item.Name, t, out var byName);
            if (e == null) return dto;
            dto.Result = ToItem(e, t, (byte)(byName ? 200 : 1));
            var latest = StandardInForce(e, t);
            if (latest != null && latest != e) dto.Latest = ToItem(latest, t, 1);
            return dto;
        }
        #endregion

        #region laws
        /// <summary>法规在t时是否有效</summary>
        public static bool LawInForce(Edition e, DateTime t) => !(e.Active > t) && !(e.Invalid <= t);

        public IList<Edition> LawEditions(string name) => Laws.Where(x => NameKey(x.Title) == NameKey(name)).ToList();

        public Edition LawLatest(IList<Edition> editions, DateTime t) =>
            editions.Where(x => LawInForce(x, t)).OrderByDescending(x => x.Active).FirstOrDefault();
        #endregion
    }
}
