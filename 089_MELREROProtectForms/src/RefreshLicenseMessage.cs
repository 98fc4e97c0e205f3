using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms {
  /// <summary>
  ///   A message to tell any interested parties that the application license has been determined. Useful when the connection to
  ///   the server is down, we have an eval license or the license is in the grace period.
  /// </summary>
  public sealed class RefreshLicenseMessage : Message {
    /// <summary>
    /// The internal constructor means only this assembly can raise the message.
    /// </summary>
    internal RefreshLicenseMessage() {
    }
  } // End class RefreshLicenseMessage
} // End namespace MELRERO.Protect.Forms
