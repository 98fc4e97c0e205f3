namespace CommonDialogs
{
    /// <summary>
    /// Whether a picked account is a user or a group.
    /// </summary>
    public enum UserType
    {
        User,
        Group
    }
}
