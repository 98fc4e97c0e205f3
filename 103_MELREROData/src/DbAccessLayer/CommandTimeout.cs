namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// How long <see cref="Connection.Open(System.Data.SqlClient.SqlConnection, CommandTimeout)"/>
    /// waits for a server. <see cref="Default"/> keeps the connect timeout that the connection
    /// string gives.
    /// </summary>
    public enum CommandTimeout
    {
        Default = 0,
    }
}
