#pragma warning disable 618
#pragma warning disable 612
#pragma warning disable 414
#pragma warning disable 219
#pragma warning disable 8019
#pragma warning disable 168

namespace MELRERO.Backup.Protect.DbAccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.CodeDom.Compiler;
    using System.Security;
    using System.Security.Cryptography;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Core.Security;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Core;
    using static MELRERO.Data.DbAccessLayer.Validation;

    #region ServerProfilePersistManager

    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ServerProfilePersistManager : PersistManagerBase
    {
        const string SelectQuery = "DECLARE @dataPath NVARCHAR(260); SELECT TOP 1 @dataPath = [physical_name] FROM [sys].[database_files] WHERE [type_desc] = N'ROWS' ORDER BY [physical_name] ASC; DECLARE @logPath NVARCHAR(260); SELECT TOP 1 @logPath = [physical_name] FROM [sys].[database_files] WHERE [type_desc] = N'LOG' ORDER BY [physical_name] ASC; SELECT @@SERVERNAME AS ServerName, CONVERT(NVARCHAR(128), SERVERPROPERTY('InstanceName')) AS InstanceName, CONVERT(NVARCHAR(128), SERVERPROPERTY('ComputerNamePhysicalNetBIOS')) AS HostNetBIOSName, CONVERT(NVARCHAR(128), SERVERPROPERTY('Productversion')) AS [Version], CONVERT(INT, SERVERPROPERTY('EngineEdition')) AS Edition, @dataPath AS DataPath, @logPath AS LogPath";

        internal ServerProfilePersistManager(Connection connection)
        : base(connection)
        {
        }

        #region Select overloads
        internal async Task<ServerProfileAccessor> SelectAsync(CancellationToken cancellationToken)
        {
            // Query contains no data sensitive elements and can be traced.
            using (var cmd = CreateSelectCommand())
            {
                return await PopulateObjectAsync<ServerProfileAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        static SqlCommand CreateSelectCommand()
        {
            SqlCommand result = null;

            try
            {
                // Query contains no data sensitive elements and can be traced.
                result = DbCommandFactory.Create(SelectQuery);
                result.CommandType = System.Data.CommandType.Text;
                return result;
            }
            catch (Exception)
            {
                result?.Dispose();
                throw;
            }
        }
        #endregion
    }
    #endregion
}
#pragma warning restore 8019
#pragma warning restore 168
#pragma warning restore 219
#pragma warning restore 414
#pragma warning restore 612
#pragma warning restore 618
