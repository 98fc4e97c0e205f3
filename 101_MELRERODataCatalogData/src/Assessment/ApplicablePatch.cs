namespace MELRERO.Data.CatalogData.Assessment
{
    /// <summary>
    /// Class to hold bulletin and patch data.
    /// </summary>
    public sealed class ApplicablePatch
    {
        #region Fields
        /// <summary>
        /// Both values are stored as given, with no null check.
        /// </summary>
        private readonly Bulletin _bulletin;
        private readonly PatchMetadata _patch;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicablePatch"/> class.
        /// </summary>
        /// <param name="bulletin">The bulletin.</param>
        /// <param name="patch">The patch.</param>
        internal ApplicablePatch(Bulletin bulletin, PatchMetadata patch)
        {
            _bulletin = bulletin;
            _patch = patch;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the bulletin.
        /// </summary>
        public Bulletin Bulletin
        {
            get
            {
                return _bulletin;
            }
        }

        /// <summary>
        /// Gets the patch.
        /// </summary>
        public PatchMetadata Patch
        {
            get
            {
                return _patch;
            }
        }
        #endregion
    }
}
