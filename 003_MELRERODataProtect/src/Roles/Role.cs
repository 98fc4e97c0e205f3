namespace MELRERO.Data.Protect.Roles
{
    /// <summary>
    /// This enumeration defines predefined roles.
    /// </summary>
    public enum Role
    {
        /// <summary>
        /// This role represents a complete and unlimited access.
        /// </summary>
        Administrator = 0,

        /// <summary>
        /// This role represents an option set for all tasks except Administration.
        /// </summary>
        FullUser = 1,

        /// <summary>
        /// This role includes scans and reporting options.
        /// </summary>
        ScanAndReportOnly = 2,

        /// <summary>
        /// This role includes deployments and reporting options.
        /// </summary>
        DeployAndReportOnly = 3,

        /// <summary>
        /// This role includes only reporting options.
        /// </summary>
        ReportOnly = 4,

        /// <summary>
        /// This role represents an empty role, no options are selected.
        /// </summary>
        NoAccess = 5,

        /// <summary>
        /// This is not a valid role but is required to differentiate between being an ""Agent only console"" and having a ""No Access"" role.
        /// </summary>
        NoStore = 6,

        /// <summary>
        /// This role includes deployment, reporting and Windows application control options.
        /// </summary>
        DeployPatchApplicationControlAndReportOnly = 7,

        /// <summary>
        /// This role includes reporting and Windows application control options.
        /// </summary>
        ApplicationControlReportOnly = 8,

        /// <summary>
        /// This role includes reporting and deployment options.
        /// </summary>
        ApplicationControlAndPatchReportOnly = 9,
        Auditor,
        // The names the console's forms use.
        AppControlPatchDeploy = 11,
        None = 12,
        PatchDeployment = 13,
        ReportAppControl = 14,
        ReportPatch = 15,
        ReportPatchAppControl = 16,
        ScanAndReport = 17,
    }
}
