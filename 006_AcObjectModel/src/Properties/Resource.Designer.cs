namespace AcObjectModel.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resource()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AcObjectModel.Properties.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   The fixed workflow (fixed-workflow.json) put in every package.
        /// </summary>
        internal static string FixedWorkflowJson
        {
            get
            {
                return ResourceManager.GetString("FixedWorkflowJson", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Invalid hash algorithm.
        /// </summary>
        internal static string InvalidHashAlgorithm
        {
            get
            {
                return ResourceManager.GetString("InvalidHashAlgorithm", resourceCulture);
            }
        }

        /// <summary>
        ///   The stylesheet (MessageSettings.css) packaged with a message box logo.
        /// </summary>
        internal static string MessageSettingsCss
        {
            get
            {
                return ResourceManager.GetString("MessageSettingsCss", resourceCulture);
            }
        }

        /// <summary>
        ///   The rule workflow (rule-workflow.json) put in every package.
        /// </summary>
        internal static string RuleWorkflowJson
        {
            get
            {
                return ResourceManager.GetString("RuleWorkflowJson", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to read certificate.
        /// </summary>
        internal static string UnableToReadCertificate
        {
            get
            {
                return ResourceManager.GetString("UnableToReadCertificate", resourceCulture);
            }
        }
    }
}
