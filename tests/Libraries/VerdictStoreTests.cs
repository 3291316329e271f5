using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using Xunit;

namespace StandardPecker.Tests.Libraries
{
    /// <summary>The local SQLite store of findings and the verdict rules (DataService.UpdateResult).</summary>
    public class VerdictStoreTests
    {
        private readonly DataService service = new DataService();
        private readonly string docId = SecurityUtil.MD5("图纸-" + Guid.NewGuid());

        public VerdictStoreTests()
        {
            LorrazoGlobal.AppDataPath = Path.Combine(Path.GetTempPath(), "sp-tests", Guid.NewGuid().ToString("N"));
            DataProvider.InitDBOrm();
            service.InitFile(new DocFileInfo { Id = docId, Name = "图纸.dwg", Path = "/tmp/图纸.dwg" });
        }

        private StandardInfo Add(string name, string code)
        {
            var info = new StandardInfo { Id = IdProvider.NextLong(), File = docId, Name = name, Code = code, Content = $"《{name}》{code}", Visable = true };
            service.AddStd(info);
            return info;
        }

        private static StandardQueryResultItemDTO Std(string title, string code, StdStateEnum state) =>
            new StandardQueryResultItemDTO { Title = title, Code = code, State = state, ActiveTime = new DateTime(2015, 5, 1), CommandMode = 0 };

        [Fact]
        public void UpdateResultWritesTheVerdictOfEachAnswer()
        {
            var current = Add("建筑设计防火规范", "GB 50016-2014");
            var obsolete = Add("高层民用建筑设计防火规范", "GB 50045-95");
            var replaced = Add("建筑抗震设计规范", "GB 50011-2001");
            var wrongYear = Add("混凝土结构设计规范", "GB 50010-2012");
            var unknown = Add("某某规范", "GB 99999-2020");
            var answers = new List<StandardQueryResultDTO>
            {
                new StandardQueryResultDTO { Explain = "", Id = current.Id, Result = Std("建筑设计防火规范", "GB 50016-2014", StdStateEnum.现行) },
                new StandardQueryResultDTO { Explain = "", Id = obsolete.Id, Result = Std("高层民用建筑设计防火规范", "GB 50045-95", StdStateEnum.作废) },
                new StandardQueryResultDTO { Explain = "", Id = replaced.Id, Result = Std("建筑抗震设计规范", "GB 50011-2001", StdStateEnum.被替代), Latest = Std("建筑抗震设计规范", "GB 50011-2010", StdStateEnum.现行) },
                new StandardQueryResultDTO { Explain = "", Id = wrongYear.Id, Result = Std("混凝土结构设计规范", "GB 50010-2010", StdStateEnum.现行) },
                new StandardQueryResultDTO { Explain = "", Id = unknown.Id },
            };

            service.UpdateResult(service.GetResult(docId), DateTime.Now, answers);

            var byId = service.GetResult(docId).ToDictionary(x => x.Id);
            Assert.Equal(StandardName.SituGood, byId[current.Id].Tags.Split('/')[0]);
            Assert.Equal("GB 50016-2014", byId[current.Id].Tuijian_Code);
            Assert.Equal(StandardName.SituGood + "/" + StandardName.Standard_Obsolete, byId[obsolete.Id].Tags);
            Assert.Contains("GB 50045-95", byId[obsolete.Id].Tuijian);
            Assert.Equal(StandardName.SituBad, byId[replaced.Id].Tags.Split('/')[0]);
            Assert.Contains(StandardName.Standard_Latest + "-建筑抗震设计规范GB 50011-2010", byId[replaced.Id].Explain);
            Assert.Contains("年份无效", byId[wrongYear.Id].Tags.Split('/'));
            Assert.Contains("现行版本发布年份小于引用标准年号", byId[wrongYear.Id].Explain);
            Assert.Equal("GB 50010-2010", byId[wrongYear.Id].Tuijian_Code);
            Assert.Equal(StandardName.StandardNotFound + "-没有找到标准", byId[unknown.Id].Tags);
        }

        [Fact]
        public void CompareStrMarksOnlyTheDifferingCharacterAfterASpace() =>
            Assert.Equal("GB'#317EEE'> </font>50009-201'#ff0000'>2</font>", "GB 50009-2012".CompareStr("GB 50009-2015", StrCompare2ColorTool.CodeColor));

        [Fact]
        public void CodeRulesReadTheYearBeforeARevisionAndDropATrailingTitle()
        {
            Assert.Equal(new[] { "使用现行标准年号" }, "GB 50016-2014（18）".CompareYearCode("GB 50016-2014").Tags);
            Assert.Equal(new[] { "引用非现行标准年号" }, "GB 50016-2006".CompareYearCode("GB 50016-2014").Tags);
            Assert.Equal("GB50016", "GB 50016-2014《建筑设计防火规范》".ToCodeId());
        }

        [Fact]
        public void CodeXmlAndTextHelpersHandleFullWidthBracketsElementsAndUnequalLengths()
        {
            Assert.Equal("JGJ16", "JGJ 16（2008）".GetStdCleanCode());
            Assert.Equal("JGJ16", "JGJ 16［2008］".GetStdCleanCode());
            Assert.Equal("JGJ16", "JGJ 16（2008）".GetStdCleanCodeWithT());
            Assert.Equal("GB50016", "GB 50016-2014".GetStdCleanCodeWithoutYear());
            Assert.Equal("GB/T50001", "GB/T 50001-2017".GetStdCleanCodeWithoutYearWithT());
            const string xml = "<Std><Name>建筑设计防火规范</Name><StdID>GB 50016-2014</StdID></Std>";
            Assert.Equal("建筑设计防火规范", xml.GetName());
            Assert.Equal("GB 50016-2014", xml.GetCode());
            Assert.Equal(new[] { 3, 2 }, "abc".CompareStrOffset("abcde").Last());
            Assert.Equal("\\u24314?", '建'.ToRtf());
        }

        [Fact]
        public void ReferenceMissingFromTheAnswerAndNameOnlyReference()
        {
            var missing = Add("某某规范", "GB 99999-2020");
            var nameOnly = Add("某某规范", "");

            service.UpdateResult(service.GetResult(docId), DateTime.Now, new List<StandardQueryResultDTO>(), true);

            Assert.Equal(StandardName.StandardNotFound + "-没有检索结果", service.Get(missing.Id).Tags);
            Assert.Equal(StandardName.StandardEEdition, service.Get(missing.Id).Explain);
            Assert.Equal(StandardName.StandardSemantic, service.Get(nameOnly.Id).Tags);
        }

        [Fact]
        public void InitFileAgainClearsTheDocumentsFindingsAndClearAllEmptiesTheStore()
        {
            Add("建筑设计防火规范", "GB 50016-2014");
            service.InitFile(new DocFileInfo { Id = docId, Name = "图纸.dwg", Path = "/tmp/图纸.dwg", CreateTime = DateTime.Now });
            Assert.Empty(service.GetResult(docId));
            Assert.Single(DataProvider.fsql.Select<DocFileInfo>().Where(x => x.Id == docId).ToList());

            var kept = Add("建筑设计防火规范", "GB 50016-2014");
            Assert.Equal("GB 50016-2014", service.Get(kept.Id).Code);
            service.ClearAll();
            Assert.Null(service.Get(kept.Id));
        }
    }
}
