/*
 * A patch group summary that reads straight from a single PatchGroupAccessor. It exposes the id,
 * name, path, creator and a revision number taken from the version bytes. Renaming is passed to
 * PatchGroupDetail.RenameAsync with this same accessor. SetPath normalizes the path before storing
 * it on the accessor. The Bind and CreateMap helpers turn loaded accessors into summaries, into
 * arrays of summaries, or into a map keyed by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.ImportExport;
using Accessor = MELRERO.Data.Protect.Patches.DbAccess.PatchGroupAccessor;

namespace MELRERO.Data.Protect.Patches
{
    public sealed class PatchGroupSummary : IPatchGroup
    {
        public const int MaxNameLength = 255;
        public const int MaxPathLength = 500;
        readonly Accessor _accessor;

        PatchGroupSummary(Accessor accessor)
        {
            _accessor = accessor;
        }

        public int Id
        {
            get { return _accessor.PgrpKey; }
        }

        public long RevisionId
        {
            // Reads the first eight bytes of Version in the platform's byte order (little-endian
            // on most hardware); BitConverter throws if Version is null or has fewer than eight
            // bytes.
            get { return BitConverter.ToInt64(_accessor.Version, 0); }
        }

        public Task RenameAsync(string newName, CancellationToken cancellationToken = default)
        {
            // Passes this summary's own accessor, so the rename works on the state this object
            // reads from.
            return PatchGroupDetail.RenameAsync(_accessor, newName, cancellationToken);
        }

        public void SetPath(string path)
        {
            // The path is normalized and limited to MaxPathLength (500) before it is stored; only
            // the accessor changes here, and nothing is saved.
            _accessor.Path = EntityPath.Normalize(path, MaxPathLength);
        }

        public override string ToString()
        {
            // Returns the group name, so display code that calls ToString shows the name.
            return _accessor.PgrpName;
        }

        #region IKeyedType<out int> Members

        /// <summary>
        /// Same key as Id, exposed for the keyed-type contract.
        /// </summary>
        public int UniqueId
        {
            get { return _accessor.PgrpKey; }
        }

        #endregion

        #region IPatchGroup Members

        public string Name
        {
            get { return _accessor.PgrpName; }
        }

        public string Path
        {
            get { return _accessor.Path; }
        }

        #endregion

        #region ISummary Members

        public SummaryType SummaryType
        {
            get { return SummaryType.PatchGroup; }
        }

        #endregion

        #region IUserCreated Members

        public string Creator
        {
            get { return _accessor.PgrpCreatorName; }
        }

        #endregion

        #region ETL

        internal static PatchGroupSummary Bind(Accessor accessor)
        {
            // Null in, null out, so a missing row maps to no summary.
            return null != accessor ? new PatchGroupSummary(accessor) : null;
        }

        internal static PatchGroupSummary[] Bind(IEnumerable<Accessor> accessors)
        {
            // Each accessor becomes one summary, in input order.
            return accessors.Select((Accessor acc) => new PatchGroupSummary(acc)).ToArray();
        }

        internal static IDictionary<int, IPatchGroup> CreateMap(IReadOnlyCollection<Accessor> accessors)
        {
            // Keyed by Id. ToDictionary throws ArgumentException if two accessors share a PgrpKey.
            // The values are upcast to IPatchGroup to match the return type.
            return accessors.Select((Accessor accessor) => new PatchGroupSummary(accessor))
                .ToDictionary((PatchGroupSummary group) => group.Id, (PatchGroupSummary f) => (IPatchGroup)f);
        }
        #endregion
    }
}
