using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms
{
  /// <summary>
  ///   Mark all agents for a full policy sync in the background based on current settings.
  /// </summary>
  public sealed class QueueFullPolicySyncMessage : Message
  {
  }
}
