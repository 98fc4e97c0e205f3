using System;

using MELRERO.Data.CatalogData;

namespace MELRERO.Protect.Forms.Deploy
{
	/// <summary>
	/// A service pack file listed in the custom action panel; the list shows, and the custom action
	/// keeps, the service pack's base file name. Two items with the same file name (case ignored)
	/// are equal.
	/// </summary>
	internal sealed class CustomActionSPFileName : IEquatable<CustomActionSPFileName>
	{
		private readonly DeploymentServicePack _servicePack;

		internal CustomActionSPFileName(DeploymentServicePack servicePack)
		{
			_servicePack = servicePack;
		}

		/// <summary>
		/// The service pack the file belongs to.
		/// </summary>
		internal DeploymentServicePack DeploymentServicePack => _servicePack;

		/// <summary>
		/// The text the list shows.
		/// </summary>
		internal string VisibleText => _servicePack.BaseFileName ?? string.Empty;

		public bool Equals(CustomActionSPFileName other)
		{
			return other != null && string.Equals(VisibleText, other.VisibleText, StringComparison.OrdinalIgnoreCase);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as CustomActionSPFileName);
		}

		public override int GetHashCode()
		{
			return StringComparer.OrdinalIgnoreCase.GetHashCode(VisibleText);
		}

		public override string ToString()
		{
			return VisibleText;
		}
	}
}
