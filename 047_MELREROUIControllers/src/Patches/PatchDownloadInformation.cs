using System;
using System.Collections.Generic;
using System.Threading;

using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.CatalogData;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.CatalogData.PatchPackaging;
using MELRERO.UI.Controllers.Properties;

using MELRERO.Engines.Catalog;

namespace MELRERO.UI.Controllers.Patches
{
	/// <summary>
	/// Class that hosts the details of a downloadable patch from catalog and provides the user selected language patch download information.
	/// </summary>
	public sealed class PatchDownloadInformation : IEquatable<PatchDownloadInformation>, IFileSize
	{
		/// <summary>
		/// Shared empty result for patches without a patch download, so each instance does not
		/// allocate its own.
		/// </summary>
		private static readonly Dictionary<ContentCultureInfo, DownloadablePatch> _empty = new Dictionary<ContentCultureInfo, DownloadablePatch>(0);
		private readonly ContentCultureInfo _cultureForFileDownloadStatus;
		private readonly Data.Protect.Patches.Patch _patch;

		private MELRERO.Data.CatalogData.DownloadablePatch _fileDownloadInfo;
		private IReadOnlyDictionary<ContentCultureInfo, DownloadablePatch> _fileDownloads;
		private string _fileSize;
		private long? _fileSizeInBytes;

		/// <summary>
		/// Initializes a new instance of the <see cref="PatchDownloadInformation" /> class.
		/// </summary>
		/// <param name="patch"> The catalog patch. </param>
		/// <param name="cultureForFileDownloadStatus"> The culture for file download status. </param>
		internal PatchDownloadInformation(Data.Protect.Patches.Patch patch, ContentCultureInfo cultureForFileDownloadStatus)
		{
			_patch = patch;
			// A null culture means all languages.
			_cultureForFileDownloadStatus = cultureForFileDownloadStatus ?? ContentCultureInfo.AllLanguages;
		}

		/// <summary>
		/// Gets the catalog patch for the user selected language.
		/// </summary>
		/// <value> The patch with file download uri and file hashes for the user selected language. </value>
		public MELRERO.Data.CatalogData.DownloadablePatch CatalogPatch
		{
			get
			{
				// Caches only a non-null result, so an unresolved culture is looked up again on
				// every access.
				return _fileDownloadInfo ?? (_fileDownloadInfo = _patch?.ResolvePatchByCulture(_cultureForFileDownloadStatus));
			}
		}

		/// <summary>
		/// Gets the number of downloadable patches.
		/// </summary>
		/// <value> A count of the downloadable patches. </value>
		public int DownloadablePatchCount => LazyInitializer.EnsureInitialized(ref _fileDownloads, CreatePatchDownloads).Count;

		/// <summary>
		/// Gets the name of the download file.
		/// </summary>
		/// <value> The name of the download file. </value>
		public string DownloadFileName
		{
			get
			{
				if(CatalogPatch != null)
					return CatalogPatch.LocalFileName;

				// Falls back to the patch's base file name when no download resolves for the
				// selected culture.
				return _patch.BaseFileName;
			}
		}

