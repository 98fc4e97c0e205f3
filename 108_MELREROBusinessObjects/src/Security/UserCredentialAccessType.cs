namespace MELRERO.BusinessObjects.Security
{
    /// <summary>How a credential user may use a credential: as its owner, as an allowed user, as the service, or not at all.</summary>
    public enum UserCredentialAccessType
    {
        Unknown = 0,
        CurrentUser,
        AllowedUser,
        OtherUser,
        Admin,
        Service,
    }
}
