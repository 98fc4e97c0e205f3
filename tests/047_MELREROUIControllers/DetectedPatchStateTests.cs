/*
 * Checks that the detected-patch state built for an installed-patch item whose deployment result
 * is Uninstalled does not carry the patch-installed image.
 */
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Patches;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Patches;
using Xunit;

namespace Tests.UIControllers {

    public class DetectedPatchStateTests {

        [Fact]
        public void AnUninstalledPatchDoesNotShowAsInstalled() {
            var state = DetectedPatchDetailPresenter.BuildDetectedPatchState(ItemType.InstalledPatch, DeploymentResult.Uninstalled, true);

            Assert.NotEqual(ImageDescriptor.PatchInstalled, state.Image);
        }
    }
}