		/// <summary>
		/// Gets the download method.
		/// </summary>
		/// <value> The download method. </value>
		internal DownloadMethod DownloadMethod
		{
			get
			{
				return _patch.DownloadMethod;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this patch is available for public download.
		/// </summary>
		/// <value> <c> true </c> if available for public download; otherwise, <c> false </c>. </value>
		public bool IsAvailableForPublicDownload
		{
			get
			{
				return !_patch.IsCustom && _patch.IsDownloadAvailable;
			}
		}

		public ContentCultureInfo Language
		{
			get
			{
				return _cultureForFileDownloadStatus;
			}
		}

		public bool IsPatchDeployable
		{
			get
			{
				return _patch.IsDeployable();
			}
		}

		/// <summary>
		/// Finds the PatchDownload for the provided culture.
		/// </summary>
		/// <param name="culture"> The culture. </param>
		/// <returns> Null if the download doesn't support the culture, the PatchDownload otherwise </returns>
		public DownloadablePatch FindDownloadablePatch(ContentCultureInfo culture)
		{
			Argument.NotNull(culture, "culture");
			return LazyInitializer.EnsureInitialized(ref _fileDownloads, CreatePatchDownloads).GetValueOrDefault(culture);
		}

		/// <summary>
		/// Finds the <see cref="Uri" /> for the given culture.
		/// </summary>
		public Uri FindUri(MELRERO.Data.CatalogData.ContentCultureInfo culture)
		{
			return _patch?.FindUri(culture);
		}

		/// <summary>
		/// Searches the patch's update downloads for languages that can be downloaded.
		/// </summary>
		/// <returns> A collection of <see cref="DownloadablePatch" /> supported per culture specified in the <see cref="UpdateDownload" />. </returns>
		public IReadOnlyList<DownloadablePatch> SelectPatchDownloadLanguages()
		{
			if(!_patch.IsServicePack)
				return ExtractGeneralizedUpdatesFromPatches();

			return ExtractGeneralizedUpdatesFromProductLevel();
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as PatchDownloadInformation);
		}

		public override int GetHashCode()
		{
			// Hash and equality use only the region id and patch uid, so instances for the same
			// patch and region are equal.
			return _cultureForFileDownloadStatus.RegionId ^ _patch.PatchUid.GetHashCode();
		}

		public bool Equals(PatchDownloadInformation other)
		{
			if(ReferenceEquals(this, other))
				return true;

			if(ReferenceEquals(other, null))
				return false;

			return
				_cultureForFileDownloadStatus.RegionId == other._cultureForFileDownloadStatus.RegionId &&
				_patch.PatchUid == other._patch.PatchUid;
		}

		/// <summary>
		/// Gets the size of the file in bytes.
		/// </summary>
		/// <value> The size of the file in bytes. </value>
		public long? FileSizeInBytes
		{
			get
			{
				// A null size is not cached, so BuildFileSize runs again on each call while the
				// size stays unknown.
				return _fileSizeInBytes ?? (_fileSizeInBytes = BuildFileSize().FileSizeInBytes);
			}
		}

		/// <summary>
		/// Gets the size of the file for display to the user.
		/// </summary>
		/// <value> The size of the file. </value>
		public string FileSizeLabel
		{
			get
			{
				return _fileSize ?? (_fileSize = BuildFileSize().FileSize);
			}
		}

		private (long? FileSizeInBytes, string FileSize) BuildFileSize()
		{
			// A missing catalog patch or size shows the "not available" label instead of a size.
			if(CatalogPatch == null || CatalogPatch.FileSize == null)
				return (null, Resources.NotAvailable);
			return (CatalogPatch.FileSize, BytesToUnitSymbol.FormatBytes(CatalogPatch.FileSize.Value));
		}

		private IReadOnlyDictionary<ContentCultureInfo, DownloadablePatch> CreatePatchDownloads()
		{
			// A service pack without a product-level download is treated like an ordinary patch.
			if(!_patch.IsServicePack || _patch.ServicePackDownload == null)
				return ExtractUpdatesFromPatches();

			return ExtractUpdatesFromProductLevel();
		}

		private IReadOnlyList<DownloadablePatch> ExtractGeneralizedUpdatesFromPatches()
		{
			UpdateDownload update = _patch.PatchDownload;
			if(update == null)
				return Array.Empty<DownloadablePatch>();

			var downloads = new List<DownloadablePatch>();
			foreach(ContentCultureInfo culture in update.SelectApplicableCultures())
			{
				if(update.GeneralizedLanguageUrls.TryGetValue(culture, out Uri uri))
				{
					// Cultures listed with a null URL are logged and left out; cultures with no
					// entry at all are silently skipped.
					if(uri == null)
						Trace.Out().Information("No vendor URL for {0} in {1}", update.BaseFileName, culture);
					else
						downloads.Add(update.BuildDownloadablePatch(culture));
				}
			}
			return downloads.ToArray();
		}

		private IReadOnlyList<DownloadablePatch> ExtractGeneralizedUpdatesFromProductLevel()
		{
			UpdateDownload update = _patch.ServicePackDownload;
			if(update == null)
				return Array.Empty<DownloadablePatch>();

			var downloads = new List<DownloadablePatch>();
			foreach(var culture in update.SelectApplicableCultures())
			{
				// Unlike the patch path, an entry whose URL is null is still added here.
				if(update.GeneralizedLanguageUrls.TryGetValue(culture, out Uri uri))
					downloads.Add(update.BuildDownloadablePatch(culture));
			}
			return downloads.ToArray();
		}

		private IReadOnlyDictionary<ContentCultureInfo, DownloadablePatch> ExtractUpdatesFromPatches()
		{
			var update = _patch.PatchDownload;
			if(update == null)
				return _empty;

			var downloads = new Dictionary<ContentCultureInfo, DownloadablePatch>();
			foreach(ContentCultureInfo culture in update.SelectApplicableCultures())
			{
				// Only cultures that have a language URL entry get a download.
				if(update.LanguageUrls.TryGetValue(culture, out Uri uri))
					downloads.Add(culture, update.BuildDownloadablePatch(culture));
			}
			return downloads;
		}

		private IReadOnlyDictionary<ContentCultureInfo, DownloadablePatch> ExtractUpdatesFromProductLevel()
		{
			var downloads = new Dictionary<ContentCultureInfo, DownloadablePatch>();

			// Reached only when CreatePatchDownloads has checked that the service pack download
			// exists.
			var update = _patch.ServicePackDownload;
			foreach(var culture in update.SelectApplicableCultures())
			{
				if(update.LanguageUrls.TryGetValue(culture, out Uri uri))
					downloads.Add(culture, update.BuildDownloadablePatch(culture));
			}
			return downloads;
		}
	}
}
