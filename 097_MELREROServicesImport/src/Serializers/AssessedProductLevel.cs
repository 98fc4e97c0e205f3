/*
 * Pairs an assessed product level DTO with a flag saying whether it should be ignored; both are
 * set once in the constructor and exposed read-only.
 */
using JetBrains.Annotations;
using MELRERO.Engines.ResultEntities.Patch;

namespace MELRERO.Services.Import.Serializers
{
    /// <summary>
    /// An assessed product level that may be ignored.
    /// </summary>
    internal sealed class AssessedProductLevel
    {
        [NotNull]
        private readonly AssessedProductLevelDto _assessedProductLevelDto;
        private readonly bool _ignore;

        /// <summary>
        /// No null check happens here; the NotNull annotation only states the expectation.
        /// </summary>
        internal AssessedProductLevel(bool ignore, [NotNull] AssessedProductLevelDto assessedProductLevelDto)
        {
            _ignore = ignore;
            _assessedProductLevelDto = assessedProductLevelDto;
        }

        [NotNull]
        internal AssessedProductLevelDto AssessedProductLevelDto => _assessedProductLevelDto;

        internal bool Ignore => _ignore;
    }
}
