using System;
using System.Globalization;
using System.Security.Principal;
using MELRERO.Core;
using MELRERO.Core.Win32;


namespace MELRERO.Console.Client.Scheduler
{
    /// <summary>Provides additional metadata about a Windows scheduled task.</summary>
    public static class SchedulingUser
    {
        /// <summary>Parse the default user of the current process and if it operates under the local host domain then the domain name will be substituted with a dot. Other domain names and case are left as is, consistent with Windows Task Scheduler behavior.</summary>
        /// <param name="useDotIfLocalAccount">Use the dot character instead of the host name.</param>
        /// <returns>WindowsAccount</returns>
        /// <remarks>
        /// From https://msdn.microsoft.com/en-us/library/windows/desktop/aa381354.aspx:
        /// 
        /// Represents the identity of a task's author. You can specify one user name. If you specify a Principal element in a task definition or in an XML file, you cannot specify the task's user name and password when you call the RegisterTaskDefinition, WriteXml, or Create method. 
        /// 
        /// The value of this element is a string with the following format: [DomainName\]UserName
        /// You can use a dot instead of the domain name when describing a user account that belongs to the local system, for example, '.\UserName'. However, Task Scheduler trims the dot from a local user name so when it reads the description, it will list the author as 'UserName'.
        /// 
        /// User names are case-insensitive. Maximum length is counted in 2-byte characters, including trailing zero. For the domain name, the maximum length is 512 characters and for the user name, it is 500 characters.
        /// </remarks>
        public static string FindDefaultUserName(bool useDotIfLocalAccount)
        {
            // The identity is disposed after parsing, because only the returned string outlives
            // it.
            using (WindowsIdentity user = WindowsIdentity.GetCurrent())
            {
                return SchedulingUser.FindDefaultUserName(user, useDotIfLocalAccount);
            }
        }

        /// <summary>Parse the default user of the specified user and if it operates under the local host domain then the domain name will be substituted with a dot. Other domain names and case are left as is, consistent with Windows Task Scheduler behavior.</summary>
        /// <param name="identity">The security principal to inspect</param>
        /// <param name="useDotIfLocalAccount">Use the dot character instead of the host name.</param>
        /// <returns>WindowsAccount</returns>
        public static string FindDefaultUserName(WindowsIdentity identity, bool useDotIfLocalAccount)
        {
            Argument.NotNull(identity, nameof(identity));

            WindowsAccount account = WindowsAccount.Parse(identity.Name);

            // The domain is matched to the DNS host name ignoring case, so "HOST\bob" becomes
            // ".\bob" only when the flag is set.
            if (string.Equals(EnvironmentExtensions.GetComputerName(ComputerNameFormat.DnsHostname), account.Domain, StringComparison.OrdinalIgnoreCase) && useDotIfLocalAccount)
            {
                return string.Format(CultureInfo.CurrentCulture, @".\{0}", account.UserName);
            }

            // Other accounts, and local ones when the flag is false, come back exactly as Windows
            // reports them.
            return identity.Name;
        }
    }
}
