namespace MELRERO.DatabaseConfiguration
{
    using MELRERO.Core.Messaging;

    /// <summary>
    /// Message identifying that a long running operation is starting or stopping.
    /// </summary>
    internal sealed class LongRunningOperationMessage : Message
    {
        /// <summary>
        /// True when the operation begins and false when it ends; receivers must pair the two.
        /// </summary>
        private readonly bool _starting;

        internal LongRunningOperationMessage(bool starting)
        {
            _starting = starting;
        }

        internal bool Starting
        {
            get
            {
                return _starting;
            }
        }
    }
}
