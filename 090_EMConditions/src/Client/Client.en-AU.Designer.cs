namespace EMConditions.Client {
    using System.Reflection;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Client {
        
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Client() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EMConditions.Client.Client", typeof(Client).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap client_computer_domain_16 {
            get {
                object obj = ResourceManager.GetObject("client_computer_domain_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap client_computer_domain_16_inactive {
            get {
                object obj = ResourceManager.GetObject("client_computer_domain_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap client_computer_group_16 {
            get {
                object obj = ResourceManager.GetObject("client_computer_group_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap client_computer_group_16_inactive {
            get {
                object obj = ResourceManager.GetObject("client_computer_group_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap client_ip_16 {
            get {
                object obj = ResourceManager.GetObject("client_ip_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap client_ip_16_inactive {
            get {
                object obj = ResourceManager.GetObject("client_ip_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap client_netbios_name_16 {
            get {
                object obj = ResourceManager.GetObject("client_netbios_name_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap client_netbios_name_16_inactive {
            get {
                object obj = ResourceManager.GetObject("client_netbios_name_16_inactive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ClientComputerDomainActionCaption {
            get {
                return ResourceManager.GetString("ClientComputerDomainActionCaption", resourceCulture);
            }
        }
        
        internal static string ClientComputerDomainActionDescription {
            get {
                return ResourceManager.GetString("ClientComputerDomainActionDescription", resourceCulture);
            }
        }
        
        internal static string ClientComputerDomainActionName {
            get {
                return ResourceManager.GetString("ClientComputerDomainActionName", resourceCulture);
            }
        }
        
        internal static string ClientComputerDomainDescription {
            get {
                return ResourceManager.GetString("ClientComputerDomainDescription", resourceCulture);
            }
        }
        
        internal static string ClientComputerDomainDirectoryBrowserTitle {
            get {
                return ResourceManager.GetString("ClientComputerDomainDirectoryBrowserTitle", resourceCulture);
            }
        }
        
        internal static string ClientComputerDomainPageName {
            get {
                return ResourceManager.GetString("ClientComputerDomainPageName", resourceCulture);
            }
        }
        
        internal static string ClientComputerDomainTitle {
            get {
                return ResourceManager.GetString("ClientComputerDomainTitle", resourceCulture);
            }
        }
        
        internal static string ClientComputerGroupActionCaption {
            get {
                return ResourceManager.GetString("ClientComputerGroupActionCaption", resourceCulture);
            }
        }
        
        internal static string ClientComputerGroupActionDescription {
            get {
                return ResourceManager.GetString("ClientComputerGroupActionDescription", resourceCulture);
            }
        }
        
        internal static string ClientComputerGroupActionName {
            get {
                return ResourceManager.GetString("ClientComputerGroupActionName", resourceCulture);
            }
        }
        
        internal static string ClientComputerGroupDescription {
            get {
                return ResourceManager.GetString("ClientComputerGroupDescription", resourceCulture);
            }
        }
        
        internal static string ClientComputerGroupErrorMessage {
            get {
                return ResourceManager.GetString("ClientComputerGroupErrorMessage", resourceCulture);
            }
        }
        
        internal static string ClientComputerGroupPageName {
            get {
                return ResourceManager.GetString("ClientComputerGroupPageName", resourceCulture);
            }
        }
        
        internal static string ClientComputerGroupTitle {
            get {
                return ResourceManager.GetString("ClientComputerGroupTitle", resourceCulture);
            }
        }
        
        internal static string ClientIPAddressActionCaption {
            get {
                return ResourceManager.GetString("ClientIPAddressActionCaption", resourceCulture);
            }
        }
        
        internal static string ClientIPAddressActionDescription {
            get {
                return ResourceManager.GetString("ClientIPAddressActionDescription", resourceCulture);
            }
        }
        
        internal static string ClientIPAddressActionName {
            get {
                return ResourceManager.GetString("ClientIPAddressActionName", resourceCulture);
            }
        }
        
        internal static string ClientIPAddressDescription {
            get {
                return ResourceManager.GetString("ClientIPAddressDescription", resourceCulture);
            }
        }
        
        internal static string ClientIPAddressIPError {
            get {
                return ResourceManager.GetString("ClientIPAddressIPError", resourceCulture);
            }
        }
        
        internal static string ClientIPAddressIPv6Error {
            get {
                return ResourceManager.GetString("ClientIPAddressIPv6Error", resourceCulture);
            }
        }
        
        internal static string ClientIPAddressPageName {
            get {
                return ResourceManager.GetString("ClientIPAddressPageName", resourceCulture);
            }
        }
        
        internal static string ClientIPAddressTitle {
            get {
                return ResourceManager.GetString("ClientIPAddressTitle", resourceCulture);
            }
        }
        
        internal static string ClientNETBiosNameActionCaption {
            get {
                return ResourceManager.GetString("ClientNETBiosNameActionCaption", resourceCulture);
            }
        }
        
        internal static string ClientNETBiosNameActionDescription {
            get {
                return ResourceManager.GetString("ClientNETBiosNameActionDescription", resourceCulture);
            }
        }
        
        internal static string ClientNETBIOSNameActionName {
            get {
                return ResourceManager.GetString("ClientNETBIOSNameActionName", resourceCulture);
            }
        }
        
        internal static string ClientNETBIOSNameBrowseErrorMessage {
            get {
                return ResourceManager.GetString("ClientNETBIOSNameBrowseErrorMessage", resourceCulture);
            }
        }
        
        internal static string ClientNETBIOSNameBrowseErrorTitle {
            get {
                return ResourceManager.GetString("ClientNETBIOSNameBrowseErrorTitle", resourceCulture);
            }
        }
        
        internal static string ClientNETBIOSNameDescription {
            get {
                return ResourceManager.GetString("ClientNETBIOSNameDescription", resourceCulture);
            }
        }
        
        internal static string ClientNETBIOSNamePageName {
            get {
                return ResourceManager.GetString("ClientNETBIOSNamePageName", resourceCulture);
            }
        }
        
        internal static string ClientNETBiosNameTitle {
            get {
                return ResourceManager.GetString("ClientNETBiosNameTitle", resourceCulture);
            }
        }
        
        internal static string ConnectingDeviceActionDescription {
            get {
                return ResourceManager.GetString("ConnectingDeviceActionDescription", resourceCulture);
            }
        }
        
        internal static string ConnectingDeviceActionName {
            get {
                return ResourceManager.GetString("ConnectingDeviceActionName", resourceCulture);
            }
        }
        
        internal static string ConnectingDeviceDescription {
            get {
                return ResourceManager.GetString("ConnectingDeviceDescription", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ConnectingDeviceImage {
            get {
                object obj = ResourceManager.GetObject("ConnectingDeviceImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ConnectingDeviceIPAddressPrompt {
            get {
                return ResourceManager.GetString("ConnectingDeviceIPAddressPrompt", resourceCulture);
            }
        }
        
        internal static string ConnectingDevicePageName {
            get {
                return ResourceManager.GetString("ConnectingDevicePageName", resourceCulture);
            }
        }
        
        internal static string ConnectingDeviceTitle {
            get {
                return ResourceManager.GetString("ConnectingDeviceTitle", resourceCulture);
            }
        }
        
        internal static string ConnectionTypeActionDescription {
            get {
                return ResourceManager.GetString("ConnectionTypeActionDescription", resourceCulture);
            }
        }
        
        internal static string ConnectionTypeActionName {
            get {
                return ResourceManager.GetString("ConnectionTypeActionName", resourceCulture);
            }
        }
        
        internal static string ConnectionTypeDescription {
            get {
                return ResourceManager.GetString("ConnectionTypeDescription", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ConnectionTypeImage {
            get {
                object obj = ResourceManager.GetObject("ConnectionTypeImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ConnectionTypePrompt {
            get {
                return ResourceManager.GetString("ConnectionTypePrompt", resourceCulture);
            }
        }
        
        internal static string ConnectionTypeTitle {
            get {
                return ResourceManager.GetString("ConnectionTypeTitle", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap DisabledConnectingDeviceImage {
            get {
                object obj = ResourceManager.GetObject("DisabledConnectingDeviceImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DisabledConnectionTypeImage {
            get {
                object obj = ResourceManager.GetObject("DisabledConnectionTypeImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DisabledEstablishedConnectionsImage {
            get {
                object obj = ResourceManager.GetObject("DisabledEstablishedConnectionsImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string EstablishedConnectionsActionDescription {
            get {
                return ResourceManager.GetString("EstablishedConnectionsActionDescription", resourceCulture);
            }
        }
        
        internal static string EstablishedConnectionsActionName {
            get {
                return ResourceManager.GetString("EstablishedConnectionsActionName", resourceCulture);
            }
        }
        
        internal static string EstablishedConnectionsDescription {
            get {
                return ResourceManager.GetString("EstablishedConnectionsDescription", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap EstablishedConnectionsImage {
            get {
                object obj = ResourceManager.GetObject("EstablishedConnectionsImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string EstablishedConnectionsIPAddressPrompt {
            get {
                return ResourceManager.GetString("EstablishedConnectionsIPAddressPrompt", resourceCulture);
            }
        }
        
        internal static string EstablishedConnectionsPortPrompt {
            get {
                return ResourceManager.GetString("EstablishedConnectionsPortPrompt", resourceCulture);
            }
        }
        
        internal static string EstablishedConnectionsTitle {
            get {
                return ResourceManager.GetString("EstablishedConnectionsTitle", resourceCulture);
            }
        }
    }
}
