namespace MELRERO.Services.Messaging.Properties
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ST.Services.Messaging.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string AfterInstallation
        {
            get
            {
                return ResourceManager.GetString("AfterInstallation", resourceCulture);
            }
        }

        internal static string AfterUninstallMachineWillBe
        {
            get
            {
                return ResourceManager.GetString("AfterUninstallMachineWillBe", resourceCulture);
            }
        }

        internal static string AtNextReboot
        {
            get
            {
                return ResourceManager.GetString("AtNextReboot", resourceCulture);
            }
        }

        internal static string AutomaticallyRebootedAfterInstallation
        {
            get
            {
                return ResourceManager.GetString("AutomaticallyRebootedAfterInstallation", resourceCulture);
            }
        }

        internal static string AutomaticallyRebootedAfterUninstall
        {
            get
            {
                return ResourceManager.GetString("AutomaticallyRebootedAfterUninstall", resourceCulture);
            }
        }

        internal static string AutomaticallyRebootedAt
        {
            get
            {
                return ResourceManager.GetString("AutomaticallyRebootedAt", resourceCulture);
            }
        }

        internal static string AutomaticallyRebootedIfRequired
        {
            get
            {
                return ResourceManager.GetString("AutomaticallyRebootedIfRequired", resourceCulture);
            }
        }

        internal static string AutomaticallyRebootedNextOccurance
        {
            get
            {
                return ResourceManager.GetString("AutomaticallyRebootedNextOccurance", resourceCulture);
            }
        }

        internal static string AutomaticallyRebootedNextOccuranceIfRequired
        {
            get
            {
                return ResourceManager.GetString("AutomaticallyRebootedNextOccuranceIfRequired", resourceCulture);
            }
        }

        internal static string BulletinPatch
        {
            get
            {
                return ResourceManager.GetString("BulletinPatch", resourceCulture);
            }
        }

        internal static string Immediatly
        {
            get
            {
                return ResourceManager.GetString("Immediatly", resourceCulture);
            }
        }

        internal static string MachineName
        {
            get
            {
                return ResourceManager.GetString("MachineName", resourceCulture);
            }
        }

        internal static string NotBeRebooted
        {
            get
            {
                return ResourceManager.GetString("NotBeRebooted", resourceCulture);
            }
        }

        internal static string PatchesScheduleTo
        {
            get
            {
                return ResourceManager.GetString("PatchesScheduleTo", resourceCulture);
            }
        }

        internal static string PatchesScheduledToUninstall
        {
            get
            {
                return ResourceManager.GetString("PatchesScheduledToUninstall", resourceCulture);
            }
        }

        internal static string ScheduledInstallationTime
        {
            get
            {
                return ResourceManager.GetString("ScheduledInstallationTime", resourceCulture);
            }
        }

        internal static string ScheduledUninstallTime
        {
            get
            {
                return ResourceManager.GetString("ScheduledUninstallTime", resourceCulture);
            }
        }

        internal static string UnknownConstactAdministrator
        {
            get
            {
                return ResourceManager.GetString("UnknownConstactAdministrator", resourceCulture);
            }
        }
    }
}
