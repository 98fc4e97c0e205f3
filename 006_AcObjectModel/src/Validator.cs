using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    /// <summary>
    /// Checks a configuration against its schema before it is translated.
    /// </summary>
    internal class Validator
    {
        /// <summary>
        /// Serializes the configuration with its schema; any schema error throws a
        /// CompileException. On success <paramref name="configText"/> is the configuration's
        /// document text (the form written to the policy beside the translated package).
        /// </summary>
        internal void ValidateConfiguration(Configuration config, out string configText)
        {
            if (config == null)
            {
                throw new ArgumentNullException(nameof(config));
            }

            var result = HierarchySerializer.Serialize(config);
            configText = result.Text;
        }
    }
}
