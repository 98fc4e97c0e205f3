/*
 * Gives typed access to the UIFramework.Properties.Resources string table in this assembly. Each
 * string property looks up its key through one lazily created ResourceManager, passing Culture,
 * which when null makes the lookup use the current UI culture.
 */
namespace UIFramework.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [DebuggerNonUserCode, CompilerGenerated, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal class Resources
    {
        /// <summary>
        /// Created on first access to the ResourceManager property and then reused by every lookup.
        /// </summary>
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static string ConsoleError
        {
            get
            {
                // GetString returns null when the key is found in neither the requested culture
                // nor its fallbacks.
                return ResourceManager.GetString("ConsoleError", resourceCulture);
            }
        }

        internal static string FatalErrorMessage
        {
            get
            {
                return ResourceManager.GetString("FatalErrorMessage", resourceCulture);
            }
        }

        internal static string FatalErrorTitle
        {
            get
            {
                return ResourceManager.GetString("FatalErrorTitle", resourceCulture);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            // Static, so a change affects all later lookups from every caller.
            set
            {
                resourceCulture = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("UIFramework.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
