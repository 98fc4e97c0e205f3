/*
 * Wraps one downloadable patch as a display row that pairs a culture display name with the patch
 * and the path its file would have in the download folder. Status text and icon are worked out
 * again on every read by checking whether that file exists, so they follow downloads without
 * rebuilding the item. The row key is the patch's local file name.
 */
using System.ComponentModel;
using System.IO;
using DevExpress.Utils.Svg;
using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Download
{
	public sealed class DownloadablePatchItem : IKeyedType<string>
	{
		private readonly string _cultureDisplayName;

		private readonly string _localFullPath;

		private readonly DownloadablePatch _patch;

		public string DisplayName => _cultureDisplayName;

		public string FileName => _patch.LocalFileName;

		public bool IsFileOnDisk => File.Exists(_localFullPath);

		public string LocalFullPath => _localFullPath;

		public DownloadablePatch Patch => _patch;

		public string Status
		{
			get
			{
				if (!IsFileOnDisk)
				{
					return FormResources.NotDownloaded;
				}
				return FormResources.Downloaded;
			}
		}

		public SvgImage StatusImage
		{
			get
			{
				if (!IsFileOnDisk)
				{
					return SvgImages.Download;
				}
				return SvgImages.DownloadGreen;
			}
		}

		public string UniqueId => _patch.LocalFileName;

		public DownloadablePatchItem([Localizable(true)] string cultureDisplayName, DownloadablePatch patch, string downloadFolderPath)
		{
			Argument.NotNull(patch, "patch");
			_cultureDisplayName = cultureDisplayName;
			_patch = patch;
			// The path is fixed here, so a change of download folder needs new items; the key and
			// the file name both come from patch.LocalFileName.
			_localFullPath = Path.Combine(downloadFolderPath, patch.LocalFileName);
		}
	}
}
