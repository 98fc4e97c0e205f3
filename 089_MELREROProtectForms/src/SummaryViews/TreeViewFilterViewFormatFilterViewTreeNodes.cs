/*
 * Three TreeNode subclasses each wrap one catalog object: a vendor, a family or a product version.
 * Each node shows the object's name as its text (a version shows its alias) and exposes the object
 * through a read-only property, so callers can get it back from a selected node. Construction goes
 * only through a static Create, which rejects null before the private constructor runs.
 */
using MELRERO.Core;
using MELRERO.Data.CatalogData.Assessment;
using Family = MELRERO.Data.CatalogData.Assessment.Family;

namespace MELRERO.Protect.Forms.SummaryViews
	{
	internal sealed class VendorTreeNode : System.Windows.Forms.TreeNode
		{
		private readonly ProductVendorHierarchy _vendor;

		private VendorTreeNode(ProductVendorHierarchy vendor)
			: base(vendor.Name, -1, -1)
			{
			_vendor = vendor;
			}

		internal ProductVendorHierarchy Vendor
			{
			get { return _vendor; }
			}

		/// <summary>
		/// The null check must happen here, because the base constructor call reads vendor.Name
		/// before any constructor body could check it.
		/// </summary>
		internal static VendorTreeNode Create(ProductVendorHierarchy vendor)
			{
			Argument.NotNull(vendor, "vendor");
			return new VendorTreeNode(vendor);
			}
		}

	internal sealed class FamilyTreeNode : System.Windows.Forms.TreeNode
		{
		private readonly Family _family;

		private FamilyTreeNode(Family family)
			: base(family.Name, -1, -1)
			{
			_family = family;
			}

		internal Family Family
			{
			get { return _family; }
			}

		/// <summary>
		/// Checked here for the same reason: the base call reads family.Name first.
		/// </summary>
		internal static FamilyTreeNode Create(Family family)
			{
			Argument.NotNull(family, "family");
			return new FamilyTreeNode(family);
			}
		}

	internal sealed class ProductVersionTreeNode : System.Windows.Forms.TreeNode
		{
		private readonly ProductVersion _productVersion;

		private ProductVersionTreeNode(ProductVersion productVersion)
			: base(productVersion.Alias, -1, -1)
			{
			_productVersion = productVersion;
			}

		internal ProductVersion ProductVersion
			{
			get { return _productVersion; }
			}

		/// <summary>
		/// Checked before construction because the base call reads productVersion.Alias.
		/// </summary>
		internal static ProductVersionTreeNode Create(ProductVersion productVersion)
			{
			Argument.NotNull(productVersion, "productVersion");
			return new ProductVersionTreeNode(productVersion);
			}
		}
	}
