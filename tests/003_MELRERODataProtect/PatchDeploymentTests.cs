/*
 * Checks that PatchDeployment.StageDate returns the exact UTC value assigned to it, keeps its
 * DateTimeKind, and accepts null afterwards.
 */
using System;
using MELRERO.Data.Protect.Deployments;
using Xunit;

namespace Tests.DataProtect {

    public class PatchDeploymentTests {

        [Fact]
        public void TheStageDateSetOnANewDeploymentIsReadBack() {
            var stageDate = new DateTime(2026, 3, 4, 5, 6, 7, DateTimeKind.Utc);
            var deployment = new PatchDeployment { StageDate = stageDate };

            Assert.Equal(stageDate, deployment.StageDate);
            // DateTime equality compares ticks and ignores Kind, so only this assertion catches a
            // value that comes back as local or unspecified time.
            Assert.Equal(DateTimeKind.Utc, deployment.StageDate.Value.Kind);

            deployment.StageDate = null;
            Assert.Null(deployment.StageDate);
        }
    }
}
