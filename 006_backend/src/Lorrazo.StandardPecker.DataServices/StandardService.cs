/*
 * Writes document file records through the shared FreeSql instance on DataProvider. AddFile
 * updates LastCheckTime on a row matched by Name and UserId, or otherwise inserts the given object
 * with CreateTime set. Failures are logged and reported as false instead of being thrown.
 */
using FreeSql;
using FreeSql.DataAnnotations;
using Lorrazo.StandardPecker.Common;
using Lorrazo.StandardPecker.DataServices.Entity;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Z.ExtensionMethods;

namespace Lorrazo.StandardPecker.DataServices
{
    /// <summary>
    /// 对数据库的相关操作
    /// 包括获取数据和保存数据
    /// </summary>
    public class StandardService
    {
        public StandardService() { }

        public bool AddFile(DocFileInfo info)
        {
            try
            {
                // ToOne yields null when nothing matches, which selects the insert branch.
                var fileinfo = DataServices.DataProvider.fsql.Select<DocFileInfo>().Where(q => q.Name == info.Name && q.UserId == info.UserId).ToOne();
                if (fileinfo != null)
                {
                    fileinfo.LastCheckTime = DateTime.Now;
                    // Only LastCheckTime is written, so other fields of the incoming info are
                    // ignored for existing files.
                    DataServices.DataProvider.fsql.Update<DocFileInfo>(fileinfo).Set(q => q.LastCheckTime, fileinfo.LastCheckTime).ExecuteAffrows();
                }
                else
                {
                    info.CreateTime = DateTime.Now;
                    DataServices.DataProvider.fsql.Insert<DocFileInfo>(info).ExecuteAffrows();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Only the message is logged; callers just see false.
                Serilog.Log.Logger.Error("保存文件信息：" + ex.Message);
                return false;
            }
        }
    }
}
