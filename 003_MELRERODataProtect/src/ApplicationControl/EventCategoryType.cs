using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Data.Protect.ApplicationControl
{
    // NOTE: ToString values are passed from Console Services via REST API. DO NOT CHANGE ToString() VALUES
    public enum EventCategoryType
    {
        /// <summary>
        /// None is the zero default and stands for no category chosen.
        /// </summary>
        None = 0,
        /// <summary>
        /// AllEventTypes sits beside the specific categories instead of being built from them, so
        /// callers must test for it explicitly.
        /// </summary>
        AllEventTypes = 1,
        DeniedExecutables = 2,
        AllowedExecutables = 3,
        SelfAuthorization = 4,
        PrivilegeManagement = 5,
        SelfElevation = 6,
        BrowserControl = 7,
        PrivilegeDiscovery = 8,
        // The event viewer's log categories (078); their stored values are not known, so they follow on.
        Application = 9,
        Computer = 10,
        Database = 11,
        Dlls = 12,
        TrustedFiles = 13,
        PendingFiles = 14,
        Move = 15,
        Ignored = 16
    }
}
