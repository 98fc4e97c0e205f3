/*
 * Wraps an item shown in the main tree with its display text, image index and a payload object.
 * Most constructors keep the item's Summary, the Nix patch group keeps its PatchGroup, and the
 * rest keep the item itself. Callers read the payload back through Data, Summary or SelectDataAs.
 * CreateTreeNode builds a node whose Tag points back to this wrapper.
 */
using System.Windows.Forms;

using MELRERO.BusinessObjects;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Virtual;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Power;
using MELRERO.UI.Controllers.Scans;

namespace MELRERO.Protect.Forms.Main
{
    internal sealed class TreeViewItem : UniqueObject
	{
		/// <summary>
		/// Typed as object because it holds either a summary or a whole item, depending on which
		/// constructor ran.
		/// </summary>
		private readonly object _data;

		private readonly int _imageIndex;
		private string _text;

		#region c'tor(s)

		/// <summary>
		/// Both patch-group item types are fully qualified because the Nix and Patches namespaces
		/// are both imported; this one stores PatchGroup, not a Summary.
		/// </summary>
		internal TreeViewItem(int imageIndex, string text, MELRERO.UI.Controllers.Nix.PatchGroupItem data)
		{
			_text = text;
			_imageIndex = imageIndex;

			_data = data.PatchGroup;
		}

		internal TreeViewItem(int imageIndex, string text, PatchScanConfigurationItem data)
        {
            _text = text;
            _imageIndex = imageIndex;

            // The data argument must not be null in constructors that read a member of it; a null
            // here throws NullReferenceException.
            _data = data.Summary;
        }

        internal TreeViewItem(int imageIndex, string text, PatchDeploymentConfigurationItem data)
        {
            _text = text;
            _imageIndex = imageIndex;

            _data = data.Summary;
        }

        /// <summary>
        /// ServicePackGroupItem, CalmeRioTemplateDetails, PolicyItem, IVirtualServerFacade and
        /// ConfigurationListItem are stored whole, not through a Summary.
        /// </summary>
        internal TreeViewItem(int imageIndex, string text, ServicePackGroupItem data)
		{
			_text = text;
			_imageIndex = imageIndex;

			_data = data;
		}

		internal TreeViewItem(int imageIndex, string text, CalmeRioTemplateDetails data)
		{
			_text = text;
			_imageIndex = imageIndex;

			_data = data;
		}

		internal TreeViewItem(int imageIndex, string text, PolicyItem data)
		{
			_text = text;
			_imageIndex = imageIndex;

			_data = data;
		}

		internal TreeViewItem(int imageIndex, string text, PatchDeploymentTemplateItem data)
		{
			_text = text;
			_imageIndex = imageIndex;

			_data = data.Summary;
		}

		internal TreeViewItem(int imageIndex, string text, MachineGroupSummaryItem data)
		{
			_text = text;
			_imageIndex = imageIndex;

			_data = data.Summary;
		}

		internal TreeViewItem(int imageIndex, string text, FavoriteItem data)
		{
			_text = text;
			_imageIndex = imageIndex;

			_data = data.Summary;
		}
		
		internal TreeViewItem(int imageIndex, string text, PatchScanTemplateItem data)
		{
			_text = text;
			_imageIndex = imageIndex;

			_data = data.Summary;
		}

		internal TreeViewItem(int imageIndex, string text, PowerStateTemplateItem data)
		{
			_text = text;
			_imageIndex = imageIndex;

			_data = data.Summary;
		}

		internal TreeViewItem(int imageIndex, string text, MELRERO.UI.Controllers.Patches.PatchGroupItem data)
		{
			_text = text;
			_imageIndex = imageIndex;

			_data = data.Summary;
		}

		internal TreeViewItem(int imageIndex, string text, AssetScanTemplateItem data)
        {
            _text = text;
            _imageIndex = imageIndex;

            _data = data.Summary;
        }

        internal TreeViewItem(int imageIndex, string text, IVirtualServerFacade data)
		{
			_text = text;
			_imageIndex = imageIndex;

			_data = data;
		}

		internal TreeViewItem(int imageIndex, string text, ConfigurationListItem data)
		{
			_text = text;
			_imageIndex = imageIndex;

			_data = data;
		}

		#endregion

		#region public properties

		internal object Data => _data;

		internal int ImageIndex => _imageIndex;

		/// <summary>
		/// Returns null when the payload does not implement ISummary, so callers must check before
		/// using it.
		/// </summary>
		internal ISummary Summary => SelectDataAs<ISummary>();

		/// <summary>
		/// Changing Text after CreateTreeNode does not change an existing node, which copied the
		/// string when it was built.
		/// </summary>
		public string Text
		{
			get => _text;
			set => _text = value;
		}

		#endregion

		#region public methods

		internal TreeNode CreateTreeNode()
		{
			// The same index serves as the normal and the selected image; Tag lets a node be
			// mapped back to this wrapper.
			return new TreeNode(Text, ImageIndex, ImageIndex) {Tag = this};
		}

		internal T SelectDataAs<T>() where T : class
		{
			// The as cast yields null on a type mismatch instead of throwing, which is why T is
			// limited to reference types.
			return _data as T;
		}

		#endregion
	}
}
