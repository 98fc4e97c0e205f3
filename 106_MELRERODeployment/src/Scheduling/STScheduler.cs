using System;
using System.ComponentModel;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;

namespace MELRERO.Deployment.Scheduling
{
    /// <summary>The product's own scheduler service: its calls on this machine and on targets.</summary>
    public static partial class STScheduler
    {
        /// <summary>
        /// Whether the account can log on to this machine as a batch job, as the scheduler runs
        /// its jobs. The password is the UTF-16 bytes of its text.
        /// </summary>
        public static bool TestLocalCredentials(string userName, string domain, byte[] password)
        {
            SecureData secret;
            using (var plain = new ZeroMemoryByteArray((byte[])password.Clone()))
                secret = new SecureData(plain);
            try
            {
                using (userName.LogOnUser(domain, secret, LogOnType.Batch))
                    return true;
            }
            catch (Win32Exception)
            {
                return false;
            }
        }
    }
}
