/*
 * Sends the form's visible standard items to a remote analysis API, stores the returned results
 * through the data service, and reports the outcome to the form through a callback. The callback
 * is marshalled onto the form's thread with BeginInvoke. Word screen updating is switched off for
 * the request and turned back on whether it succeeds or fails.
 */
namespace StandardPeckerWordAddIn
{
    using Newtonsoft.Json;
    using Lorrazo.StandardPecker.Common;
    using Lorrazo.StandardPecker.DataServices;
    using Lorrazo.StandardPecker.DataServices.Entity;
    using Serilog;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using word = Microsoft.Office.Interop.Word;

    /// <summary>
    /// Holds what one analysis run needs: build it with the form, items and callback, then call
    /// AnalysisDataByAPI.
    /// </summary>
    public class DataCom
    {
        private readonly StandardFormBase Uc;
        /// <summary>
        /// Receives a success flag and a message.
        /// </summary>
        private readonly Func<bool, string, string> CallBack;
        private readonly DataService m_DataService;
        private readonly CurrentUser curUser;
        private readonly IList<StandardInfo> queryItems;
        private readonly bool isPriv;  // 标志位，表示是否为私有分析模式

        public DataCom(StandardFormBase uc, IList<StandardInfo> queryItms, Func<bool, string, string> taskCallBack, bool isPrivate = false)
        {
            Uc = uc;
            CallBack = taskCallBack;
            m_DataService = new DataService();
            curUser = new CurrentUser();
            queryItems = queryItms;
            isPriv = isPrivate;  // 保存标志位状态
        }

        public void AnalysisDataByAPI()
        {
            Globals.ThisAddIn.Application.ScreenUpdating = false;  //锁住界面
            // Only items with Visable set are sent, each reduced to its code, id and name.
            StandardQueryCondition queryCondition = new StandardQueryCondition(queryItems.Where(x => x.Visable).Select(x => new StandardQueryItem() { Code = x.Code, Id = x.Id, Name = x.Name }).ToList());
            try
            {
                queryCondition.CheckTime = Uc.startDate;
                string url = WebApiHelper.ServicePoint.AnalysisByDocument;
                WebApiClient.Token = LorrazoGlobal.GetToken()?.AccessToken;
                WebApiClient.ClientId = Varaint.ClientId;
                // Private mode prefixes the private endpoint with a base URL: ServerPath for a
                // standard interface on a FrmPrivateStart form, otherwise the enterprise
                // ServerUrl, with trailing slashes trimmed before joining.
                if (isPriv)
                {
                    url = WebApiHelper.ServicePoint.AnalysisByDocument_Private;

                    // 根据界面状态动态构建完整URL
                    if (Varaint.EnterpriseSettings.InterfaceType == Varaint.SERVER_INTERFACE_STANDARD &&
                      this.Uc is FrmPrivateStart)
                    {
                        url = LorrazoGlobal.AppSettings.ServerPath.TrimEnd('/') + url;
                    }
                    else
                    {
                        url = Varaint.EnterpriseSettings.ServerUrl.TrimEnd('/') + url;
                    }
                }

                var res = JsonConvert.DeserializeObject<ApiResponse<IList<StandardQueryResultDTO>>>(WebApiClient.PostData(url, queryCondition));
                if (!res.IsSuccess)
                {
                    // A message containing 不足 after its first character becomes the balance
                    // message; any other failure rethrows the server message.
                    if (res.Message.IndexOf("不足") > 0)
                    {
                        throw new Exception("账户【余额】时长不足，请尽快充值！");
                    }
                    else
                    {
                        throw new Exception(res.Message);
                    }
                }
                // Results are stamped with the form's start date, or the current time when none is
                // set.
                m_DataService.UpdateResult(queryItems, Uc.startDate.HasValue ? Uc.startDate.Value : DateTime.Now, res.Data, Uc is FrmPrivateStart);

                Uc.BeginInvoke(CallBack, new object[] { true, "数据读取成功" });

                Globals.ThisAddIn.Application.ScreenUpdating = true;  //解锁界面
            }
            catch (System.Exception e)
            {
                // API errors thrown above also land here and reach the callback with false.
                Log.Error("Word分析出错：" + e.Message);
                Globals.ThisAddIn.Application.ScreenUpdating = true;
                if (Uc.IsHandleCreated) Uc.BeginInvoke(CallBack, new object[] { false, e.Message });// 窗体已关闭时不再回调

            }
        }
    }
}
