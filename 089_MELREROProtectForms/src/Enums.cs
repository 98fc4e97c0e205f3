namespace MELRERO.Protect.Forms {
  using System;

  public enum ConsoleScheduledTasksView { Default = 0, Deployments, Reports }

  internal enum CancelSaveAction {
    Cancel = 0,
    Save,
    DoNotSave,
    // The policy editor's name for leaving without saving.
    Abort = DoNotSave
  }

  internal enum AgentDeleteAction {
    None = 0,
    DeleteMachineAndUninstallAgent
  }

  /// <summary>
  /// Since an Application can have multiple validation errors, we're modeling these as distinct bits
  /// so we can combine them into an OR'ed set.
  /// </summary>
  [Flags]
  internal enum ApplicationValidationErrors {
    /// <summary>
    /// Zero means no errors, so a test against None must use equality rather than a bit check.
    /// </summary>
    None = 0,
    ValidationFailed = 1 << 0,
    /// <summary>
    /// Each flag is its own bit (1, 2, ...), so both can be set at once, for example 3.
    /// </summary>
    DownloadCredentialDecryptFailed = 1 << 1,
  }

  /// <summary>
  /// Cancel is zero, so an unset value means no action.
  /// </summary>
  internal enum CredentialAction {
    Cancel = 0,
    OverwriteShared,
    SaveWithoutSharing
  }

  internal enum BackgroundTasksAction {
    Exit = 0,
    ContinueWorking,
    ViewBackgroundTasks,
    // The main form's name for closing while background tasks run.
    Shutdown = Exit
  }
}
