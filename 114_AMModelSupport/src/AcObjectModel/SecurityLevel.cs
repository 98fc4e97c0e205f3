namespace AcObjectModel
{
    /// <summary>
    /// How strictly a rule applies application access control.
    /// </summary>
    public enum SecurityLevel
    {
        Restricted,
        SelfAuthorizing,
        Unrestricted,
        AuditOnly,
    }
}
