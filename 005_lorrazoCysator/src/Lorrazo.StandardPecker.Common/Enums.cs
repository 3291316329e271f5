/*
 * Defines two enums, and several state names share a numeric value, so they compare equal.
 */
namespace Lorrazo.StandardPecker.Common
{
    /// <summary>
    /// 加密格式。
    /// </summary>
    public enum EncryptFormat : byte
    {
        ClearText = 0,
        MD5 = 1,
        SHA1 = 2,
        HiSofter = 3,
        Dvbbs = 4,
        Discuz = 7, 
    }
    
    /// <summary>
    /// 枚举公标状态。
    /// </summary>
    public enum StdStateEnum
    {
        现行,
        废止 = 1,
        作废 = 1,
        /// <summary>
        /// Takes 2, counting on from the 1 above, so 即将作废 gets 3 and 被替代 gets 4.
        /// </summary>
        即将实施,
        即将作废,
        被替代,
        已作废 = 作废,
        已被代替 = 被替代,
    }
}
