#if GSTARCAD
using Gssoft.Gscad.DatabaseServices;
#endif

namespace CadCommon
{
    // GstarCAD 2025 的部分（共用部分见CadCommon/BlockResult.cs）：文字类型与其图元
    public partial class BlockResult
    {
        public StandardPeckerGstarCAD2025.Program.DocType Type { get; set; }

        public Entity SourceEntity { get; set; }
    }
}

namespace StandardPeckerGstarCAD2025.Program
{
    public enum DocType
    {
        DBText = 0,
        MText = 1,
    }
}
