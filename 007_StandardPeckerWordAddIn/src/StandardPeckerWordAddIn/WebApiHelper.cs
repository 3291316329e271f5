namespace StandardPeckerWordAddIn
{
    public static class WebApiHelper
    {
        /// <summary>
        /// 服务端接口地址
        /// </summary>
        public static class ServicePoint
        {
            /// <summary>文档标准检查（相对服务器地址）</summary>
            public const string AnalysisByDocument = "api/standardcheck/document";

            /// <summary>企业标准检查（接在服务器地址之后）</summary>
            public const string AnalysisByDocument_Private = "/api/standardcheck/private";
        }
    }
}
