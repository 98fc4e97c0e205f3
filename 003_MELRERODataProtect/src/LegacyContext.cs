namespace MELRERO.Data.Protect
{
    using System;
    using System.Security.Principal;

    /// <summary>
    /// Get core data context
    /// </summary>
    public static class LegacyContext
    {
        /// <summary>
        /// Get the creator for this session
        /// </summary>
        public static String CreatorName
        {
            // Builds the name from the Windows identity of the current thread or process, not the
            // database login.
            get
            {
                // The identity is disposed after reading the name because it holds an OS token
                // handle.
                using (var identity = WindowsIdentity.GetCurrent())
                {
                    return identity == null ? null : identity.Name;
                }
            }
        }
    }
}
