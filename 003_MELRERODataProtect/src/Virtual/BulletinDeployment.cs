using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Protect.Virtual.DbAccess;

namespace MELRERO.Data.Protect.Virtual
{
    /// <summary>
    /// Defines a virtual bulletin deployment.
    /// </summary>
    public sealed class BulletinDeployment
    {
        private readonly BulletinDeploymentAccessor _accessor;
        private readonly Bulletin _bulletin;

        private BulletinDeployment(BulletinDeploymentAccessor accessor, Bulletin bulletin)
        {
            _accessor = accessor;
            _bulletin = bulletin;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BulletinDeployment"/> class.
        /// </summary>
        /// <param name="bulletin">The bulletin that was deployed.</param>
        /// <param name="installDate">The time that the bulletin deployment was installed.</param>
        /// <param name="user">The user who attempted to install the bulletin deployment.</param>
        public BulletinDeployment(Bulletin bulletin, DateTime installDate, String user)
        {
            Argument.NotNull(bulletin, "bulletin");
            Argument.NotNullOrEmpty(user, "user");

            _bulletin = bulletin;
            _accessor = new BulletinDeploymentAccessor
            {
                InstallDate = installDate,
                UserName = user
            };
        }

        /// <summary>
        /// Gets the bulletin that was deployed.
        /// </summary>
        public Bulletin Bulletin
        {
            get { return _bulletin; }
        }

        /// <summary>
        /// Gets the unique identifier that identifies the hypervisor that the bulletin deployment occurred on.
        /// </summary>
        internal Int32 HypervisorId
        {
            get { return _accessor.HypervisorId; }
            set { _accessor.HypervisorId = value; }
        }

        /// <summary>
        /// Gets the time that the bulletin deployment was installed.
        /// </summary>
        public DateTime InstallDate
        {
            get { return _accessor.InstallDate; }
        }

        /// <summary>
        /// Gets the user who attempted to install the bulletin deployment.
        /// </summary>
        public String UserName
        {
            get { return _accessor.UserName; }
        }

        internal static BulletinDeployment[] Bind(IList<BulletinDeploymentAccessor> bulletinDeploymentAccessors, IList<DetectedBulletin> detectedBulletins)
        {
            // Bulletins are keyed by database Id, but Distinct uses Equals, which compares
            // BulletinId ignoring case; two detected bulletins with different BulletinId and the
            // same Id would make ToDictionary throw on the duplicate key.
            Dictionary<Int32, Bulletin> bulletins = detectedBulletins.Select(bulletin => bulletin.Bulletin).Distinct().ToDictionary(bu => bu.Id); 
            // Every deployment's BulletinId must appear among the detected bulletins, or the
            // dictionary indexer throws KeyNotFoundException.
            return
                bulletinDeploymentAccessors.Select(accessor => new BulletinDeployment(accessor, bulletins[accessor.BulletinId])).ToArray();
        }

        /// <summary>
        /// Keeps one accessor per (BulletinId, HypervisorId) pair, the one with the latest
        /// InstallDate; on equal dates the first one seen wins because the comparison is strict.
        /// </summary>
        internal static BulletinDeploymentAccessor[] FilterDuplicateBulletinDeployments(IEnumerable<BulletinDeployment> bulletinDeployments)
        {
            var filtered = new Dictionary<Tuple<Int32, Int32>, BulletinDeploymentAccessor>();
            // PrepareForInsert writes the bulletin's current Id into the accessor, so bulletins
            // must already be merged and hold their database Id before this runs.
            foreach (BulletinDeploymentAccessor accessor in bulletinDeployments.Select(result => result.PrepareForInsert()))
            {
                Tuple<Int32, Int32> key = Tuple.Create(accessor.BulletinId, accessor.HypervisorId);
                if (filtered.ContainsKey(key))
                {
                    // For example, dates of 1 May and 3 May for the same pair keep the 3 May
                    // accessor.
                    if (filtered[key].InstallDate < accessor.InstallDate)
                    {
                        filtered[key] = accessor;
                    }
                }
                else
                {
                    filtered.Add(key, accessor);
                }
            }

            // Output order follows the dictionary, not the input order.
            return filtered.Values.ToArray();
        }

        /// <summary>
        /// Copies the Id late because a new Bulletin holds -1 until BulkMergeAsync assigns its
        /// database Id.
        /// </summary>
        private BulletinDeploymentAccessor PrepareForInsert()
        {
            _accessor.BulletinId = Bulletin.Id;
            return _accessor;
        }
    }
}
