namespace StandardPeckerGstarCAD2025.Program
{
    /// <summary>
    /// 结果分类（值同2026版GetClosedTag的分组）
    /// </summary>
    public enum ShapeCategoryType
    {
        人类 = 0,
        存储类编码 = 1,
        标识类编码 = 3,
        末端编码 = 4,
        资源类编码 = 10,
    }
}
