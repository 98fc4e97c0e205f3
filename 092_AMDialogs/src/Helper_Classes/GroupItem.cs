/*
 * Holds one group's settings as plain read/write properties, with no logic beyond the constructor.
 */
namespace AM.Dialogs.Helper_Classes
{
    /// <summary>
    /// Holds the Group Item
    /// </summary>
    public class GroupItem
    {
        #region Constructors

        /// <summary>
        /// Sets the three listed flags to false explicitly; every other flag also starts false and
        /// both strings start null until a caller assigns them.
        /// </summary>
        public GroupItem()
        {
            AllowUntrustedOwner = false;
            GroupSilentDeny = false;
            IgnoreAuditEventFiltering = false;
        }

        #endregion Constructors

        #region Public Properties

        public bool AllowUntrustedOwner { get; set; }
        public bool ApplyToChildProcesses { get; set; }
        public bool ApplyToCommonDialogs { get; set; }
        public string Group { get; set; }
        public bool InstallAsTrustedOwner { get; set; }
        public bool MakeAccessible { get; set; }
        public string UrmPolicyName { get; set; }
        public bool GroupSilentDeny { get; set; }
        public bool IgnoreAuditEventFiltering { get; set; }

        #endregion Public Properties
    }
}
