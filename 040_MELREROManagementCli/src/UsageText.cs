/*
 * Declares the set of command kinds as an enum and the fixed text names of the standard parameters
 * as string constants. The two are independent here: neither the enum nor the constants refer to
 * each other.
 */
using System.Resources;

using MELRERO.Management.Cli.Properties;

namespace MELRERO.Management.Cli
{
    /// <summary>
    /// Only Help has an explicit value; each later member is one more than the one before, so
    /// RenewRoot is 1 and SelectSubAuthority is 31. Inserting a member mid-list shifts every later
    /// number, and default(CommandType) is Help.
    /// </summary>
    enum CommandType
    {
        Help = 0,
        RenewRoot,
        CommitRoot,
        ConsoleInstallation,
        RenewConsole,
        RequestConsole,
        AcceptConsole,
        IssueConsole,
        RequestAgent,
        AcceptAgent,
        IssueAgent,
        CreateUserCertificate,
        View,
        AgentCheckin,
        AgentStatus,
        EngineStatus,
        TestConsole,
        GetAllActivationKeys,
        GetAllActivationKeyPolicies,
        CreateActivationKey,
        DestroyActivationKey,
        GetActivationKeyInfo,
        SetCloudPollTime,
        UnregisterConsole,
        ViewRegisteredConsoles,
        UnsupportedHelp,
        OutputPolicy,
        RevokeTrust,
        DistributeCertificate,
        RequestSubAuthority,
        AcceptSubAuthority,
        SelectSubAuthority,
    };

    /// <summary>
    /// An class that defines the string constants used for each standard parameter. Each command that accpets these parameters also refers to these names.
    /// </summary>
    static class ParameterName
    {
        /// <summary>
        /// These are compile-time constants, so their text is copied into each place that uses
        /// them, and a change reaches other assemblies only when those are rebuilt.
        /// </summary>
        internal const string ActivationKey = "ak";
        internal const string AdditionalProperties = "additional_properties";
        internal const string CloudPollInterval = "set_cloud_poll_time";
        internal const string ConsoleId = "console_id";
        internal const string Count = "count";
        internal const string FileName = "fileName";
        internal const string Force = "force";
        internal const string Host = "host";
        internal const string Id = "id";
        internal const string InputFile = "if";
        internal const string OutputFile = "of";
        internal const string Password = "password";
        internal const string PolicyId = "policy_id";
        internal const string PolicyName = "output_policy";
        internal const string Port = "port";
        /// <summary>
        /// The field name and its text differ here and on a few others, such as PolicyName, so
        /// search by text as well as by name.
        /// </summary>
        internal const string Property = "view";
        internal const string Reissue = "reissue";
        internal const string RelyingParty = "rp";
        internal const string StoreName = "store_name";
        internal const string Test = "test";
        internal const string Thumbprint = "thumbprint";
        internal const string User = "user";
    }
}
