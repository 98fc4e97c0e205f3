namespace MELRERO.DatabaseConfiguration
{
    /// <summary>
    /// How credentials are put into a connection string read from the display.
    /// </summary>
    internal enum CredentialMode
    {
        /// <summary>User name and password are left empty.</summary>
        None,

        /// <summary>The password is taken as the password box shows it.</summary>
        Masked,

        /// <summary>The password is included as entered, for connecting.</summary>
        ClearText
    }
}
