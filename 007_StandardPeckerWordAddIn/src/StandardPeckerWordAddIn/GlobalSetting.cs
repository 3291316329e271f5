namespace StandardPeckerWordAddIn
{
    public static class GlobalSetting
    {
        /// <summary>
        /// 检查结果任务窗格标题
        /// </summary>
        public const string CustomerPane = "标准检查结果";
    }
}
