/*
 * Wraps one recorded use of a credential as a display row. The usage record, usage name, related
 * entity and both owner names are fixed at construction. Credential name, sharing status and
 * service sharing are read from the state's SourceCredentialItem each time they are asked for. A
 * static switch turns the usage type into a localized label, and ToFormatted joins the row's main
 * texts into one line.
 */
using MELRERO.Core;
using MELRERO.BusinessObjects;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.UI.Controllers.Credentials
{
    public sealed class CredentialUsageItem : UniqueObject
    {
        private readonly string _credentialOwnerName;
        private readonly object _entity;
        /// <summary>
        /// Supplies the source credential item; several properties read through it on every access,
        /// so they reflect that item rather than values captured here.
        /// </summary>
        private readonly FindCredentialUsageState _state;
        private readonly UserCredentialUsage _usage;
        private readonly string _usageName;
        private readonly string _usageOwnerName;

        /// <summary>
        /// Internal, so only this assembly creates rows. No argument is checked; a null usage or
        /// state surfaces only when a property that reads it is used.
        /// </summary>
        internal CredentialUsageItem(UserCredentialUsage usage, string usageName, object entity,
            FindCredentialUsageState state, string usageOwnerName, string credentialOwnerName)
        {
            this._usage = usage;
            this._usageName = usageName;
            this._entity = entity;
            this._state = state;
            this._usageOwnerName = usageOwnerName;
            this._credentialOwnerName = credentialOwnerName;
        }

        public string SubjectKeyIdentifier => this._usage.SubjectKeyIdentifier;

        public string CredentialName => this._state.SourceCredentialItem.Name;

        public string CredentialOwnerName => this._credentialOwnerName;

        public object Entity => this._entity;

        public string SharedUsage => this._state.SourceCredentialItem.SharedStatus;

        public bool SharedWithService => this._state.SourceCredentialItem.IsSharedWithService;

        public EnvelopedCmsUserCredentialItem SourceCredentialItem => this._state.SourceCredentialItem;

        public UserCredentialUsage Usage => this._usage;

        public string UsageName => this._usageName;

        public string UsageOwnerName => this._usageOwnerName;

        /// <summary>
        /// The service-sharing flag changes the label only for the console session and the two
        /// distribution server usage types.
        /// </summary>
        public string UsageType => Map(this.UsageTypeValue, this.SharedWithService);

        public UserCredentialUsageType UsageTypeValue => this._usage.UsageType;

        /// <summary>
        /// Joins credential name, usage name and sharing status in that order with a comma and four
        /// spaces; e.g. "Admin", "Job1" and "Yes" give "Admin,    Job1,    Yes".
        /// </summary>
        public string ToFormatted()
        {
            return new[]
            {
                this.CredentialName,
                this._usageName,
                this.SharedUsage
            }.JoinNotNullOrWhiteSpace(",    ");
        }

        /// <summary>
        /// Maps each listed usage type to a resource string, picking the service variant for three
        /// types when the credential is shared with the service.
        /// </summary>
        private static string Map(UserCredentialUsageType usageType, bool sharedWithService)
        {
            switch (usageType)
            {
                case UserCredentialUsageType.AgentInstallerUploader:
                    return Properties.Resources.AgentProxy;
                case UserCredentialUsageType.ConsoleActiveSession:
                    return sharedWithService
                        ? Properties.Resources.ServiceConsoleProxy
                        : Properties.Resources.ConsoleProxy;
                case UserCredentialUsageType.DiagnosticJobAdmin:
                    return Properties.Resources.MachineGroupItemAdmin;
                case UserCredentialUsageType.DiagnosticJobBrowseAdmin:
                    return Properties.Resources.MachineGroupItemBrowse;
                case UserCredentialUsageType.DiagnosticJobGroup:
                    return Properties.Resources.MachineGroupItemGroup;
                case UserCredentialUsageType.DistributionServerClient:
                    return sharedWithService
                        ? Properties.Resources.ServiceDistributionServerClient
                        : Properties.Resources.DistributionServerClient;
                case UserCredentialUsageType.DistributionServerSynchronization:
                    return sharedWithService
                        ? Properties.Resources.ServiceDistributionServerSynchronize
                        : Properties.Resources.DistributionServerSynchronize;
                case UserCredentialUsageType.Email:
                    return Properties.Resources.Email;
                case UserCredentialUsageType.Machine:
                    return Properties.Resources.Machine;
                case UserCredentialUsageType.OnlineVirtualMachine:
                    return Properties.Resources.MachineGroupItemOnlineVM;
                case UserCredentialUsageType.Private:
                    return Properties.Resources.YourDefaultCredential;
                case UserCredentialUsageType.VCenterServer:
                    return Properties.Resources.VCenterServer;
                case UserCredentialUsageType.Hypervisor:
                    return Properties.Resources.EsxiHypervisor;
                case UserCredentialUsageType.CloudSync:
                    return Properties.Resources.CloudSync;
                case UserCredentialUsageType.DirectoryServer:
                    return Properties.Resources.DirectoryServer;
                case UserCredentialUsageType.ConsoleScheduler:
                    return Properties.Resources.ConsoleScheduler;
                case UserCredentialUsageType.LeaLicense:
                    return Properties.Resources.LeaLicense;
            }

            // Reached for any usage type the switch does not name, so callers get an empty label
            // rather than an exception.
            return string.Empty;
        }
    }
}
