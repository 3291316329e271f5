using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace StandardPeckerGstarCAD2025.Program
{
    /// <summary>
    /// 调用服务器接口检查标准，并更新本地数据库结果（在线程中执行）
    /// </summary>
    public class DataCom
    {
        private readonly frmStandardStart _view;
        private readonly Func<bool, string, string> _taskCallBack;
        private readonly DataService _dataService;
        private readonly IList<StandardInfo> _standardItems;

        public DataCom(frmStandardStart uc, IList<StandardInfo> queryItms, Func<bool, string, string> taskCallBack)
        {
            _view = uc;
            _taskCallBack = taskCallBack;
            _dataService = new DataService();
            _standardItems = queryItms;
        }

        public void AnalysisDataByAPI()
        {
            var query = new StandardQueryCondition(_standardItems.Where(x => x.Visable)
                .Select(x => new StandardQueryItem { Code = x.Code, Id = x.Id, Name = x.Name }).ToList());
            try
            {
                query.CheckTime = _view.startDate;
                WebApiClient.Token = LorrazoGlobal.GetToken()?.AccessToken;
                WebApiClient.ClientId = Varaint.ClientId;
                var response = JsonConvert.DeserializeObject<ApiResponse<IList<StandardQueryResultDTO>>>(
                    WebApiClient.PostData("api/standardcheck/running", query));
                if (!response.IsSuccess)
                {
                    throw new Exception(response.Message);
                }

                _dataService.UpdateResult(_standardItems, _view.startDate ?? DateTime.Now, response.Data, false);
                _view.BeginInvoke(_taskCallBack, true, "分析完成");
            }
            catch (Exception ex)
            {
                if (_view.IsHandleCreated) _view.BeginInvoke(_taskCallBack, false, ex.Message);// 窗体已关闭时不再回调
            }
        }
    }
}
