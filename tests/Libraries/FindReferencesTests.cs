using System.Linq;
using System.Text.RegularExpressions;
using Lorrazo.StandardPecker.Modules;
using Xunit;

namespace StandardPecker.Tests.Libraries
{
    public class FindReferencesTests
    {
        [Fact]
        public void HyperPatternFindsEachReferenceAndSplitsNameCodeAndYear()
        {
            var text = "本工程执行《建筑设计防火规范》GB 50016-2014\n建筑抗震设计规范：GB 50011-2010\nGB 50010-2010混凝土结构设计规范";
            var found = Regex.Matches(text, StandardHelper.GetHyperPattern()).Cast<Match>().Select(m => m.Value).ToList();
            var parsed = found.Select(x => StandardHelper.GetStandardCodeAndName(x)).ToList();

            Assert.Contains(parsed, p => p.Name == "建筑设计防火规范" && p.Code == "GB 50016-2014" && p.YearCode == "-2014");
            Assert.Contains(parsed, p => p.Name == "建筑抗震设计规范" && p.Code == "GB 50011-2010" && p.YearCode == "-2010");
            Assert.Contains(parsed, p => p.Name == "混凝土结构设计规范" && p.Code == "GB 50010-2010" && p.YearCode == "-2010");
        }

        [Theory]
        [InlineData("依据《民用建筑电气设计规范》JGJ 16-2008、《房屋建筑制图统一标准》GB/T 50001-2017及相关规定", "民用建筑电气设计规范", "JGJ 16-2008", "房屋建筑制图统一标准", "GB/T 50001-2017")]
        [InlineData("执行《建筑设计防火规范》GB 50016-2014（2018年版）", "建筑设计防火规范", "GB 50016-2014")]
        [InlineData("3. 按《高层民用建筑设计防火规范》GB 50045-95 执行，\\P4. 其余", "高层民用建筑设计防火规范", "GB 50045-95")]
        [InlineData("设计依据：《建筑结构荷载规范》GB 50009-2012", "建筑结构荷载规范", "GB 50009-2012")]
        public void CodeEndsAtItsLastCodeCharacterAndALabelIsNoName(string text, params string[] nameCodes)
        {
            var parsed = Regex.Matches(text, StandardHelper.GetHyperPattern()).Cast<Match>()
                .Select(m => StandardHelper.GetStandardCodeAndName(m.Value))
                .Where(p => p.Name != "").SelectMany(p => new[] { p.Name, p.Code }); // text without a code: dropped by the analysts' filters

            Assert.Equal(nameCodes, parsed);
        }

        [Fact]
        public void EnterpriseRegexFindsTheCompanyCode()
        {
            var regexData = new[] { @"Q/LZ\s?\d+-\d{4}" };
            var found = Regex.Match("企业规范：Q/LZ 101-2020", StandardHelper.GetHyperPattern(true, regexData)).Value;
            var parsed = StandardHelper.GetStandardCodeAndName(found, new Lorrazo.StandardPecker.Common.EnterpriseSettings { RegexData = regexData.ToList() }, true);

            Assert.True(parsed.IsSuccess);
            Assert.Equal("Q/LZ 101-2020", parsed.Code);
        }
    }
}
