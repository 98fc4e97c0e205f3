/*
 * Carries one navigator click, in one of three forms: a scan type with a summary id, a pending
 * hypervisor presenter, or a pending vCenter presenter. Each constructor sets only its own fields,
 * and the others keep their defaults: null tasks, item id 0, and the default ScanType. A receiver
 * must check which task is non-null to learn which kind of click it got.
 */
using System.Threading.Tasks;
using MELRERO.Data.Protect.Scans;
using MELRERO.Protect.Forms.SummaryViews;
using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms
{
	public sealed class NavigatorItemClickMessage : Message
	{
		private readonly Task<HypervisorViewPresenter> _hypervisorViewPresenter;
		private readonly int _itemId;
		private readonly ScanType _scanType;
		private readonly Task<VCenterViewPresenter> _vCenterViewPresenter;

		internal NavigatorItemClickMessage(ScanType scanType, int itemId)
		{
			_scanType = scanType;
			_itemId = itemId;
		}

		internal NavigatorItemClickMessage(Task<HypervisorViewPresenter> hypervisorViewPresenter)
		{
			_hypervisorViewPresenter = hypervisorViewPresenter;
		}

		internal NavigatorItemClickMessage(Task<VCenterViewPresenter> vCenterViewPresenter)
		{
			_vCenterViewPresenter = vCenterViewPresenter;
		}

		internal Task<HypervisorViewPresenter> HypervisorViewPresenter => _hypervisorViewPresenter;

		internal ScanType ScanType => _scanType;

		/// <summary>
		/// Returns the item id given to the scan constructor. For the presenter forms it is 0.
		/// </summary>
		internal int SummaryId => _itemId;

		internal Task<VCenterViewPresenter> VCenterViewPresenter => _vCenterViewPresenter;
	}
}
