using System;
using System.Globalization;
using AM.Utilities;

namespace AMConsole.Help
{
    /// <summary>
    /// Helps to construct links to topics in the help file.
    /// </summary>
    internal static class HelpLinkResolver
    {
        #region Public Methods

        /// <summary>
        /// Launches the specified element name.
        /// </summary>
        /// <param name="elementName">Name of the element.</param>
        public static void Launch(string elementName)
        {
            // The element name is never used, so every call opens the default help.
            HelpController.ShowDefaultHelp();
        }
        
        /// <summary>
        /// Launches the specified topic source.
        /// </summary>
        /// <param name="topicSource">The topic source.</param>
        public static void Launch(IHelpTopicSource topicSource)
        {
            try
            {
                string topicName = topicSource.Topic;

                // The topic must parse as an invariant-culture integer help id, as in "1234"
                // giving 1234; text such as "Overview" makes the call fall back to the default
                // help.
                HelpController.ShowHelp(Convert
                    .ToInt32(topicName, CultureInfo.InvariantCulture));
            }
            catch (FormatException)
            {
                HelpController.ShowDefaultHelp();
            }
        }
        
        #endregion
    }
}
