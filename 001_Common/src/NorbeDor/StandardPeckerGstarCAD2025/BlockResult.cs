#if GSTARCAD
using Gssoft.Gscad.DatabaseServices;
#endif

namespace CadCommon
{
    // GstarCAD 2025's part of the shared BlockResult (CadCommon/BlockResult.cs): the kind of text and its entity.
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
