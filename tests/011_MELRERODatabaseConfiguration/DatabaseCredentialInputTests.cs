using System.Data.SqlClient;
using MELRERO.Data.SchemaInstaller.SqlPrincipals;
using MELRERO.DatabaseConfiguration;
using Xunit;

namespace Tests.DatabaseSetup {

    public class DatabaseCredentialInputTests {

        /// <summary>A stored remote connection with a specific Windows user keeps its mode, user and password when the list was last built for a local instance.</summary>
        [Fact]
        public void ARemoteSpecificWindowsUserConnectionLoadsAfterALocalInstance() => Sta.Run(() => {
            using (var input = new DatabaseCredentialInput()) {
                input.BindDefaultAuthenticationTypes();
                input.ApplyServerInstanceChanges("(local)");
                var stored = new SqlConnectionStringBuilder { DataSource = "dbserver", IntegratedSecurity = true, UserID = @"CONTOSO\dbuser", Password = "Pass-1" };

                input.SetSqlConnection(stored.ConnectionString, AuthenticationMode.SpecificWindowsUser);

                Assert.Equal(AuthenticationMode.SpecificWindowsUser, input.AuthenticationMode);
                var shown = input.GetConfigFromDisplay(CredentialMode.ClearText);
                Assert.Equal(@"CONTOSO\dbuser", shown.UserID);
                Assert.Equal("Pass-1", shown.Password);
            }
        });
    }
}
