using System;

using MELRERO.Data.CatalogData.Patch;
using MELRERO.Data.Protect.Deployments;

namespace MELRERO.Data.Protect.Patches
{
	/// <summary>Represents a Patch identified as possibly relevant to a Target from a <see cref="MELRERO.Data.Protect.Scans.DetectedScan"/>.</summary>
	/// <remarks>This class is immutable.</remarks>
	public sealed class DetectedPatchDetail : Patch
	{
		#region Variables/properties

		private readonly int _machineId;
		private readonly DetectedPatchDetailModel _model;

		private int? _cultureIdOverride;
		private ItemType? _scanState;

		/// <summary>Gets the machine deployment state.</summary>
		/// <remarks>Deployment state represents any action taken on the machine to install the patch.  Null state indicates that nothing has been done to attempt to install the patch.</remarks>
		public DeploymentResult? DeploymentState
		{
			get
			{
				// A null database state means no install attempt has been made; any other value is
				// cast straight to DeploymentResult.
				short? deploymentState = _model.ScanItem.DeploymentState;

				return deploymentState != null ? (DeploymentResult?)deploymentState : null;
			}
		}

		public bool HasDownloadFiles
		{
			get
			{
				// Regular patches use their own download files; service packs count as
				// downloadable only for the PrivateXpToSp state with a service pack download
				// present.
				if (!IsServicePack)
				{
					return HasPatchDownloadFiles;
				}

				//NOTE we are checking for the XP files here since SP for XP means the XP installer
				return ScanState == ItemType.PrivateXpToSp && ServicePackDownload != null;
			}
		}

		public string InstalledBy => _model.ScanItem.InstalledBy;

		/// <summary>Gets the local installation time.</summary>
		public DateTime? InstalledOn => _model.ScanItem.InstalledOn;

		public string InstanceName => _model.ScanItem.ItemInstanceName;

		public bool? IsUninstall => _model.ScanItem.IsUninstall;

		/// <summary>Gets the culture identifier for the session language of the Target.</summary>
		public int? LanguageId => _cultureIdOverride ?? _model.ScanItem.Language;

		public int MachineId => _machineId;

		public string ReasonMissing => _model.ScanItem.StatusMessage;

		public int ScanMachineId => _model.ScanItem.SmachID;

		/// <summary>Gets the scan state.</summary>
		/// <remarks>Represents the scan result on the machine for this patch.</remarks>
		public ItemType ScanState => _scanState ?? (_scanState = PatchTypes.MapItemType(_model.ScanItem.ItemType, _model.Patch.IsServicePack)).Value;

		public long UniqueId => _model.ScanItem.ScanItemId;

		#endregion

		#region Constructors

		internal DetectedPatchDetail(DetectedPatchDetailModel model, int machineId, ICatalogPatchModel windowsPatchData)
			: base(model.Patch, windowsPatchData)
		{
			_model = model;

			_machineId = machineId;
		}

		#endregion

		/// <summary>
		/// Changes the value LanguageId returns for this instance.
		/// </summary>
		public void SetCulture(int cultureId)
		{
			_cultureIdOverride = cultureId;
		}
	}
}
