namespace MELRERO.Engines.ResultEntities.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// A strongly-typed resource class for looking up localized strings.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ST.Engines.ResultEntities.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all resource lookups using this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ErrorNotCatalogId_1
        {
            get { return ResourceManager.GetString("ErrorNotCatalogId_1", resourceCulture); }
        }

        internal static string MissingCurrentProductLevel
        {
            get { return ResourceManager.GetString("MissingCurrentProductLevel", resourceCulture); }
        }

        internal static string MissingPayloadType
        {
            get { return ResourceManager.GetString("MissingPayloadType", resourceCulture); }
        }

        internal static string MissingSerializationFormat
        {
            get { return ResourceManager.GetString("MissingSerializationFormat", resourceCulture); }
        }

        internal static string UnexpectedResultType
        {
            get { return ResourceManager.GetString("UnexpectedResultType", resourceCulture); }
        }
    }
}
