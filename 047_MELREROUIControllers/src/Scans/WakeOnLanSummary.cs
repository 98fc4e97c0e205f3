/*
 * Represents a Wake-on-LAN entry that is identified only by a display name, with a fixed summary
 * type and an empty creator; UniqueId forwards to Id.
 */
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Scans;

namespace MELRERO.UI.Controllers.Scans
{
    public sealed class WakeOnLanSummary : ISummary, IUserCreated, INamedEntity, IScannerInput, IKeyedType<int>
    {
        private readonly string _displayName;

        public WakeOnLanSummary(string displayName)
        {
            _displayName = displayName;
        }

        #region IKeyedType<int> Implementation

        public int UniqueId
        {
            get { return Id; }
        }

        #endregion

        #region ISummary Implementation

        public string Name
        {
            get { return _displayName; }
        }

        #endregion

        public int Id
        {
            // The class does not override GetHashCode, so this is the default per-instance hash
            // and equal names do not give equal Ids.
            get { return GetHashCode(); }
        }

        public SummaryType SummaryType
        {
            get { return SummaryType.WakeOnLan; }
        }

        public string Creator
        {
            get { return string.Empty; }
        }
    }
}
