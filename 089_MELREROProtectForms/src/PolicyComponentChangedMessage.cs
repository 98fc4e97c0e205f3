/*
 * A message carrying a set of policies and a save option for listeners told that a policy
 * component changed; both values are set once at construction and are read-only.
 */
using System.Collections.Generic;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Policies;

namespace MELRERO.Protect.Forms {
  public sealed class PolicyComponentChangedMessage : Message {
    private readonly PolicyComponentSaveOption _option;
    private readonly IReadOnlyCollection<Policy> _policies;

    public PolicyComponentChangedMessage(IReadOnlyCollection<Policy> policies,
      PolicyComponentSaveOption option) {
      // Only the collection is checked; the option is stored as given.
      Argument.NotNull(policies, "policies");

      _policies = policies;
      _option = option;
    }

    public PolicyComponentSaveOption Option {
      get { return _option; }
    }

    public IReadOnlyCollection<Policy> Policies {
      get { return _policies; }
    }
  } // End class PolicyComponentChangedMessage
} // End namespace MELRERO.Protect.Forms
