using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices;
using Lorrazo.StandardPecker.DataServices.Entity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace StandardPeckerGstarCAD2026.Program
{
    /// <summary>
    /// 数据计算辅助类：调用云平台接口计算，并更新本地结果
    /// </summary>
    public class DataCom
    {
        private readonly FrmStandardStart _uc;
        private readonly Func<bool, string, string> _taskCallBack;
        private readonly DataService _ds;
        private readonly IList<StandardInfo> _queryItms;

        public DataCom(FrmStandardStart uc, IList<StandardInfo> queryItms, Func<bool, string, string> taskCallBack)
        {
            _uc = uc;
            _taskCallBack = taskCallBack;
            _ds = new DataService();
            _queryItms = queryItms;
        }

        /// <summary>
        /// 调用服务器端API，分析数据，并更新本地数据库结果，要在线程中执行
        /// </summary>
        public void AnalysisDataByAPI()
        {
            var query = new StandardQueryCondition(_queryItms.Where(x => x.Visable).Select(x => new StandardQueryItem() { Code = x.Code, Id = x.Id, Name = x.Name }).ToList());
            try
            {
                query.CheckTime = _uc.startDate;

                WebApiClient.Token = LorrazoGlobal.GetToken()?.AccessToken;
                WebApiClient.ClientId = Varaint.ClientId;

                var result = JsonConvert.DeserializeObject<ApiResponse<IList<StandardQueryResultDTO>>>(WebApiClient.PostData("api/standardcheck/running", query));
                if (!result.IsSuccess)
                {
                    throw new System.Exception(result.Message);
                }
                _ds.UpdateResult(_queryItms, _uc.startDate ?? DateTime.Now, result.Data, false);
                _uc.BeginInvoke(_taskCallBack, true, "分析完成");
            }
            catch (System.Exception ex)
            {
                if (_uc.IsHandleCreated) _uc.BeginInvoke(_taskCallBack, false, ex.Message);// 窗体已关闭时不再回调
            }
        }
    }
}
