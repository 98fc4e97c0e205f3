/*
 * Keeps a fixed set of resolvable entities together with an optional excluder, which may be null.
 * The input sequence is copied into an array when the group is built, so later changes to the
 * source are not seen. The entities are exposed only as a read-only list.
 */
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;

namespace MELRERO.Engines.MachineResolver
{
    public sealed class ResolvableMachineGroup
    {
        private readonly IExcluder _excluder;
        private readonly ResolvableEntity[] _resolvableEntities;

        public ResolvableMachineGroup(IEnumerable<ResolvableEntity> resolvableEntities, IExcluder excluder = null)
        {
            Argument.NotNull(resolvableEntities, nameof(resolvableEntities));
            this._resolvableEntities = resolvableEntities.ToArray();
            this._excluder = excluder;
        }

        public IExcluder Excluder
        {
            get
            {
                return this._excluder;
            }
        }

        public IReadOnlyList<ResolvableEntity> ResolvableEntities
        {
            get
            {
                return this._resolvableEntities;
            }
        }

    }
}
