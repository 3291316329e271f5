using Gssoft.Gscad.DatabaseServices;

namespace CadCommon
{
    // GstarCAD 2026's part of the shared BlockResult (CadCommon/BlockResult.cs): the kind of text (0 DBText, 1 MText) and its entity.
    public partial class BlockResult
    {
        public int Type { get; set; }

        public Entity SourceEntity { get; set; }
    }
}
