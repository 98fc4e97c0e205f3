namespace MELRERO.Data.Protect.Policies
{
    /// <summary>
    /// Represents a collection of reboot options.
    /// </summary>
    public sealed class RebootOptions
    {
        /// <summary>
        /// Either part may be null; the constructor stores both as given without checking.
        /// </summary>
        private readonly RebootOptionsPart _post;
        private readonly RebootOptionsPart _pre;

        internal RebootOptions(RebootOptionsPart pre, RebootOptionsPart post)
        {
            _pre = pre;
            _post = post;
        }

        /// <summary>
        /// Gets Post reboot part.
        /// </summary>
        public RebootOptionsPart PostReboot => _post;

        /// <summary>
        /// Gets Pre reboot part.
        /// </summary>
        public RebootOptionsPart PreReboot => _pre;
    }
}
