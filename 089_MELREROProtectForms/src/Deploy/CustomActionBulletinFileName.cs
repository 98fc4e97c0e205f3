using System;

using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.PatchPackaging;

namespace MELRERO.Protect.Forms.Deploy
{
	/// <summary>
	/// A patch file listed in the custom action panel; the list shows, and the custom action keeps,
	/// the patch's base file name. Two items with the same file name (case ignored) are equal.
	/// </summary>
	internal sealed class CustomActionBulletinFileName : IEquatable<CustomActionBulletinFileName>
	{
		private readonly PatchMetadata _patch;
		private readonly string _fileName;

		internal CustomActionBulletinFileName(PatchMetadata patch, PackagingDataPatch packagingPatch)
		{
			_patch = patch;
			_fileName = packagingPatch.BaseFileName ?? string.Empty;
		}

		internal CustomActionBulletinFileName(PatchMetadata patch, DeploymentPatch deploymentPatch)
		{
			_patch = patch;
			_fileName = deploymentPatch.BaseFileName ?? string.Empty;
		}

		/// <summary>
		/// The patch the file belongs to.
		/// </summary>
		internal PatchMetadata Patch => _patch;

		/// <summary>
		/// The text the list shows.
		/// </summary>
		internal string VisibleText => _fileName;

		public bool Equals(CustomActionBulletinFileName other)
		{
			return other != null && string.Equals(_fileName, other._fileName, StringComparison.OrdinalIgnoreCase);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as CustomActionBulletinFileName);
		}

		public override int GetHashCode()
		{
			return StringComparer.OrdinalIgnoreCase.GetHashCode(_fileName);
		}

		public override string ToString()
		{
			return _fileName;
		}
	}
}
