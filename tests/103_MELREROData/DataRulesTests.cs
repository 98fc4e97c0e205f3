/*
 * Checks that IdCollection exposes each integer as a one-column record named Id, in the order
 * given, and that an empty UidCollection yields nothing. It also checks that, with no settings
 * file, the connection string points to a local database with integrated security.
 */
using System.Linq;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using Xunit;

namespace Tests.Data {

    public class DataRulesTests {

        [Fact]
        public void IdCollectionsAreOneRowAValueInTheOrderGiven() {
            var ids = new IdCollection(new[] { 3, 1, 2 });
            Assert.Equal(new[] { 3, 1, 2 }, ids.Select(record => record.GetInt32(0)));
            Assert.Equal("Id", ids.First().GetName(0));
            Assert.Empty(new UidCollection(new System.Guid[0]));
        }

        [Fact]
        public void WithoutSettingsTheConnectionGoesToTheLocalProductDatabase() {
            // The defaults below apply only when no settings file exists at FilePath, so the test
            // first asserts that none is there.
            Assert.False(System.IO.File.Exists(DatabaseConfiguration.FilePath));
            var connection = new System.Data.SqlClient.SqlConnectionStringBuilder(DatabaseConfiguration.ConnectionString);
            Assert.Equal(("(local)", "SecurityControls", true), (connection.DataSource, connection.InitialCatalog, connection.IntegratedSecurity));
        }
    }
}
