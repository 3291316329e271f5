/*
 * Holds the data of a login token and of its user profile. The token type defaults to "Bearer",
 * and WebApiClient sends AccessToken in a Bearer header.
 */
using System;

namespace Lorrazo.StandardPecker.Common
{
    /// <summary>
    /// 令牌DTO
    /// </summary>
    public class TokenDTO
    {
        public string AccessToken { get; set; }

         public string TokenType { get; set; } = "Bearer";

        public string RefreshToken { get; set; }

        public DateTime ExpiresAt { get; set; }

        public string ClientId { get; set; }

        public UserProfileDTO Profile { get; set; }
    }

    public class UserProfileDTO
    {
		public string UserName { get; set; }

        public long? Id { get; set; }

        public string NickName { get; set; }

        public DateTime ExpiresAt { get; set; }
    }
}
