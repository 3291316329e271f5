using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using Newtonsoft.Json;
using Xunit;

namespace StandardPecker.Tests.Server
{
    /// <summary>Job 2: findings stored by DataService, sent as DataCom sends them, verdicts by DataService.UpdateResult.</summary>
    public class StandardCheckTests
    {
        /// <summary>Stores the findings of one document, posts them to path as the DataCom classes do, and returns the rows by code.</summary>
        private static Dictionary<string, StandardInfo> Check(string path, DateTime checkTime, params string[] references)
        {
            ServerFixture.Start();
            LorrazoGlobal.AppDataPath = Path.Combine(Path.GetTempPath(), "StandardPeckerServerTests");
            DataProvider.InitDBOrm();
            var ds = new DataService();
            var doc = new DocFileInfo { Id = SecurityUtil.MD5(Guid.NewGuid().ToString()), Name = "test.dwg", Path = "test.dwg" };
            ds.InitFile(doc);
            foreach (var reference in references)
            {
                var parts = reference.Split('|');
                ds.AddStd(new StandardInfo { Id = IdProvider.NextLong(), File = doc.Id, Code = parts[0], Name = parts[1], Content = $"《{parts[1]}》{parts[0]}", Visable = true });
            }
            var rows = ds.GetResult(doc.Id);

            // as 004/008 DataCom.AnalysisDataByAPI
            var query = new StandardQueryCondition(rows.Where(x => x.Visable).Select(x => new StandardQueryItem { Code = x.Code, Id = x.Id, Name = x.Name }).ToList());
            query.CheckTime = checkTime;
            var response = JsonConvert.DeserializeObject<ApiResponse<IList<StandardQueryResultDTO>>>(WebApiClient.PostDataAsync(path, query));
            Assert.True(response.IsSuccess, response.Message);
            Assert.Equal(rows.Select(x => (long?)x.Id), response.Data.Select(x => x.Id));
            ds.UpdateResult(rows, checkTime, response.Data, false);

            return ds.GetResult(doc.Id).ToDictionary(x => x.Code);
        }

        [Theory]
        [InlineData("api/standardcheck/running")]
        [InlineData("StandardCheck")]
        [InlineData("api/standardcheck/document")]
        public void CurrentObsoleteReplacedAndUnknownStandardsGetTheirVerdicts(string path)
        {
            var rows = Check(path, DateTime.Now, "GB 50016-2014|建筑设计防火规范", "GB 50045-95|高层民用建筑设计防火规范",
                "GB 50010-2002|混凝土结构设计规范", "GB 99999-2020|不存在的规范");

            var current = rows["GB 50016-2014"];
            Assert.DoesNotContain(StandardName.Standard_Obsolete, current.Tags.Split('/'));
            Assert.Equal("GB 50016-2014", current.Tuijian_Code);

            var obsolete = rows["GB 50045-95"];
            Assert.Contains(StandardName.Standard_Obsolete, obsolete.Tags.Split('/'));
            Assert.Contains("2015-05-01废止", obsolete.Explain);

            var replaced = rows["GB 50010-2002"];
            Assert.Contains(StandardName.Standard_Obsolete, replaced.Tags.Split('/'));
            Assert.Contains($"{StandardName.Standard_Latest}-混凝土结构设计规范GB 50010-2010", replaced.Explain);

            Assert.Equal(StandardName.StandardNow_2 + "-没有找到标准", rows["GB 99999-2020"].Tags);
        }

        [Fact]
        public void StatesAreJudgedAtTheCheckTime()
        {
            // in 2010 the 2002 edition was in force, and JGJ 16-2008 not yet replaced by GB 51348-2019
            var in2010 = Check("api/standardcheck/running", new DateTime(2010, 6, 1), "GB 50010-2002|混凝土结构设计规范", "JGJ 16-2008|民用建筑电气设计规范");
            Assert.All(in2010.Values, x => Assert.DoesNotContain(StandardName.Standard_Obsolete, x.Tags.Split('/')));
            Assert.All(in2010.Values, x => Assert.DoesNotContain(StandardName.Standard_Latest, x.Explain));

            // since 2020 the renamed standard is in force under its new code
            var renamed = Check("api/standardcheck/running", DateTime.Now, "JGJ 16-2008|民用建筑电气设计规范")["JGJ 16-2008"];
            Assert.Contains(StandardName.Standard_Obsolete, renamed.Tags.Split('/'));
            Assert.Contains("民用建筑电气设计标准GB 51348-2019", renamed.Explain);
        }
    }
}
