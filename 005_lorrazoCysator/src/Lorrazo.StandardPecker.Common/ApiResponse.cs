namespace Lorrazo.StandardPecker.Common
{
    /// <summary>
    /// 服务器接口的统一返回
    /// </summary>
    public class ApiResponse<T>
    {
        public bool IsSuccess { get; set; }

        public string Message { get; set; }

        public T Data { get; set; }
    }

    /// <summary>
    /// 企业版设置（/api/Enterprise/GetMyEnterpriseSettings）
    /// </summary>
    public class EnterpriseSettings
    {
        /// <summary>企业标准正则，以☀分隔</summary>
        public string RegexStr { get; set; }

        public System.Collections.Generic.List<string> RegexData { get; set; }

        /// <summary>企业标准前缀，以☀分隔</summary>
        public string PreFixed { get; set; }

        public System.Collections.Generic.List<string> PreFixedData { get; set; }

        /// <summary>检查接口类型</summary>
        public string InterfaceType { get; set; }

        /// <summary>企业检查服务地址</summary>
        public string ServerUrl { get; set; }
    }

    /// <summary>
    /// 操作结果
    /// </summary>
    public enum OperationResult
    {
        Success = 0,
        Failure = 1,
    }

    /// <summary>
    /// 进度消息：进度值与文字
    /// </summary>
    public class ProgressMessage<T1, T2>
    {
        public ProgressMessage(T1 value, T2 text)
        {
            Value = value;
            Text = text;
        }

        public T1 Value { get; }

        public T2 Text { get; }
    }
}
