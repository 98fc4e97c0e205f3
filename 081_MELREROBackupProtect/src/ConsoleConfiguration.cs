using System;
using System.Configuration;
using System.Security.Cryptography.X509Certificates;
using MELRERO.Core.Configuration;
using MELRERO.Core.Security.Cryptography;
using MELRERO.BusinessObjects.Configuration;

namespace MELRERO.Backup.Protect
{
    /// <summary>
    /// Methods for setting Console configuration.
    /// </summary>
    internal static class ConsoleConfiguration
    {
        /// <summary>
        /// Sets the identity of the Console.
        /// </summary>
        /// <param name="consoleCert">The Console certificate.</param>
        internal static void SetIdentity(X509Certificate2 consoleCert)
        {
            // The console certificate's simple name is read as the console GUID; Guid.Parse throws
            // when it is not one, and configuration is left unchanged.
            SetIdentity(Guid.Parse(consoleCert.GetNameInfo(X509NameType.SimpleName, forIssuer: false)));
        }

        /// <summary>
        /// Sets a new Console Id in configuration.
        /// </summary>
        /// <param name="consoleId">The Id to set.</param>
        private static void SetIdentity(Guid consoleId)
        {
            // Writes the ID to the st/environment section and saves at once, which persists any
            // other changes pending in that configuration.
            var environment = STConfigurationManager.GetSection<STEnvironmentSection>(ConfigurationUserLevel.None, "st/environment");
            environment.ConsoleId = consoleId;
            STConfigurationManager.SaveConfiguration();
        }
    }
}
