namespace Lorrazo.StandardPecker.DataServices
{
    /// <summary>
    /// 用户基本信息
    /// </summary>
    public class UserProfileDTO
    {
    }
}
