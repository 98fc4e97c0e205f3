using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms
{
  /// <summary>
  ///   Mark all agents for a full policy sync based on current settings.
  /// </summary>
  /// <seealso cref="Message" />
  public sealed class FullPolicySyncMessage : Message
  {
  }
}
