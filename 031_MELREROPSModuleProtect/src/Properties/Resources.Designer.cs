namespace MELRERO.PSModule.Protect.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("ST.PSModule.Protect.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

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

        internal static string AccessDeniedByRole
        {
            get
            {
                return ResourceManager.GetString("AccessDeniedByRole", resourceCulture);
            }
        }

        internal static string AdministrativePrivilegeRequired
        {
            get
            {
                return ResourceManager.GetString("AdministrativePrivilegeRequired", resourceCulture);
            }
        }

        internal static string ApiPowerStateDeploy
        {
            get
            {
                return ResourceManager.GetString("ApiPowerStateDeploy", resourceCulture);
            }
        }

        internal static string EntityIsSystem
        {
            get
            {
                return ResourceManager.GetString("EntityIsSystem", resourceCulture);
            }
        }

        internal static string ExecutingXofY_2
        {
            get
            {
                return ResourceManager.GetString("ExecutingXofY_2", resourceCulture);
            }
        }

        internal static string InvalidCredentialUniqueIdentifier_1
        {
            get
            {
                return ResourceManager.GetString("InvalidCredentialUniqueIdentifier_1", resourceCulture);
            }
        }

        internal static string InvalidDeploymentUniqueIdentifier_1
        {
            get
            {
                return ResourceManager.GetString("InvalidDeploymentUniqueIdentifier_1", resourceCulture);
            }
        }

        internal static string InvalidMachineGroupName_1
        {
            get
            {
                return ResourceManager.GetString("InvalidMachineGroupName_1", resourceCulture);
            }
        }

        internal static string InvalidMachineGroupNames_1
        {
            get
            {
                return ResourceManager.GetString("InvalidMachineGroupNames_1", resourceCulture);
            }
        }

        internal static string InvalidParameters_3
        {
            get
            {
                return ResourceManager.GetString("InvalidParameters_3", resourceCulture);
            }
        }

        internal static string InvalidPatchGroupName_1
        {
            get
            {
                return ResourceManager.GetString("InvalidPatchGroupName_1", resourceCulture);
            }
        }

        internal static string InvalidTemplateName_1
        {
            get
            {
                return ResourceManager.GetString("InvalidTemplateName_1", resourceCulture);
            }
        }

        internal static string MachineGroupNameInUse_1
        {
            get
            {
                return ResourceManager.GetString("MachineGroupNameInUse_1", resourceCulture);
            }
        }

        internal static string NoMachinesFound
        {
            get
            {
                return ResourceManager.GetString("NoMachinesFound", resourceCulture);
            }
        }

        internal static string PatchDownloadCompletedWithErrors
        {
            get
            {
                return ResourceManager.GetString("PatchDownloadCompletedWithErrors", resourceCulture);
            }
        }

        internal static string PleaseProvideDeployTemplateNameOrConfigureDefault
        {
            get
            {
                return ResourceManager.GetString("PleaseProvideDeployTemplateNameOrConfigureDefault", resourceCulture);
            }
        }
    }
}
