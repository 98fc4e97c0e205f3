/*
 * Builds an empty PolicyDataModel and adds a policy holding one approved-patch part and a second
 * policy. It then checks that a deep clone under the second policy's name throws
 * DuplicatePolicyNameException and leaves the model's parts unchanged.
 */
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Policies.DbAccess;
using Xunit;

namespace Tests.DataProtect {

    public class PolicyCopyTests {

        [Fact]
        public void CopyingUnderATakenNameAddsNoParts() {
            var model = PolicyDataModel.Bind(new PolicyAccessor[0], new TaskAccessor[0], new PolicyPart[0],
                                             new TaskPolicyPartAccessor[0], new AgentRebootOptionsPart[0]);
            var source = new Policy("Source");
            model.AddPart(source.AddNewWindowsPatchTask("Patch").AddNewApprovedPatchPart());
            model.AddPolicy(source);
            model.AddPolicy(new Policy("Taken"));
            // The count is taken after both policies exist, so any part the failed clone added
            // would show as a difference.
            var partCount = model.Parts.Count;

            Assert.Throws<DuplicatePolicyNameException>(() => model.DeepClonePolicy(source, "Taken"));
            Assert.Equal(partCount, model.Parts.Count);
        }
    }
}
