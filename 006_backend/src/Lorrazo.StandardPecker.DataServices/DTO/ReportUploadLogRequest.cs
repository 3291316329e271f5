/*
 * Carries only the original name of an uploaded report file.
 */
namespace Lorrazo.StandardPecker.DataServices.DTO
{
    public class ReportUploadLogRequest
    {
        /// <summary>
        /// 原始文件名称
        /// </summary>
        public string FileName { get; set; }
    }
}
