/*
 * Drives the add, edit and delete dialogs for directory servers and passes the resulting calls to
 * a DirectoryServerController built from the credential controller given to the constructor.
 * AddOrEditAsync shows the search dialog in a loop. A cancel returns null and a successful save
 * returns the server. A failed save shows the dialog again with an error message formatted with
 * the forest name. DeleteAsync asks for confirmation before removing, and FindAllSavedServersAsync
 * hands the query straight to the controller.
 */
namespace MELRERO.Protect.Forms.MachineGroup
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using MELRERO.Core;
    using MELRERO.Data.Protect.Machines;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Credentials;
    using MELRERO.UI.Controllers.Machines;
    using MELRERO.UI.UserControls;

    internal sealed class DirectoryServerPresenter
    {
        private readonly DirectoryServerController _directoryServiceController;

        public DirectoryServerPresenter(ICredentialController credentialController)
        {
            _directoryServiceController = new DirectoryServerController(credentialController);
        }

        internal async Task<DirectoryServer> AddOrEditAsync(IWin32Window owner, DirectoryServer directoryServer)
        {
            // The credential input is seeded from the existing server's enveloped credential when
            // one is present. Otherwise, for a new server or one with no credential, it is seeded
            // from string.Empty.
            var input = directoryServer?.Credential != null ? new CredentialInputState(directoryServer.Credential?.EnvelopedCmsUserCredential) : new CredentialInputState(string.Empty);
            input.Caption = FormResources.BrowseActiveDirectoryCredential;
            input.Text = FormResources.SelectActiveDirectoryBrowseCredential;

            using (var view = new EnterActiveDirectorySearch(input, directoryServer))
            {
                // Empty on the first pass. After each failed save it holds the formatted message
                // that the view shows on the next pass.
                var previousError = string.Empty;

                // The loop ends only when the user cancels or a save succeeds.
                while (true)
                {
                    view.SetPreviousError(previousError);
                    if (DialogResult.Cancel == view.ShowDialog(owner))
                    {
                        return null;
                    }

                    ActiveDirectorySearchInput searchInput = view.SearchInput;
                    DirectoryServer server = directoryServer;

                    // When editing, the caller's object is changed in place before the save. After
                    // a failed save it therefore still carries the name and credential just
                    // entered.
                    if (server != null)
                    {
                        server.Name = searchInput.ForestName;
                        server.Credential = searchInput.Credential;
                        // ConfigureAwait(true) resumes on the UI context, so the dialog can be
                        // shown again from inside the loop.
                        if (await MultiUserPresenter.TrySaveAsync(owner, () => _directoryServiceController.UpdateAsync(server), FormResources.DirectoryServerLower, server.Name).ConfigureAwait(true))
                        {
                            return server;
                        }
                    }
                    else
                    {
                        // A new server is built from the entered forest name and is stored only
                        // through AddAsync.
                        server = new DirectoryServer(searchInput.ForestName) { Credential = searchInput.Credential };
                        if (await MultiUserPresenter.TrySaveAsync(owner, () => _directoryServiceController.AddAsync(server), FormResources.DirectoryServerLower, server.Name).ConfigureAwait(true))
                        {
                            return server;
                        }
                    }

                    // Reached when TrySaveAsync returned false in either branch. The message is
                    // formatted with the entered forest name for the next pass.
                    previousError = string.Format(CultureInfo.CurrentCulture, FormResources.DirectoryServerExists_1, searchInput.ForestName);
                }
            }
        }

        /// <summary>
        /// Returns Operation.Delete only after the user answers Yes and the removal completes. Any
        /// other answer returns Operation.NoOp without touching the controller.
        /// </summary>
        internal async Task<Operation> DeleteAsync(IWin32Window owner, DirectoryServer directoryServer)
        {
            Argument.NotNull(owner, nameof(owner));
            Argument.NotNull(directoryServer, nameof(directoryServer));

            if (DialogResult.Yes == STMessageBox.ShowDeleteQuestion(owner, FormResources.DeleteDirectoryServerPrompt, FormResources.DeleteDirectoryServerTitle))
            {
                await _directoryServiceController.RemoveAsync(directoryServer).ConfigureAwait(true);
                return Operation.Delete;
            }

            return Operation.NoOp;
        }

        internal Task<IReadOnlyList<DirectoryServer>> FindAllSavedServersAsync(CancellationToken cancellationToken)
        {
            return _directoryServiceController.FindAllAsync(cancellationToken);
        }
    }
}
