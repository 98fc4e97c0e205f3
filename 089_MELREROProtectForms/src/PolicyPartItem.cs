/*
 * Wraps a policy part for display and keying: ToString gives text built from the part's type, name
 * and id, and UniqueId forwards the part's Uid.
 */
using MELRERO.Core;
using MELRERO.Data.Protect.Policies;
using MELRERO.UI.Controllers;

namespace MELRERO.Protect.Forms {
  public sealed class PolicyPartItem : IKeyedType<System.Guid> {
    private readonly PolicyPart _data;
    private readonly string _displayText;

    public PolicyPartItem(PolicyPart policyPart) {
      Argument.NotNull(policyPart, "policyPart");

      _data = policyPart;
      // The text is built once at construction rather than on each ToString call.
      _displayText = policyPart.PartType.ToPolicyPartName(policyPart.Name, policyPart.Uid);
    }

    public PolicyPart Data {
      get { return _data; }
    }


    public override string ToString() {
      return _displayText;
    }

    public System.Guid UniqueId {
      get { return _data.Uid; }
    }
  } // End class PolicyPartItem
} // End namespace MELRERO.Protect.Forms
