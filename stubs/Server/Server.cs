// Stands in for the StandardPecker web server: HttpListener on 127.0.0.1, the routes the plug-ins call (Routes below),
// answers computed from the Catalogue; feedback and report uploads are appended to feedback.txt beside the catalogue.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.DTO;
using Newtonsoft.Json;

namespace StandardPeckerServer
{
    public class Request
    {
        public string Path, Body, BaseUrl, ClientId;
        public NameValueCollection Query;
        public T Json<T>() => JsonConvert.DeserializeObject<T>(Body ?? "");
    }

    public class Server
    {
        readonly HttpListener listener = new HttpListener();
        readonly Catalogue catalogue;
        readonly string feedbackFile;
        /// <summary>发给浏览器的登录码及其发放时间（5分钟有效）</summary>
        readonly ConcurrentDictionary<string, DateTime> loginCodes = new ConcurrentDictionary<string, DateTime>();

        public string BaseUrl { get; }

        /// <summary>请求日志（默认控制台）</summary>
        public TextWriter Log { get; set; } = Console.Out;

        public Server(int port, string catalogueFile = null)
        {
            catalogueFile = catalogueFile ?? Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "catalogue.txt");
            catalogue = new Catalogue(catalogueFile);
            feedbackFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(catalogueFile)), "feedback.txt");
            BaseUrl = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(BaseUrl);
        }

        /// <summary>"METHOD /path" (lower case; a trailing * matches any rest) → handler; a string answer is sent as text, anything else as JSON</summary>
        Dictionary<string, Func<Request, object>> Routes => new Dictionary<string, Func<Request, object>>
        {
            ["GET /api/startprefix"] = r => string.Join("\n", catalogue.Prefixes),
            ["GET /api/update/*"] = Update,
            ["GET /api/global/getupdatesettings"] = r => UpdateSettings(r.BaseUrl),
            ["GET /api/enterprise/getmyenterprisesettings"] = EnterpriseSettings,
            ["GET /apis/browser/token"] = r => LoginCode(),
            ["GET /api/appnews/getlogincodebyusername"] = r => LoginCode(),
            ["GET /sys/app/getsearchurl"] = r => LoginCode(),
            ["GET /menu/article/ghb"] = r => string.IsNullOrEmpty(r.Query["type"]) ? Fail<object>("页面不存在") : LoginCode(),
            ["GET /iframe/search"] = r => Page(r.Query["token"]),
            ["GET /help/article/ghb"] = r => Page(r.Query["code"]),
            ["GET /"] = Site, ["GET /client.html"] = Site, ["GET /help"] = Site, ["GET /zxssg/audit"] = Site, ["GET /admin/index"] = Site,
            ["POST /api/standardcheck/running"] = StandardCheck,
            ["POST /standardcheck"] = StandardCheck,
            ["POST /api/standardcheck/document"] = StandardCheck,
            ["POST /api/standardcheck/private"] = StandardCheck,
            ["POST /api/lawcheck"] = LawCheck,
            ["GET /api/law/search"] = LawSearch,
            ["GET /api/standard/search"] = StandardSearch,
            ["POST /api/feedback"] = Store,
            ["POST /apiextension/reportimport"] = Store,
            ["POST /apiextension/reportinvalid"] = Store,
            ["POST /apiextension/reportupdatecode"] = Store,
            ["POST /apiextension/reportdataupload"] = Store,
            ["POST /apiextension/checkreportlawupload"] = Store,
        };

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try { var c = listener.GetContext(); ThreadPool.QueueUserWorkItem(_ => Handle(c)); }
                    catch (Exception) { }
                }
            }) { IsBackground = true }.Start();
        }

        void Handle(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            var request = new Request
            {
                Path = path, Query = context.Request.QueryString, BaseUrl = BaseUrl, ClientId = context.Request.Headers["ClientId"],
                Body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd()
            };
            var key = context.Request.HttpMethod + " " + path.ToLowerInvariant();
            var route = Routes.FirstOrDefault(x => x.Key == key || x.Key.EndsWith("*") && key.StartsWith(x.Key.TrimEnd('*')) && key.Length > x.Key.Length - 1);
            object answer;
            var status = 200;
            try
            {
                answer = route.Value != null ? route.Value(request) : null;
                if (answer == null) { status = 404; answer = Fail<object>("接口不存在：" + path); }
            }
            catch (Exception ex)
            {
                status = 500;
                answer = Fail<object>(ex.Message);
            }
            var text = answer as string ?? JsonConvert.SerializeObject(answer);
            var bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = answer is string ? (text.StartsWith("<") ? "text/html; charset=utf-8" : "text/plain; charset=utf-8") : "application/json; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
            Log.WriteLine($"{DateTime.Now:HH:mm:ss} {context.Request.HttpMethod} {context.Request.Url.PathAndQuery} -> {status}");
        }

        static ApiResponse<T> Ok<T>(T data, string message = "") => new ApiResponse<T> { IsSuccess = true, Message = message, Data = data };

        static ApiResponse<T> Fail<T>(string message) => new ApiResponse<T> { IsSuccess = false, Message = message };

        static DateTime CheckTime(StandardQueryCondition c) => c?.CheckTime ?? DateTime.Now;

        object Update(Request r)
        {
            var type = r.Path.Substring("/api/update/".Length);
            if (!catalogue.Releases.TryGetValue(type, out var v)) return Fail<VersionInfo>("没有该版本类型的发布：" + type);
            return Ok(new VersionInfo { Version = v[2], DownloadUrl = r.BaseUrl + v[3], IsForced = byte.Parse(v[4]), CanUpdate = true });
        }

        UpdateSettings UpdateSettings(string baseUrl) => catalogue.Releases.TryGetValue("01", out var v)
            ? new UpdateSettings { Version = v[2], DownloadUrl = baseUrl + v[3], IsForced = byte.Parse(v[4]) } : null;

        object EnterpriseSettings(Request r)
        {
            var e = catalogue.Enterprise;
            if (e == null) return Fail<EnterpriseSettings>("非企业用户");
            return Ok(new EnterpriseSettings { RegexStr = e[1], PreFixed = e[2], InterfaceType = e[3], ServerUrl = r.BaseUrl });
        }

        object LoginCode()
        {
            var code = Guid.NewGuid().ToString("N").Substring(0, 16);
            loginCodes[code] = DateTime.Now;
            return Ok(new Dictionary<string, string> { ["code"] = code });
        }

        /// <summary>浏览器打开的页面：核对登录码</summary>
        object Page(string code)
        {
            var valid = code != null && loginCodes.TryGetValue(code, out var issued) && issued > DateTime.Now.AddMinutes(-5);
            return $"<html><head><meta charset=\"utf-8\"><title>StandardPecker</title></head><body><p>{(valid ? "登录成功" : "登录码无效或已过期")}</p></body></html>";
        }

        /// <summary>网站（AppSettings.Site）上插件打开的页面</summary>
        object Site(Request r) =>
            $"<html><head><meta charset=\"utf-8\"><title>StandardPecker</title></head><body><h3>StandardPecker {r.Path}</h3>" +
            $"<p>标准 {catalogue.Standards.Count} 项，法规 {catalogue.Laws.Count} 项</p></body></html>";

        object StandardCheck(Request r)
        {
            var c = r.Json<StandardQueryCondition>();
            if (c?.Items == null) return Fail<IList<StandardQueryResultDTO>>("查询条件为空");
            return Ok<IList<StandardQueryResultDTO>>(c.Items.Select(x => catalogue.Check(x, CheckTime(c))).ToList());
        }

        object LawCheck(Request r)
        {
            var c = r.Json<StandardQueryCondition>();
            if (c?.Items == null) return Fail<IList<LawQueryResultDTO>>("查询条件为空");
            var t = CheckTime(c);
            return Ok<IList<LawQueryResultDTO>>(c.Items.Select(item =>
            {
                var editions = catalogue.LawEditions(item.Name.FormatNameForComp());
                var latest = catalogue.LawLatest(editions, t);
                var key = Catalogue.LawCodeKey(item.Code);
                var result = key.Length == 0 ? latest ?? editions.OrderByDescending(x => x.Active).FirstOrDefault()
                    : editions.FirstOrDefault(x => key.Contains(Catalogue.LawCodeKey(x.Code)));
                return new LawQueryResultDTO
                {
                    Id = item.Id ?? 0, IsInvalid = editions.Count > 0 && latest == null,
                    Result = LawItem(result, latest), Latest = latest != result ? LawItem(latest, latest) : null
                };
            }).ToList());
        }

        static LawSaveRequest LawItem(Edition e, Edition latest) => e == null ? null : new LawSaveRequest
        {
            Title = e.Title, Code = e.Code, IssueDate = e.Issued, ActiveDate = e.Active, InvalidDate = e.Invalid, InvalidCode = e.ReplacedBy,
            LatestCode = latest?.Code, LatestDate = latest?.Issued, Remark = e.Remark
        };

        object LawSearch(Request r)
        {
            var key = Catalogue.NameKey(r.Query["keyword"]);
            if (key.Length == 0) return Fail<IList<LawSearchResultDTO>>("请输入关键词");
            var now = DateTime.Now;
            return Ok<IList<LawSearchResultDTO>>(catalogue.Laws
                .Where(x => Catalogue.NameKey(x.Title).Contains(key) || Catalogue.LawCodeKey(x.Code).Contains(key))
                .Select(x =>
                {
                    var latest = catalogue.LawLatest(catalogue.LawEditions(x.Title), now);
                    return new LawSearchResultDTO
                    {
                        Id = catalogue.Laws.IndexOf(x) + 1, Title = x.Title, Code = x.Code, IssueDate = x.Issued, XDWH = latest?.Code,
                        Score = (float)key.Length / Catalogue.NameKey(x.Title).Length,
                        Status = latest == x ? "现行有效" : latest != null ? "已被修改" : "已废止"
                    };
                }).OrderByDescending(x => x.Score).ThenByDescending(x => x.IssueDate).ToList());
        }

        object StandardSearch(Request r)
        {
            var key = Catalogue.NameKey(r.Query["name"]);
            if (key.Length == 0) return Fail<IList<StandardQueryResultItemDTO>>("请输入标准名称");
            var now = DateTime.Now;
            return Ok<IList<StandardQueryResultItemDTO>>(catalogue.Standards
                .Where(x => Catalogue.NameKey(x.Title).Contains(key) || Catalogue.CodeKey(x.Code).Contains(Catalogue.CodeKey(r.Query["name"])))
                .OrderByDescending(x => x.Active).Select(x => catalogue.ToItem(x, now, 200)).ToList());
        }

        /// <summary>意见反馈与报告上传：追加到feedback.txt并记入日志</summary>
        object Store(Request r)
        {
            if (string.IsNullOrWhiteSpace(r.Body) || r.Body.Trim() == "null") return Fail<object>("提交内容为空");
            var line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}\t{r.Path}\t{r.ClientId}\t{r.Body.Replace("\r", "").Replace("\n", " ")}";
            lock (this) File.AppendAllText(feedbackFile, line + Environment.NewLine, Encoding.UTF8);
            Log.WriteLine("stored: " + line);
            return Ok<object>(File.ReadAllLines(feedbackFile).Length, "提交成功");
        }
    }
}
