using Gssoft.Gscad.DatabaseServices;

namespace CadCommon
{
    // GstarCAD 2026 的部分（共用部分见根目录的CadCommon/BlockResult.cs）：文字类型（0 DBText，1 MText）与其图元
    public partial class BlockResult
    {
        public int Type { get; set; }

        public Entity SourceEntity { get; set; }
    }
}
