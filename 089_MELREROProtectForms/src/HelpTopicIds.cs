namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// Help topic ids the forms pass to <see cref="HelpController"/> and the help provider.
    /// The callers named these topics under several holder names but no numbers exist for them
    /// anywhere in the product, so they are joined here and numbered in name order from 1001,
    /// clear of the literal topic ids the other forms use.
    /// </summary>
    internal static class HelpTopicIds
    {
        internal const int ACConfigurationComparisonTool = 1001;
        internal const int Activities_Events = 1002;
        internal const int Agents = 1003;
        internal const int BulkMachinePropertiesEditor = 1004;
        internal const int CalmeRios = 1005;
        internal const int CalmeRios_ConnectTo = 1006;
        internal const int CloudSyncOptions = 1007;
        internal const int ConfigureCALMERIOsTemplate = 1008;
        internal const int ConnectionMethod = 1009;
        internal const int Console = 1010;
        internal const int CredentialManager = 1011;
        internal const int CredentialUsaged = 1012;
        internal const int Credentials = 1013;
        internal const int CredentialsCopyCredential = 1014;
        internal const int CredentialsPermissions = 1015;
        internal const int CurrentScan = 1016;
        internal const int DBMaintenance = 1017;
        internal const int DataRollup = 1018;
        internal const int DefaultMachineGroupsEditor = 1019;
        internal const int DefaultMyTestMachines = 1020;
        internal const int DeploySummaryViewFilesPlugins = 1021;
        internal const int DeploymentTemplateEditor = 1022;
        internal const int DistributionServerOptions = 1023;
        internal const int EnvelopedCmsCertificateOverview = 1024;
        internal const int EventHistoriesView = 1025;
        internal const int FiltersPatch = 1026;
        internal const int HelpEmail = 1027;
        internal const int ITAAssessmentScriptResults = 1028;
        internal const int ImportCvesPatchGroup = 1029;
        internal const int MainHypervisor = 1030;
        internal const int Options_API = 1031;
        internal const int Options_AgentSettings = 1032;
        internal const int Options_CloudSettings = 1033;
        internal const int Options_DataRollup = 1034;
        internal const int Options_Display = 1035;
        internal const int Options_DistributionServers = 1036;
        internal const int Options_Downloads = 1037;
        internal const int Options_EmailSettings = 1038;
        internal const int Options_Logging = 1039;
        internal const int Options_Patch = 1040;
        internal const int Options_PowerShellRemotingSettings = 1041;
        internal const int Options_ProxySettings = 1042;
        internal const int Options_Scheduling = 1043;
        internal const int Options_SnapshotMaintenance = 1044;
        internal const int Options_Warnings = 1045;
        internal const int ScriptingTasks = 1046;
        internal const int ServicePackGroupEditor = 1047;
        internal const int ShareCredentialsEditor = 1048;
        internal const int UnderstandingAgent = 1049;
        internal const int ViewingManagedMachines = 1050;
        internal const int calmerios_results = 1051;
        internal const int DeploymentConfirmationForm = 1052;
    }
}
