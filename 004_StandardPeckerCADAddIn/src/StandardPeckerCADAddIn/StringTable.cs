using System.Collections.Generic;

namespace StandardPeckerCADAddIn
{
    /// <summary>
    /// 字符串表：ucStdResult.Designer.cs 按编号取回的文字
    /// </summary>
    internal static class StringTable
    {
        private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
        {
            { 4704, "Microsoft Sans Serif" }, { 4712, "btnClause" }, { 4730, "浏览规范" },
            { 4742, "lblClauseContent" }, { 4758, "根据《AutoCAD设计图形库规范》30.9.4" },
            { 5338, "lblClausePath" }, { 5358, "label6" },
            { 4804, "btnClear" }, { 4846, "清除" }, { 4868, "btnIgnore" }, { 4886, "忽略" },
            { 4906, "btnWarning" }, { 4964, "警告" }, { 4986, "btnErr" }, { 5058, "当前工业错误" },
            { 5086, "btnErrAll" }, { 5108, "全部工业错误" },
            { 4822, "4221" }, { 4422, "4221" }, { 4924, "4221" }, { 5008, "4221" }, { 4300, "4221" },
            { 5134, "dgvResult" },
            { 5166, "序号" }, { 5174, "colNumber" }, { 5182, "原因/建议" }, { 5190, "colReason" },
            { 5198, "位置" }, { 5210, "colFilePath" }, { 5238, "相关链接" }, { 5246, "colLink" },
            { 4504, "图层" }, { 5254, "类型" }, { 5266, "colHandlName" }, { 5284, "句柄" }, { 5296, "colHandle" },
            { 6664, "ucStdResult" },
        };

        internal static string Get(int id)
        {
            return strings[id];
        }
    }
}
