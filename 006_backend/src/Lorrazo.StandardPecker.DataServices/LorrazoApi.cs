/*
 * Wraps five report-related POST endpoints of the backend web API. Each method copies the current
 * access token from LorrazoGlobal into the static WebApiClient, posts its request object to a
 * relative path, and deserializes the returned JSON text into an ApiResponse<object>. The methods
 * differ only in path and request type.
 */
using Newtonsoft.Json;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices.DTO;

namespace Lorrazo.StandardPecker.DataServices{


  public static class LorrazoApi{
    public static ApiResponse<object> API_Add(ReportImportRequest req){

      var url = "ApiExtension/ReportImport";
      // The token sits in a static field shared by every call, so it is set again right before
      // each post; when GetToken returns null the token becomes null.
      WebApiClient.Token = LorrazoGlobal.GetToken()?.AccessToken;
      string cret = WebApiClient.PostData(url, req);
      return JsonConvert.DeserializeObject<ApiResponse<object>>(cret);
    }

    public static ApiResponse<object> API_Invalid(ReportInvalidRequest req){

      var url = "ApiExtension/ReportInvalid";
      WebApiClient.Token = LorrazoGlobal.GetToken()?.AccessToken;
      string cret = WebApiClient.PostData(url, req);
      return JsonConvert.DeserializeObject<ApiResponse<object>>(cret);
    }

    public static ApiResponse<object> API_UpdateCode(ReportUpdateCodeRequest req){

      var url = "ApiExtension/ReportUpdateCode";
      WebApiClient.Token = LorrazoGlobal.GetToken()?.AccessToken;
      string cret = WebApiClient.PostData(url, req);
      return JsonConvert.DeserializeObject<ApiResponse<object>>(cret);
    }

    public static ApiResponse<object> API_CreateUploadLog(ReportUploadLogRequest req){

      var url = "ApiExtension/ReportDataUpload";
      WebApiClient.Token = LorrazoGlobal.GetToken()?.AccessToken;
      string cret = WebApiClient.PostData(url, req);
      return JsonConvert.DeserializeObject<ApiResponse<object>>(cret);
    }

    public static ApiResponse<object> API_Law_Upload(LawSaveRequest req){

      var url = "ApiExtension/CheckReportLawUpload";
      WebApiClient.Token = LorrazoGlobal.GetToken()?.AccessToken;
      string cret = WebApiClient.PostData(url, req);
      return JsonConvert.DeserializeObject<ApiResponse<object>>(cret);
    }
  }

}
