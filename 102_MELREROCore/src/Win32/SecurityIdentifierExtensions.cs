namespace MELRERO.Core.Win32 {

    /// <summary>
    /// Win32 helpers for <see cref="System.Security.Principal.SecurityIdentifier"/>. Callers only
    /// name the class so far (a using alias), so it has no members yet.
    /// </summary>
    public static class SecurityIdentifierExtensions {
    }
}
