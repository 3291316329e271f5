/*
 * Implements ICurrentUser by holding the user's Id, which stays null until assigned.
 */
using System;
using Lorrazo.StandardPecker.Common;

namespace Lorrazo.StandardPecker.DataServices
{
    public class CurrentUser : DataServices.ICurrentUser
    {
        public long? Id { get; set; }

        public UserProfileDTO GetProfile()
        {
            throw new NotImplementedException();
        }
    }
}
