/*
 * Checks that an AgentAttachmentModel built from one stored link marked Acknowledged, with no
 * attachments, keeps that link acknowledged.
 */
using System;
using System.Linq;
using MELRERO.Data.Services.Agents;
using MELRERO.Data.Services.Agents.DbAccess;
using Xunit;

namespace Tests.DataServices {

    public class AgentAttachmentModelTests {

        [Fact]
        public void ALoadedLinkKeepsItsStoredAcknowledgedState() {
            var stored = new AgentAttachmentAccessor { AgentId = new byte[20], AttachmentUid = Guid.NewGuid(), Acknowledged = true };

            // The attachment list is empty, so the link loads with no matching attachment.
            var model = new AgentAttachmentModel(new[] { stored }, new AttachmentAccessor[0]);

            Assert.True(model.AgentAttachments.Single().Acknowledged);
        }
    }
}
