namespace MELRERO.Protect.Forms.AgentPolicy.ApplicationControl
{
    /// <summary>
    /// Simple class to represent an ACConfiguration name and comment
    /// </summary>
    internal sealed class ACConfigurationNameAndComment
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ACConfigurationNameAndComment"/> class.
        /// </summary>
        /// <param name="name">The configuration name</param>
        /// <param name="comment">The configuration comment</param>
        internal ACConfigurationNameAndComment(string name, string comment)
        {
            Name = name;
            Comment = comment;
        }

        #region Properties

        /// <summary>
        /// Gets the configuration comment
        /// </summary>
        internal string Comment { get; }

        /// <summary>
        /// Gets the configuration name
        /// </summary>
        internal string Name { get; }

        #endregion Properties
    }
}
