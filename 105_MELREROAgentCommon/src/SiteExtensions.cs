using System;

using MELRERO.Engines;

namespace MELRERO.Agent.Common
{
    /// <summary>Sites for the parties the cloud services know besides consoles and agents.</summary>
    public static class SiteExtensions
    {
        public const string UserType = "User";

        /// <summary>The site that names a cloud user account, as the token service expects it.</summary>
        public static Site CreateUser(string userName)
        {
            if (string.IsNullOrEmpty(userName))
            {
                throw new ArgumentNullException(nameof(userName));
            }

            return new Site(userName, UserType, userName);
        }
    }
}
