namespace MELRERO.Engines.Client.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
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
                    resourceMan = new global::System.Resources.ResourceManager("ST.Engines.Client.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string IPAddressMustBeIPv4OrIPv6
        {
            get
            {
                return ResourceManager.GetString("IPAddressMustBeIPv4OrIPv6", resourceCulture);
            }
        }

        internal static string SubnetMaskMustBeIPv4
        {
            get
            {
                return ResourceManager.GetString("SubnetMaskMustBeIPv4", resourceCulture);
            }
        }

        internal static string ValidMachineNameOrIPAddress
        {
            get
            {
                return ResourceManager.GetString("ValidMachineNameOrIPAddress", resourceCulture);
            }
        }

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;
    }
}
