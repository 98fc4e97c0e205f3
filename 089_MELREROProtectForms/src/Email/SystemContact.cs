namespace MELRERO.Protect.Forms.Email
{
    /// <summary>
    /// Which contacts a contact list shows: all of them, the user contacts only, or the user
    /// contacts with the send-to-all system entry.
    /// </summary>
    internal enum SystemContact
    {
        All,
        User,
        SystemAdministrator
    }
}
