namespace PlugInActions
{
    /// <summary>
    /// Members take implicit values 0, 1 and 2 in order, so Classic is the default.
    /// </summary>
    public enum ParentConsole
    {
        /// <summary>
        /// The plug in is being opened in the asp classic IE console
        /// </summary>
        Classic,
        /// <summary>
        /// The plug in is being opened in the personalization console
        /// </summary>
        Personalization,
        /// <summary>
        /// The plug in is being opened in the application manager 
        /// </summary>
        ApplicationManager
    }
}
