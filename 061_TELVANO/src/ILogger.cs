namespace TELVANO
{
    /// <summary>
    /// Logger Interface (used for Generation Engine logging).
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Writes the specified text.
        /// </summary>
        /// <param name="text">The text.</param>
        void Write(string text);

        /// <summary>
        /// Writes a line with the specified text.
        /// </summary>
        /// <param name="text">The text.</param>
        void WriteLine(string text);

        /// <summary>
        /// Increases the indent.
        /// </summary>
        void IncreaseIndent();

        /// <summary>
        /// Decreases the indent.
        /// </summary>
        void DecreaseIndent();
    }
}
