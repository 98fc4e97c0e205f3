namespace MELRERO.Protect.Forms
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using MELRERO.Core;
    using MELRERO.Core.Messaging;

    /// <summary>
    /// A message that processes manage the import of custom patches.
    /// </summary>
    public sealed class ManageCustomPatchesMessage : MELRERO.Core.Messaging.Message
    {
        private readonly IReadOnlyList<string> _changedFiles;
        private readonly IWin32Window _owner;

        /// <summary>
        /// For a request that names no changed files.
        /// </summary>
        internal ManageCustomPatchesMessage(IWin32Window owner)
            : this(owner, new string[0])
        {
        }

        /// <summary>
        /// Both arguments must be non-null. The list of files is kept as given, and an empty list
        /// is accepted.
        /// </summary>
        internal ManageCustomPatchesMessage(IWin32Window owner, IReadOnlyList<string> changedFiles)
        {
            Argument.NotNull(owner, nameof(owner));
            Argument.NotNull(changedFiles, nameof(changedFiles));
            _owner = owner;
            _changedFiles = changedFiles;
        }

        internal IReadOnlyList<string> ChangedFiles => _changedFiles;

        internal IWin32Window Owner => _owner;
    }
}
