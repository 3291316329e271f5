using Lorrazo.StandardPecker.Common;

namespace Lorrazo.StandardPecker.DataServices
{
	/// <summary>
	/// 当前用户接口
	/// </summary>
	public interface ICurrentUser
	{
		/// <summary>
		/// 获取当前用户id
		/// </summary>
		long? Id { get; set; }

		/// <summary>
		/// 获取当前用户
		/// </summary>
		UserProfileDTO GetProfile();
	}
}
