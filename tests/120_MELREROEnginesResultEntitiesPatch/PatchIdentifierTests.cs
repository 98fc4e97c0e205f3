/*
 * Checks that a catalog id survives conversion to a patch or service pack UID and back. For the
 * same id, the patch UID must differ from both the service pack and the platform UID. A random
 * GUID must not count as a catalog id.
 */
using System;
using MELRERO.Engines.ResultEntities.Patch;
using Xunit;

namespace Tests.ResultEntities {

    public class PatchIdentifierTests {

        [Fact]
        public void ACatalogIdSurvivesTheUidAndEachKindGetsItsOwnUid() {
            Assert.Equal(4711, 4711.CreateUid().ConvertToCatalogId());
            Assert.Equal(4711, 4711.CreateServicePackUid().ConvertToCatalogId());
            Assert.NotEqual(4711.CreateUid(), 4711.CreateServicePackUid());
            Assert.NotEqual(4711.CreateUid(), 4711.CreatePlatformUid());

            Assert.False(Guid.NewGuid().IsCatalogId());
            // Conversion rejects a GUID that is not a catalog UID with ArgumentException.
            Assert.Throws<ArgumentException>(() => Guid.Empty.ConvertToCatalogId());
        }
    }
}
