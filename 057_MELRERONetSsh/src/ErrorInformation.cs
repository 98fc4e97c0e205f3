namespace MELRERO.Net.Ssh
{
    /// <summary>
    /// An error reported by the ssh component while an operation runs: its code and description.
    /// </summary>
    internal sealed class ErrorInformation
    {
        public ErrorInformation(int code, string description)
        {
            Code = code;
            Description = description;
        }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        public int Code { get; }

        /// <summary>
        /// Gets the error description.
        /// </summary>
        public string Description { get; }
    }
}
