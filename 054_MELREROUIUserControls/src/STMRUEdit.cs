/*
 * A most-recently-used dropdown editor that opens its popup immediately, does not let the user
 * remove items, and rejects a null array in AddRange.
 */
namespace MELRERO.UI.UserControls {
  using System.ComponentModel;
  using MELRERO.Core;
  using DevExpress.XtraEditors;

  [ToolboxItem(true)]
  public sealed class STMRUEdit : MRUEdit {
    public STMRUEdit() {
      Properties.AllowRemoveMRUItems = false;
      Properties.ImmediatePopup = true;
    }

    public void AddRange(object[] items) {
      Argument.NotNull(items, nameof(items));
      Properties.Items.AddRange(items);
    }
  }
}
