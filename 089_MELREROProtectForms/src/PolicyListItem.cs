/*
 * Wraps a policy for display in a list, where ToString supplies the policy's name.
 */
using MELRERO.Core;
using MELRERO.Data.Protect.Policies;

namespace MELRERO.Protect.Forms {
  public sealed class PolicyListItem {
    private readonly Policy _policy;
    private readonly string _text;

    public PolicyListItem(Policy policy) {
      Argument.NotNull(policy, "policy");

      _policy = policy;
      // The name is copied once here, so a later change to the policy's name does not change the
      // shown text.
      _text = _policy.Name;
    }

    public Policy Policy {
      get { return _policy; }
    }

    public override string ToString() {
      return _text;
    }
  } // End class PolicyListItem
} // End namespace MELRERO.Protect.Forms
