using System.Data.Common;
using System.Data.SqlClient;

namespace MELRERO.DatabaseConfiguration;

// Use this class to store database name, data source and connection String
// as a complete package. This data will be pass and and store when 
// configuration database is occurring
internal sealed class DatabaseConnectionConfiguration
{
    /// <summary>
    /// Values are copied out of the builder at construction, so later edits to that builder do not
    /// change this object.
    /// </summary>
    private readonly string _catalogName;
    private readonly string _dataSource;
    private readonly string _serviceConnectionString;
    private readonly string _sqlConnectionString;

    /// <summary>
    /// The SQL string is rebuilt by the builder and may be formatted differently from the text it
    /// was parsed from; the service string is stored as given.
    /// </summary>
    internal DatabaseConnectionConfiguration(SqlConnectionStringBuilder databaseConnectionStringBuilder,
                                             string serviceConnectionString)
    {
        _dataSource = databaseConnectionStringBuilder.DataSource;
        _catalogName = databaseConnectionStringBuilder.InitialCatalog;
        _sqlConnectionString = databaseConnectionStringBuilder.ConnectionString;
        _serviceConnectionString = serviceConnectionString;
    }

    public string DatabaseName => _catalogName;

    public string ServerInstance => _dataSource;

    public string ServiceConnectionString => _serviceConnectionString;

    public string SqlConnectionString => _sqlConnectionString;
}
