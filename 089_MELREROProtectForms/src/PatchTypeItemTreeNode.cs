/*
 * Wraps a patch type item in a tree node that shows the item's name and exposes its value as a
 * patch category; instances come only from the static Create method.
 */
using System.Windows.Forms;
using MELRERO.Data.Protect.Patches;

namespace MELRERO.Protect.Forms {
  internal sealed class PatchTypeItemTreeNode : TreeNode {
    private readonly PatchTypeItem _patchType;

    /// <summary>
    /// A null item throws here, because its Name is read in the base constructor call.
    /// </summary>
    private PatchTypeItemTreeNode(PatchTypeItem patchType) : base(patchType.Name, -1, -1) {
      _patchType = patchType;
    }

    internal PatchCategory PatchTypeValue {
      get { return (PatchCategory)_patchType.Value; }
    }

    internal static PatchTypeItemTreeNode Create(PatchTypeItem patchType) {
      return new PatchTypeItemTreeNode(patchType);
    }
  } // End class PatchTypeItemTreeNode
} // End namespace MELRERO.Protect.Forms
