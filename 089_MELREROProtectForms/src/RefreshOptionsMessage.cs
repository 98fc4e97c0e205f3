using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms {
  /// <summary>
  ///   A message to tell any interested parties about changes to user options related to appearance.
  /// </summary>
  public sealed class RefreshOptionsMessage : Message {
    /// <summary>
    /// Each flag records whether one appearance option changed, so listeners can refresh only what
    /// is affected.
    /// </summary>
    private readonly bool _fileDownloadStatusChanged;
    private readonly bool _newsfeedChanged;
    private readonly bool _showOnlyMyItemsChanged;
    private readonly bool _showServicePacksInPatchViewChanged;

    /// <summary>
    /// The four flags are all of the same type, so callers must pass them in exactly this order: my
    /// items, newsfeed, file download status, service packs.
    /// </summary>
    internal RefreshOptionsMessage(bool showOnlyMyItemsChanged, bool newsfeedChanged, bool fileDownloadStatusChanged,
      bool showServicePacksInPatchViewChanged) {
      _showOnlyMyItemsChanged = showOnlyMyItemsChanged;
      _newsfeedChanged = newsfeedChanged;
      _fileDownloadStatusChanged = fileDownloadStatusChanged;
      _showServicePacksInPatchViewChanged = showServicePacksInPatchViewChanged;
    }

    internal bool FileDownloadStatusChanged {
      get { return _fileDownloadStatusChanged; }
    }

    internal bool NewsfeedChanged {
      get { return _newsfeedChanged; }
    }

    /// <summary>
    ///   Gets a value indicating whether user option to show only my items changed.
    /// </summary>
    internal bool ShowOnlyMyItemsChanged {
      get { return _showOnlyMyItemsChanged; }
    }

    internal bool ShowServicePacksInPatchViewChanged {
      get { return _showServicePacksInPatchViewChanged; }
    }
  } // End class RefreshOptionsMessage
} // End namespace MELRERO.Protect.Forms
