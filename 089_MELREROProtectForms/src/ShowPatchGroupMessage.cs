using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Patches;

namespace MELRERO.Protect.Forms
{
  /// <summary>
  /// Show the (Agent) Patch Configuration and Group message.
  /// </summary>
  /// <seealso cref="Message" />
  public sealed class ShowPatchGroupMessage : Message
  {
    private readonly PatchGroupSummary _group;

    /// <summary>
    /// Initializes a new instance of the <see cref="ShowPatchGroupMessage"/> class.
    /// </summary>
    /// <param name="group">The group.</param>
    public ShowPatchGroupMessage(PatchGroupSummary group)
    {
      // A null group is rejected at construction, so Group is never null.
      Argument.NotNull(group, nameof(group));
      _group = group;
    }

    /// <summary>
    /// Gets the group.
    /// </summary>
    /// <value>
    /// The group.
    /// </value>
    public PatchGroupSummary Group => _group;

  }
}
