/*
 * Sends the visible standard items and the form's start date to the server's "StandardCheck"
 * endpoint, then writes the returned results into the local data service. Success or failure is
 * reported back through the callback, which is marshalled to the form's thread with BeginInvoke.
 * Build it with the form, items and callback, then run AnalysisDataByAPI off the UI thread.
 */
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace StandardPeckerZWCADAddIn.Program
{
    /// <summary>
    /// 数据计算辅助类：调用云平台接口计算，并更新本地结果
    /// </summary>
    public class DataCom
    {
        private readonly frmStandardStart _uc = null;      //调用该类的窗体
        private readonly Func<bool, string, string> _taskCallBack;   //任务结束回调，bool:是否成功，string:消息
        private readonly DataService _ds;
        private readonly CurrentUser _curUser;
        private readonly IList<StandardInfo> _queryItms;

        /// <summary>
        /// 数据计算辅助类构造函数
        /// </summary>
        public DataCom(frmStandardStart uc, IList<StandardInfo> queryItms, Func<bool, string, string> taskCallBack)
        {            
            _uc = uc;
            _taskCallBack = taskCallBack;
            _ds = new DataService();
            _curUser = new CurrentUser();
            _queryItms = queryItms;
        }

        /// <summary>
        /// 调用服务器端API，分析数据，并更新本地数据库结果，要在Task线程中执行
        /// </summary>
        public void AnalysisDataByAPI()
        {
            // Only items whose Visable flag is true are sent. The query is built outside the try,
            // so a null item list throws to the caller instead of reaching the callback.
            var query = new StandardQueryCondition(_queryItms.Where(x => x.Visable).Select(x => new StandardQueryItem() { Code = x.Code, Id = x.Id, Name = x.Name }).ToList());
            try
            {
                query.CheckTime = _uc.startDate;

                // Token and ClientId are static on WebApiClient, so they are set again before
                // every post and apply to any later call.
                WebApiClient.Token = LorrazoGlobal.GetToken()?.AccessToken;
                WebApiClient.ClientId = Varaint.ClientId; 

                var dtoResult = WebApiClient.PostData("StandardCheck", query);
                var result = JsonConvert.DeserializeObject<ApiResponse<IList<StandardQueryResultDTO>>>(dtoResult);

                if (!result.IsSuccess)
                {
                    // A failure message containing "重新登录" is replaced with a fixed re-login
                    // message, and any other message is passed through unchanged.
                    if (result.Message.IndexOf("重新登录") >= 0)
                        throw new Exception("验证失败，请重新登录！");
                    else
                        throw new Exception(result.Message);
                }
                else
                {
                    // When startDate is null, the current time is used as the result date, while
                    // CheckTime was sent as null.
                    _ds.UpdateResult(_queryItms, _uc.startDate == null ? System.DateTime.Now : (DateTime)_uc.startDate, result.Data, false);
                    // If the form has no handle, BeginInvoke throws here; the catch then sees
                    // IsHandleCreated false and skips the callback.
                    _uc.BeginInvoke(_taskCallBack, true, "计算通过！");
                }
            }
            catch (Exception ex)
            {
                if (_uc.IsHandleCreated) _uc.BeginInvoke(_taskCallBack, false, ex.Message);// 窗体已关闭时不再回调
            }
        }

    }
}
