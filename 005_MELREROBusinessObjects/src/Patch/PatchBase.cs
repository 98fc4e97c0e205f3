/*
 * Defines an abstract, read-only description of a patch that derived types fill in, covering
 * bulletin, product, download, end-of-life, severity and scan-state details, plus two static
 * helpers that accept a null patch.
 */
using System;

using MELRERO.Data.Protect.Patches;
using MELRERO.Engines.Policy.Capabilities.Patch;

namespace MELRERO.BusinessObjects.Patch {
	public abstract class PatchBase {
		public abstract string BulletinId { get; }
		public abstract Uri BulletinUrl { get; }
		public abstract string Downloaded { get; }
		public abstract DateTime? EndOfLife { get; }
		public abstract Uri EndOfLifeLocation { get; }
		public abstract string GuidanceComment { get; }
		public abstract bool IsAvailableForPublicDownload { get; }
		public abstract bool IsDownloaded { get; }
		public abstract bool IsMissingPatchInformation { get; }
		public abstract bool IsPublishedByMicrosoft { get; }
		public abstract bool IsServicePack { get; }
		public abstract bool IsUninstallable { get; }
		public abstract string KB { get; }
		public abstract string ProductInstanceName { get; }
		public abstract string ProductName { get; }
		public abstract Guid ProductUid { get; }
		public abstract ItemType ScanState { get; }
		public abstract string Uninstallable { get; }
		public abstract string VendorSeverity { get; }
		public abstract PatchSeverity VendorSeverityValue { get; }

		/// <summary>
		/// A null patch counts as not on disk; otherwise the answer is the patch's own IsDownloaded
		/// value.
		/// </summary>
		public static bool IsFileOnDisk(PatchBase patch) {
			if (patch == null) {
				return false;
			}
			return patch.IsDownloaded;
		}

		/// <summary>
		/// True only for a non-null patch whose ScanState is Informational; null yields false
		/// rather than throwing.
		/// </summary>
		protected static bool IsInformationalItem(PatchBase patch) {
			return patch != null && patch.ScanState == ItemType.Informational;
		}
	}
}
