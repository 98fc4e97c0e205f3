/*
 * Wraps a deployment template in a Message, set once at construction and read through Template.
 */
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Deployments;

namespace MELRERO.Protect.Forms.Main
{
    public sealed class MakeDefaultDeploymentTemplateMessage : Message
    {
        private readonly PatchDeployTemplate _template;

        public MakeDefaultDeploymentTemplateMessage(PatchDeployTemplate template)
        {
            // Null is not rejected here.
            _template = template;
        }

        public PatchDeployTemplate Template => _template;
    }
}
