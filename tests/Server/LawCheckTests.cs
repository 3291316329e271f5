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
    /// <summary>The law check the Word add-in's law form posts (api/lawcheck), its answer read by DataService.UpdateLawResult.</summary>
    public class LawCheckTests
    {
        [Fact]
        public void CurrentAmendedRepealedAndUnknownLawsGetTheirVerdicts()
        {
            ServerFixture.Start();
            LorrazoGlobal.AppDataPath = Path.Combine(Path.GetTempPath(), "StandardPeckerServerTests");
            DataProvider.InitDBOrm();
            var ds = new DataService();
            var doc = new DocFileInfo { Id = SecurityUtil.MD5(Guid.NewGuid().ToString()), Name = "test.docx", Path = "test.docx" };
            ds.InitFile(doc);
            foreach (var law in new[] { "中华人民共和国消防法|主席令第81号", "中华人民共和国建筑法|主席令第46号", "城市房屋拆迁管理条例|国务院令第305号", "某某管理条例|国务院令第1号" })
            {
                ds.AddLaw(new LawInfo { Id = IdProvider.NextLong(), File = doc.Id, Name = law.Split('|')[0], Code = law.Split('|')[1], Visable = true });
            }
            var rows = ds.GetLawResult(doc.Id);
            var query = new StandardQueryCondition(rows.Select(x => new StandardQueryItem { Id = x.Id, Name = x.Name, Code = x.Code }).ToList()) { CheckTime = DateTime.Now };
            var response = JsonConvert.DeserializeObject<ApiResponse<IList<LawQueryResultDTO>>>(WebApiClient.PostDataAsync("api/lawcheck", query));
            Assert.True(response.IsSuccess);
            ds.UpdateLawResult(rows, 0, response.Data);

            var laws = ds.GetLawResult(doc.Id).ToDictionary(x => x.Name);
            var tags = laws.ToDictionary(x => x.Key, x => x.Value.Tags.Split('/'));
            Assert.Equal(new[] { StandardName.Law_Law }, tags["中华人民共和国消防法"]);
            Assert.Equal(new[] { StandardName.Law_Wrong }, tags["中华人民共和国建筑法"]);      // the 2011 amendment, since amended by order 29
            Assert.Contains("已转版到主席令第29号", laws["中华人民共和国建筑法"].Explain);
            Assert.Equal(new[] { StandardName.Law_Obsolete }, tags["城市房屋拆迁管理条例"]);
            Assert.Contains("被国务院令第590号所代替", laws["城市房屋拆迁管理条例"].Explain);
            Assert.Equal(new[] { StandardName.Law_Cl }, tags["某某管理条例"]);
        }
    }
}
