namespace MELRERO.Net.Ssh.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ST.Net.Ssh.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string ScpCopyError_4
        {
            get
            {
                return ResourceManager.GetString("ScpCopyError_4", resourceCulture);
            }
        }

        internal static string ScpDownloadError_3
        {
            get
            {
                return ResourceManager.GetString("ScpDownloadError_3", resourceCulture);
            }
        }

        internal static string ScpOperatorCanceled
        {
            get
            {
                return ResourceManager.GetString("ScpOperatorCanceled", resourceCulture);
            }
        }

        internal static string SexecCommandError_2
        {
            get
            {
                return ResourceManager.GetString("SexecCommandError_2", resourceCulture);
            }
        }

        internal static string SexecOperatorCanceled
        {
            get
            {
                return ResourceManager.GetString("SexecOperatorCanceled", resourceCulture);
            }
        }

        internal static string SshConnectionError
        {
            get
            {
                return ResourceManager.GetString("SshConnectionError", resourceCulture);
            }
        }
    }
}
