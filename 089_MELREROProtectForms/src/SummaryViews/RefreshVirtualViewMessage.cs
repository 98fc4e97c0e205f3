/*
 * Carries a pending presenter task to refresh either a hypervisor view or a vCenter view. Each
 * constructor fills only its own task field and leaves the other null, so receivers must check
 * which property is set.
 */
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms.SummaryViews
{
    public sealed class RefreshVirtualViewMessage : Message
    {
        /// <summary>
        /// Only one of these two fields is non-null, and the constructor that was called decides
        /// which.
        /// </summary>
        private readonly Task<HypervisorViewPresenter> _hypervisorViewPresenter;
        private readonly Task<VCenterViewPresenter> _vCenterViewPresenter;

        internal RefreshVirtualViewMessage(Task<HypervisorViewPresenter> hypervisorViewPresenter)
        {
            Argument.NotNull(hypervisorViewPresenter, "hypervisorViewPresenter");
            _hypervisorViewPresenter = hypervisorViewPresenter;
        }

        internal RefreshVirtualViewMessage(Task<VCenterViewPresenter> vCenterViewPresenter)
        {
            Argument.NotNull(vCenterViewPresenter, "vCenterViewPresenter");
            _vCenterViewPresenter = vCenterViewPresenter;
        }

        internal Task<HypervisorViewPresenter> HypervisorViewPresenter { get { return _hypervisorViewPresenter; } }

        internal Task<VCenterViewPresenter> VCenterViewPresenter { get { return _vCenterViewPresenter; } }
    }
}
