/*
 * Represents a power-status scan entry that is identified only by a display name, with a fixed
 * summary type and an empty creator.
 */
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Scans;

namespace MELRERO.UI.Controllers.Scans
{
    public sealed class PowerStatusScanSummary : ISummary, IUserCreated, INamedEntity, IKeyedType<int>
    {
        private readonly string _displayName;

        public PowerStatusScanSummary(string displayName)
        {
            _displayName = displayName;
        }

        #region IKeyedType<int> Implementation

        public int Id
        {
            // The class does not override GetHashCode, so the Id is the default per-instance hash.
            // It stays stable for one object, but two summaries with the same name generally get
            // different Ids.
            get { return GetHashCode(); }
        }

        #endregion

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

        #region ISummary Implementation

        public SummaryType SummaryType
        {
            get { return SummaryType.PowerStatusScan; }
        }

        #endregion

        #region IUserCreated Implementation

        public string Creator
        {
            get { return string.Empty; }
        }

        #endregion
    }
}
