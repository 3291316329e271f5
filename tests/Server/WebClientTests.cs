using System;
using System.Collections.Generic;
using Lorrazo.StandardPecker.Common;
using Xunit;

namespace StandardPecker.Tests.Server
{
    /// <summary>Job 1: the web client (WebApiClient, UpdateHelper) against the server stand-in.</summary>
    public class WebClientTests
    {
        [Fact]
        public void PrefixesEnterpriseSettingsAndUpdateComeFromTheServer()
        {
            var url = ServerFixture.Start();

            var prefixes = WebApiClient.GetStartPreFix();
            Assert.Contains("GB/T", prefixes);
            Assert.Contains("JGJ", prefixes);
            Assert.DoesNotContain("", prefixes);

            var enterprise = WebApiClient.GetEnterpriseSettings();
            Assert.Equal(2, enterprise.RegexData.Count);
            Assert.Equal(new List<string> { "Q/", "QB" }, enterprise.PreFixedData);
            Assert.Equal(url, enterprise.ServerUrl);

            Assert.True(UpdateHelper.CheckUpdate(out var remoteVer));
            Assert.Equal("2.6.0", remoteVer);
        }

        [Fact]
        public void AnUnreachableServerGivesTheCodesErrorPath()
        {
            ServerFixture.Start();
            var dead = $"http://127.0.0.1:{ServerFixture.FreePort()}/";
            LorrazoGlobal.AppSettings.ServerPath = dead;
            WebApiClient.serverPath = dead;
            try
            {
                Assert.Equal(new List<string> { "" }, WebApiClient.GetStartPreFix());
                Assert.Null(WebApiClient.GetEnterpriseSettings());
                Assert.False(UpdateHelper.CheckUpdate(out var remoteVer));
                Assert.Equal("", remoteVer);
                var ex = Assert.Throws<Exception>(() => WebApiClient.PostData("api/standardcheck/running", new StandardQueryCondition()));
                Assert.StartsWith("无法连接服务器", ex.Message);
            }
            finally
            {
                ServerFixture.Start();
            }
        }
    }
}
