/*
 * Checks that CatalogManager.FindAsync gives null rather than throwing when the catalog URL points
 * at a loopback port where nothing listens.
 */
using System;
using System.Threading;
using MELRERO.Services.Engines.HypervisorPatch;
using Xunit;

namespace Tests.ServicesEngines {

    public class CatalogManagerTests {

        [Fact]
        public void ACatalogThatCannotBeReachedIsRetriedAndGivesNull() {
            var catalogs = new CatalogManager();

            Assert.Null(catalogs.FindAsync(new Uri("http://127.0.0.1:1/vmware.zip"), 2, CancellationToken.None).Result);
        }
    }
}
