using System;
using System.Collections.Generic;
using MELRERO.Core;

namespace MELRERO.Engines.Policy.Capabilities.LinuxPatch
{
    public sealed class PatchGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatchGroup"/> class.
        /// </summary>
        public PatchGroup() : this(Array.Empty<Guid>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchGroup"/> class.
        /// </summary>
        /// <param name="patchIds">Patch identifiers of the patches to include in the patch group.</param>
        public PatchGroup(IReadOnlyCollection<Guid> patchIds)
        {
            // The collection is stored without a copy, so later changes made by the caller show up
            // here.
            Argument.NotNull(patchIds, "patchIds");
            _patchIds = patchIds;
        }

        /// <summary>
        /// Gets patch identifiers associated with the patch group.
        /// </summary>
        /// <value>
        /// The patch identifiers.
        /// </value>
        public IReadOnlyCollection<Guid> PatchIds
        {
            get
            {
                return _patchIds;
            }
        }

        private readonly IReadOnlyCollection<Guid> _patchIds;
    }
}
