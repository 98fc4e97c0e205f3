namespace TELVANO
{
    using System.Linq;

    /// <summary>
    /// NUll Implementation of a Logger (does nothing)
    /// </summary>
    internal class NullLogger : ILogger
    {

        /// <summary>
        /// Writes the specified string value.
        /// </summary>
        /// <param name="text">The text.</param>
        public void Write(string text)
        {

        }

        /// <summary>
        /// Writes out the specified string value, followed by a new line character.
        /// </summary>
        /// <param name="text">The text.</param>
        public void WriteLine(string text)
        {

        }

        /// <summary>
        /// Shift tabs of the next line to right by four spaces.
        /// </summary>
        public void IncreaseIndent()
        {

        }

        /// <summary>
        /// Decrease four spaces of the indentation of lines written from this point.
        /// </summary>
        public void DecreaseIndent()
        {

        }
    }
}
