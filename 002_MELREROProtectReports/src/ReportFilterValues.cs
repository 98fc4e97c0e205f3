namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// The Microsoft severities offered by the report filter; the number is the stored vendor severity
    /// (pspplMSSeverity). A patch with no severity is stored as NULL, which the filter reads as 255.
    /// </summary>
    internal enum ReportMsSeverity
    {
        Critical = 1,
        Important = 2,
        Moderate = 3,
        Low = 4,
        NotSet = 255
    }

    /// <summary>
    /// The machine types offered by the report filter. They are single bits, summed into one mask and tested
    /// against smachServerType.
    /// </summary>
    internal enum ReportServerType
    {
        Workstation = 0x1,
        Server = 0x2,
        SqlServer = 0x4,
        DomainController = 0x8,
        PrintServer = 0x10
    }

    /// <summary>
    /// The patch results offered by the report filter; the number is the stored item type. Informational (2)
    /// also brings in notes (1).
    /// </summary>
    internal enum ReportPatchResult
    {
        Warning = 0,
        Informational = 2,
        Found = 3,
        Missing = 4,
        EffectivelyInstalled = 7
    }
}
