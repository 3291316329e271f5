/*
 * Sends the visible standard items to a web API check endpoint, stores the returned results
 * locally, and reports the outcome back to the form. The constructor captures the form, the item
 * list and a callback. AnalysisDataByAPI builds and posts the query, passes the results to
 * DataService.UpdateResult, and then invokes the callback on the form's thread via BeginInvoke.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Data;
using Newtonsoft.Json;

namespace StandardPeckerCADAddIn.Program
{
    /// <summary>
    /// 数据查询命令封装类，负责基于数据库和API分析规范情况。
    /// </summary>
    public class DataCom
    {
        /// <summary>
        /// Supplies the start date and marshals callbacks onto its UI thread.
        /// </summary>
        private readonly frmStandardStart _view;
        /// <summary>
        /// Called with a success flag and a message; its string result is not used here.
        /// </summary>
        private readonly Func<bool, string, string> _taskCallBack;
        private readonly DataService _dataService;
        private readonly CurrentUser _currentUser;
        /// <summary>
        /// Same list instance the caller passed; filtered for the query but passed whole to
        /// UpdateResult.
        /// </summary>
        private readonly IList<StandardInfo> _StandardItems;
        /// <summary>
        /// 初始化数据处理命令类实例。
        /// </summary>
        /// <param name="uc">来自界面的视图控件</param>
        /// <param name="queryItms">各类规范信息列表</param>
        /// <param name="taskCallBack">待执行的操作</param>
        public DataCom(frmStandardStart uc, IList<StandardInfo> queryItms, Func<bool, string, string> taskCallBack)
        {
            _view = uc;
            _taskCallBack = taskCallBack;
            _dataService = new DataService();
            _currentUser = new CurrentUser();
            _StandardItems = queryItms;
        }
        /// <summary>
        /// 通过API分析当前图圆
        /// </summary>
        public void AnalysisDataByAPI()
        {
            // Only items with Visable set are sent, reduced to Code, Id and Name; if none are
            // visible an empty list is posted.
            var StandardSettings =
                new StandardQueryCondition(_StandardItems.Where(x => x.Visable).Select(
                    x => new StandardQueryItem
                    {
                        Code = x.Code,
                        Id = x.Id,
                        Name = x.Name
                    }).ToList())
                ;
            try
            {
                // A null startDate is posted as null; only the local update below falls back to
                // the current time.
                StandardSettings.CheckTime = _view.startDate;

                var url = "api/standardcheck/running";
                // Token and client id are set on WebApiClient right before posting; the token is
                // null when GetToken returns null.
                WebApiClient.Token = LorrazoGlobal.GetToken()?.AccessToken;
                WebApiClient.ClientId = Varaint.ClientId;
                var response =
                    JsonConvert.DeserializeObject<ApiResponse<IList<StandardQueryResultDTO>>>(
                        WebApiClient.PostData(url, StandardSettings));
                if (!response.IsSuccess)
                {
                    // A message containing 正在检查中 is replaced with a friendlier text, and any other
                    // failure message is thrown as is; both reach the catch below.
                    if (response.Message.IndexOf("正在检查中") >= 0)
                    {
                        throw new Exception("规范检查正在执行中，稍等一下再查询结果～～～");
                    }
                    throw new Exception(response.Message);
                }

                // Results are stored against the full item list, including items that were not
                // visible.
                _dataService.UpdateResult(_StandardItems, _view.startDate ?? System.DateTime.Now,
                    response.Data, false);
                // BeginInvoke queues the callback on the form's thread, so this method can run on
                // a worker thread.
                _view.BeginInvoke(_taskCallBack,true, "分析完成");
            }
            catch (System.Exception ex)
            {
                // Any exception from posting, deserializing or updating is reported through the
                // callback with its message.
                if (_view.IsHandleCreated) _view.BeginInvoke(_taskCallBack,  false,
                    ex.Message);// 窗体已关闭时不再回调
            }
        }
    }
}
