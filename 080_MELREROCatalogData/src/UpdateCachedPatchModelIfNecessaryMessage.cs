namespace MELRERO.CatalogData
{
    using Core.Messaging;

    /// <summary>
    /// Type used to communicate cache updates for patch information.
    /// </summary>
    public sealed class UpdateCachedPatchModelIfNecessaryMessage : Message
    {
        /// <summary>
        /// The flag is fixed at construction, so a message's intent cannot change while it is being
        /// passed on.
        /// </summary>
        private readonly bool _forcePatchViewUpdate;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateCachedPatchModelIfNecessaryMessage"/> class.
        /// </summary>
        /// <param name="forcePatchViewUpdate">if set to <c>true</c> the cached patch view
        /// is forcefully updated.</param>
        public UpdateCachedPatchModelIfNecessaryMessage(bool forcePatchViewUpdate)
        {
            _forcePatchViewUpdate = forcePatchViewUpdate;
        }

        /// <summary>
        /// Gets a <see cref="System.Boolean"/> value indicating whether the cached patch
        /// model should be updated whether necessary or not.
        /// </summary>
        public bool ForcePatchViewUpdate
        {
            get { return _forcePatchViewUpdate; }
        }
    }
}
