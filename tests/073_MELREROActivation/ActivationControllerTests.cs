/*
 * Checks that a refused trial activation returns NoActivationsAvailable with a non-empty message
 * and leaves licensing marked unregistered.
 */
using System.Threading.Tasks;
using MELRERO.Activation;
using MELRERO.Licensing.Common;
using Xunit;

namespace Tests.Activation {

    public class ActivationControllerTests {

        [Fact]
        public async Task ATrialIsRefusedWithTheActivationErrorAndNoLicence() {
            var result = await ActivationController.ActivateTrialAsync();

            Assert.Equal(ErrorNumber.NoActivationsAvailable, result.ErrorNumber);
            Assert.False(string.IsNullOrEmpty(result.ErrorMessage));
            Assert.True(MELRERO.Licensing.Protect.Licensing.IsUnregistered);
        }
    }
}
