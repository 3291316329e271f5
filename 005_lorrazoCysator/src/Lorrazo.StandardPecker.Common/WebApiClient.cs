/*
 * Shared static HTTP helper for the server API. Callers set Token and ClientId, and
 * GetEnterpriseSettings sets Token itself. These go out as request headers, and only Get also
 * sends ClientType. Each call builds its own HttpClient on a handler that accepts a certificate
 * only when there are no SSL policy errors, and waits on .Result. PostData throws when the
 * connection fails, while Get logs any failure and returns an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;

using Newtonsoft.Json;
using Serilog;

namespace Lorrazo.StandardPecker.Common
{
    public static class WebApiClient
    {
        public static string Token { get; set; }

        public static string ClientId { get; set; }

        public static string ClientType { get; set; }

        public static DateTime ExpireTime { get; set; }

        /// <summary>
        /// 服务器地址
        /// </summary>

        public static string serverPath { get; set; }

        public static bool?IsUserProxy { get; set; }

        /// <summary>
        /// Runs once, before first use. It enables TLS 1.0 to 1.2 for the whole process and fills a
        /// blank serverPath from the app settings.
        /// </summary>
        static WebApiClient()
        { 
            System.Net.ServicePointManager.SecurityProtocol =SecurityProtocolType.Tls
               | SecurityProtocolType.Tls11
               | SecurityProtocolType.Tls12;
               if (serverPath.IsNullOrWhiteSpace())
            {
                serverPath = LorrazoGlobal.AppSettings.ServerPath;
            }

           
        }


        /// <summary>
        /// A new handler is made for every request. A rejected certificate has its subject and
        /// issuer logged, and the handshake fails, so the request throws.
        /// </summary>
        private static HttpClientHandler CreateHandler()
        {
            return new HttpClientHandler()
            {
                ServerCertificateCustomValidationCallback = (request, certificate, chain, sslPolicyErrors) =>
                {
                    if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None)
                        return true;

                    Log.Logger.Warning(string.Format("SSL证书校验失败: {0} 证书subject:{1} issuer:{2}",
                        sslPolicyErrors, certificate?.Subject, certificate?.Issuer));

                    return false;
                }
            };
        }

        /// <summary>
        /// Sends jsonOBJ as JSON and returns the response body even for a non-OK status, which is
        /// only logged. The timeout is 1200 seconds.
        /// </summary>
        public static string PostData(string url, object jsonOBJ)
        {
            string result = "";
            HttpClient client = new HttpClient(CreateHandler());
            client.Timeout = TimeSpan.FromSeconds(600 * 2);
            if (Token.IsNotNullOrWhiteSpace())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token);
            }
            if (ClientId.IsNotNullOrWhiteSpace())
            {
                client.DefaultRequestHeaders.Add("ClientId", ClientId);
            }
            var content = new StringContent(JsonConvert.SerializeObject(jsonOBJ));
            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
            string requestUrl = "";
            // Absolute URLs are used as given. Anything else is appended to serverPath with a
            // slash, so "api/x" becomes serverPath + "/api/x".
            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                requestUrl = url;
            }
            else
            {
                requestUrl = serverPath + "/" + url;
            }
            try
            {
                HttpResponseMessage response = client.PostAsync(requestUrl, content).Result;
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    Log.Logger.Error($"接口返回非OK [{requestUrl}] ({response.StatusCode})");
                }

                result = response.Content.ReadAsStringAsync().Result;

            }
            catch (Exception ex)
            {

                Log.Logger.Error(ex, $"提交服务器失败请检查网络！ " + requestUrl + " " + ex.Message);
                // Callers see a general message that names serverPath; the real cause appears only
                // in the log.
                throw new Exception("无法连接服务器！请检查您的网络连接,和" + serverPath);
            }
            finally
            {
                // Disposes the client on both the success path and the failure path.
                client.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Gets the URL.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <returns>System.String.</returns>
        public static string Get(string url, Dictionary<string, string> dic = null)
        {
            // Returns the response body, or an empty string on any failure. A non-OK status throws
            // inside the try and is caught by this method's own catch.
            string json = "";
            try
            {
                HttpClient client = new HttpClient(CreateHandler());


                var query = "";
                // Builds the query from the pairs as given, with no encoding. {a:1, b:2} gives
                // "?a=1&b=2", and an empty dictionary gives "".
                if (dic != null)
                {
                    query = "?";
                    foreach (var item in dic)
                    {
                        query += $"{item.Key}={item.Value}&";
                    }

                    query = query.TrimEnd('&');
                    if (dic.Count == 0)
                    {
                        query = query.TrimEnd('?');
                    }

                }
                // Only URLs starting with "/api" get the configured server path put in front. Any
                // other URL must already be absolute for the Uri constructor below.
                if (url.StartsWith("/api"))
                {
                    url = LorrazoGlobal.AppSettings.ServerPath + url;
                }
                if (Token.IsNotNullOrWhiteSpace())
                {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token);
                }
                if (ClientId.IsNotNullOrWhiteSpace())
                {
                    client.DefaultRequestHeaders.Add("ClientId", ClientId);
                }
                if (ClientType.IsNotNullOrWhiteSpace())
                {
                    client.DefaultRequestHeaders.Add("ClientType", ClientType);
                }
                // The URL becomes the base address and the query is sent relative to it; an empty
                // query requests the base itself.
                client.BaseAddress = new Uri(url);
                HttpResponseMessage respone = client.GetAsync(query).Result;
                if (respone.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    Log.Logger.Error($"接口返回非OK [{url}] ({respone.StatusCode})");
                    throw new Exception("无法连接服务器！请检查您的网络连接,和" + LorrazoGlobal.AppSettings.ServerPath);
                }
                json = respone.Content.ReadAsStringAsync().Result;
                client.Dispose();
            }
            catch (Exception ex)
            {
                Log.Logger.Error(ex, $"接口调用异常 {url}");
                Console.WriteLine(ex.Message);
            }
            return json;

        }

        public static List<string> GetStartPreFix()
        {
            // Splits the response on '\n'. A failed request returns "", which becomes a list
            // holding one empty string.
            string result = Get(serverPath + "/api/StartPreFix", null);
            return result.Split('\n').ToList();
        }

        /// <summary>
        /// Reloads Token from the stored login before the call, so later requests also carry it.
        /// Returns null when the response is empty, when the status is not a success, or on any
        /// exception.
        /// </summary>
        public static EnterpriseSettings GetEnterpriseSettings()
        {
            try
            {
                var url = "/api/Enterprise/GetMyEnterpriseSettings";
                Token = LorrazoGlobal.GetToken()?.AccessToken;
                var jsonStr = WebApiClient.Get(url);
                if (jsonStr.IsNullOrWhiteSpace())
                {
                    return null;
                }

                var data = JsonConvert.DeserializeObject<ApiResponse<EnterpriseSettings>>(jsonStr);
                if (data.IsSuccess&&data.Data != null)
                {
                    // Newlines in RegexStr become the character reference &#10;, and newlines in
                    // PreFixed become CRLF. Both strings are then split on ☀ into lists.
                    data.Data.RegexData = data.Data.RegexStr.Replace("\n", "&#10;").Split('☀').ToList();
                    data.Data.PreFixedData = data.Data.PreFixed.Replace("\n", "\r\n").Split('☀').ToList();
                    return data.Data;
                }
                return null;
            }
            catch (Exception ex)
            {
                Log.Logger.Error(ex, "获取企业设置失败");
                return null;
            }
        }
    }
}
