/*
 * Drives the credential dialogs of the forms layer. It shows a modal view, turns the user's input
 * into an EnvelopedCmsUserCredential through EnvelopedCmsUserCredentialBuilder, and passes the
 * result to the ICredentialController held in its single field for saving, removal, usage copying
 * or default assignment. The add and edit flows share a retry loop that reopens the same dialog
 * with an error text whenever the controller raises DuplicateKeyException. The copy and propagate
 * operations first run without overwriting and ask the user before retrying with overwrite on
 * StatementConflictException. The scheduler and deployment flows test a credential with a local
 * logon before assigning it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects.Security;
using MELRERO.Branding;
using MELRERO.Console.Client.Scheduler;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Credentials;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Credentials
{
    internal sealed class CredentialPresenter : ICredentialPresenter
    {
        /// <summary>
        /// This is the presenter's only state. Every flow reads or writes credentials through it,
        /// and GetCredentialController hands out this same instance.
        /// </summary>
        private readonly ICredentialController _credentialController;

        /// <summary>
        /// The constructor is private, so instances are made only through the two Create factories.
        /// </summary>
        private CredentialPresenter(ICredentialController credentialController)
        {
            _credentialController = credentialController;
        }

        /// <summary>
        /// Starts an empty add flow with AccessibleCredentialsOnly cleared. The created credential
        /// is returned inside the typed overload's task, but this signature exposes it only as a
        /// plain Task, so callers cannot read it.
        /// </summary>
        public Task AddCredentialAsync(IWin32Window owner, CancellationToken cancellationToken)
        {
            CredentialInputState state = new CredentialInputState(string.Empty)
            {
                AccessibleCredentialsOnly = false,
                Text = FormResources.PrefixEnterCredential
            };
            return AddCredentialAsync(owner, state, cancellationToken);
        }

        /// <summary>
        /// Loops the EnterCredentials dialog until the user cancels, which returns null, or a
        /// credential is saved. The new credential is owned by the current owner context and
        /// allowed for the current user, and also for the service user when
        /// state.ForceShareWithService is set. A DuplicateKeyException sets an error text and shows
        /// the same view again. Any other exception leaves the method.
        /// </summary>
        public async Task<EnvelopedCmsUserCredential> AddCredentialAsync(IWin32Window owner, CredentialInputState state, CancellationToken cancellationToken)
        {
            using (EnterCredentials view = new EnterCredentials(state))
            {
                // This is empty on the first pass, so no error is shown until a save has failed.
                string previousError = string.Empty;
                while (true)
                {
                    view.SetPreviousError(previousError);
                    if (DialogResult.Cancel == view.ShowDialog(owner))
                    {
                        return null;
                    }

                    CredentialInputResult credResult = view.BuildResult();
                    try
                    {
                        IUserCertificateManagerAdapter adapter = _credentialController.UserCertificateManagerAdapter;
                        // The current user is added in every case, so the creator is among the
                        // allowed users of the new credential.
                        List<CredentialUser> allowedUsers = new List<CredentialUser>
                        {
                            adapter.GetCurrent()
                        };
                        if (state.ForceShareWithService)
                        {
                            allowedUsers.Add(adapter.GetForService());
                        }

                        EnvelopedCmsUserCredentialBuilder builder = new EnvelopedCmsUserCredentialBuilder(adapter);
                        EnvelopedCmsUserCredential newCredential = builder.SetName(credResult.Name)
                                                                          .SetOwner(CredentialOwnerContext.GetCurrent())
                                                                          .AddAllowedUsers(allowedUsers)
                                                                          .SetCredential(credResult.UserName, credResult.Password)
                                                                          .Build();
                        // ConfigureAwait(true) keeps the continuation on the UI thread. The catch
                        // block and the next ShowDialog in the loop run there after a
                        // duplicate-name failure.
                        await _credentialController.AddOrUpdateAsync(newCredential, cancellationToken).ConfigureAwait(true);
                        return newCredential;
                    }
                    catch (DuplicateKeyException)
                    {
                        // For example, if a credential named Admin is already stored, Admin is
                        // inserted into CredentialNamedXExists_1. The next pass hands that text to
                        // SetPreviousError before reopening the dialog.
                        previousError = string.Format(CultureInfo.CurrentCulture, FormResources.CredentialNamedXExists_1, credResult.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the standard ConsoleSchedulerCredRequirement text as the prompt message.
        /// </summary>
        public Task<EnvelopedCmsUserCredential> CheckConsoleSchedulerCredentialAndScheduleAsync(IWin32Window owner, bool forceEdit, bool updateTasksWithNewCredential, CancellationToken cancellationToken)
        {
            return CheckConsoleSchedulerCredentialAndScheduleAsync(owner, forceEdit, FormResources.ConsoleSchedulerCredRequirement, updateTasksWithNewCredential, cancellationToken);
        }

        /// <summary>
        /// Makes sure a usable console scheduler credential exists, prompting if needed, and
        /// returns null if the user gives up. With updateTasksWithNewCredential set, the tasks are
        /// updated and the information box is shown. This also happens when the stored credential
        /// passed its test without any prompt.
        /// </summary>
        public async Task<EnvelopedCmsUserCredential> CheckConsoleSchedulerCredentialAndScheduleAsync(IWin32Window owner, bool forceEdit, string needCredMessage, bool updateTasksWithNewCredential, CancellationToken cancellationToken)
        {
            EnvelopedCmsUserCredential schedulerCredential = await EnforceConsoleSchedulerCredentialAsync(owner, forceEdit, needCredMessage, cancellationToken).ConfigureAwait(true);
            if (schedulerCredential is null)
            {
                return null;
            }

            if (updateTasksWithNewCredential)
            {
                await SchedulerController.UpdateTasksWithNewCredentialAsync(StateEventAggregator.Default, cancellationToken).ConfigureAwait(true);

                STMessageBox.ShowInformation(owner, FormResources.ScheduledConsoleTasksMayNeedUpdating, FormResources.ConsoleSchedulerCredentialUpdateWarning);
            }
            return schedulerCredential;
        }

        public async Task<IReadOnlyList<UserCredentialUsage>> CopyCredentialUsagesAsync(IWin32Window owner, IReadOnlyCollection<CredentialUsageItem> credentialUsages, CancellationToken cancellationToken)
        {
            Argument.NotNull(owner, nameof(owner));
            Argument.NotNullOrEmpty(credentialUsages, nameof(credentialUsages));

            CredentialUser currentUser = _credentialController.UserCertificateManagerAdapter.GetCurrent();
            // If even one usage already carries the current user's key identifier, the whole copy
            // is skipped, not only that usage.
            if (UsagesOwnedByCurrentUser(credentialUsages, currentUser))
            {
                return null;
            }

            UserCredentialUsage[] usagesToCopy = credentialUsages.Select(usage => usage.Usage)
                                                                 .ToArray();
            // A null result here means the user declined to overwrite conflicting usages.
            return await CopyUsagesWithOverwritePromptAsync(owner, usagesToCopy, currentUser, cancellationToken).ConfigureAwait(true);
        }

        /// <summary>
        /// Falls back to an empty prompt when state is null. Unlike the parameterless add, this
        /// default does not set AccessibleCredentialsOnly, so it keeps whatever
        /// CredentialInputState starts with.
        /// </summary>
        public Task<EnvelopedCmsUserCredential> CreateCredentialAsync(IWin32Window owner, CredentialInputState state, CancellationToken cancellationToken)
        {
            if (state is null)
            {
                state = new CredentialInputState(string.Empty) { Text = FormResources.PrefixEnterCredential };
            }
            return AddCredentialAsync(owner, state, cancellationToken);
        }

        /// <summary>
        /// Removes the selected credentials after a delete confirmation. Only an explicit No stops
        /// the removal; any other dialog result goes on to remove.
        /// </summary>
        public Task DeleteCredentialsAsync(IWin32Window owner, IReadOnlyCollection<EnvelopedCmsUserCredentialItem> selected, CancellationToken cancellationToken)
        {
            if (DialogResult.No == STMessageBox.ShowDeleteQuestion(owner, FormResources.DeleteCredentialWarning, FormResources.DeleteCredential))
            {
                return Task.CompletedTask;
            }
            // The selection is projected into an array, so the controller receives a fixed list of
            // the underlying credentials.
            return _credentialController.RemoveAsync(selected.Select(cred => cred.UserCredential)
                                                             .ToArray(),
                                                     cancellationToken);
        }

        /// <summary>
        /// Uses the same retry loop as the add flow, but rebuilds an existing credential. The owner
        /// and allowed users are taken from the stored credential, and the identifier comes from
        /// the dialog result, so sharing stays as it was. After saving, PolicyChangePresenter
        /// checks the original item for a needed sync.
        /// </summary>
        public async Task<EnvelopedCmsUserCredential> EditCredentialsAsync(IWin32Window owner, CredentialInputState state, EnvelopedCmsUserCredentialItem credential, CancellationToken cancellationToken)
        {
            Argument.NotNull(credential, nameof(credential));

            using (EnterCredentials view = new EnterCredentials(state))
            {
                string previousError = string.Empty;
                while (true)
                {
                    view.SetPreviousError(previousError);
                    if (DialogResult.Cancel == view.ShowDialog(owner))
                    {
                        return null;
                    }

                    CredentialInputResult credResult = view.BuildResult();
                    try
                    {
                        // Each stored subject key identifier is wrapped as a CredentialUser, so
                        // the rebuilt credential lists the same users as before.
                        List<CredentialUser> previousAllowedUsers = new List<CredentialUser>(credential.UserCredential.AllowedUserSubjectKeyIdentifiers.Select(ski => new CredentialUser(ski)));
                        EnvelopedCmsUserCredentialBuilder builder = new EnvelopedCmsUserCredentialBuilder(_credentialController.UserCertificateManagerAdapter);
                        builder.SetName(credResult.Name)
                               .SetOwner(credential.UserCredential.Owner)
                               .SetIdentifier(credResult.Uid)
                               .AddAllowedUsers(previousAllowedUsers);
                        // Only a null password keeps the stored secret. An empty string is not
                        // null and is set as the new password.
                        if (!(credResult.Password is null))
                        {
                            builder.SetCredential(credResult.UserName, credResult.Password);
                        }
                        else
                        {
                            // The stored password is carried over in its encrypted form under the
                            // possibly changed user name, and is not decrypted in this branch.
                            builder.SetCredential(new EnvelopedCmsCredential(credResult.UserName, credential.UserCredential.Credential.GetEncryptedPassword()));
                        }

                        EnvelopedCmsUserCredential updatedCredential = builder.Build();
                        await _credentialController.AddOrUpdateAsync(updatedCredential, cancellationToken).ConfigureAwait(true);
                        // Receives the item as it was before the edit, not the updated credential.
                        PolicyChangePresenter.CheckIfSyncRequired(new EnvelopedCmsUserCredentialItem[] { credential });
                        return updatedCredential;
                    }
                    catch (DuplicateKeyException)
                    {
                        previousError = string.Format(CultureInfo.CurrentCulture, FormResources.CredentialNamedXExists_1, credResult.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the edit dialog preset from the credential and reports only whether something was
        /// saved; false means the user cancelled. Nothing after the await touches the UI, so the
        /// continuation does not need the UI thread.
        /// </summary>
        public async Task<bool> EditCredentialsAsync(IWin32Window owner, EnvelopedCmsUserCredentialItem credential, CancellationToken cancellationToken)
        {
            Argument.NotNull(credential, nameof(credential));

            CredentialInputState state = new CredentialInputState(credential)
            {
                Text = FormResources.PrefixEditCredential
            };
            return await EditCredentialsAsync(owner, state, credential, cancellationToken).ConfigureAwait(false) != null;
        }

        /// <summary>
        /// Returns at once when every deployment target already has a credential for the current
        /// user. Otherwise it asks for a default deployment credential. For example, with three
        /// targets of which one lacks a credential, the selection dialog opens with the rescan
        /// warning.
        /// </summary>
        public async Task EnforceSchedulerCredentialRequirementsForTargetsAsync(IWin32Window owner, IReadOnlyCollection<Machine> deploymentTargets, CancellationToken cancellationToken)
        {
            if (await MachineController.AllMachinesHaveCredentialsAssignedAsync(_credentialController.UserCertificateManagerAdapter.GetCurrent(), deploymentTargets, _credentialController, cancellationToken).ConfigureAwait(true))
            {
                return;
            }

            CredentialInputState state = new CredentialInputState(string.Empty)
            {
                Text = string.Format(CultureInfo.CurrentCulture, FormResources.RescanCredentialWarning_1, string.Format(CultureInfo.CurrentCulture, FormResources.TrackerApplicationName_1, Branded.ProductNameBase)),
                Caption = FormResources.MachineCredentials
            };
            await GetDeploymentDefaultCredentialsAsync(owner, state, cancellationToken).ConfigureAwait(true);
        }

        public ICredentialController GetCredentialController()
        {
            return _credentialController;
        }

        /// <summary>
        /// The merge view gets this presenter so it can call back into these flows. The dialog
        /// result is not used.
        /// </summary>
        public void Merge(IWin32Window owner, IReadOnlyCollection<EnvelopedCmsUserCredentialItem> credentials)
        {
            using (MergeCredentials view = new MergeCredentials(credentials, this))
            {
                view.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Bulk variant of delete. The confirmation includes the selection count; for example,
        /// three selected items put 3 into DeleteCredentialsWarning_1. The method returns false
        /// only when the answer is No.
        /// </summary>
        public async Task<bool> ResetCredentialsAsync(IWin32Window owner, IReadOnlyCollection<EnvelopedCmsUserCredentialItem> selected, CancellationToken cancellationToken)
        {
            if (DialogResult.No == STMessageBox.ShowDeleteQuestion(owner, string.Format(CultureInfo.CurrentCulture, FormResources.DeleteCredentialsWarning_1, selected.Count), FormResources.ConfirmSubmitTitle))
            {
                return false;
            }

            await _credentialController.RemoveAsync(selected.Select(cred => cred.UserCredential)
                                                            .ToArray(),
                                                    cancellationToken).ConfigureAwait(false);
            return true;
        }

        /// <summary>
        /// Returns the credential picked in the assignment view, or null for any result other than
        /// OK. Nothing is saved here.
        /// </summary>
        public EnvelopedCmsUserCredential SelectCredential(IWin32Window owner, CredentialInputState state)
        {
            using (AssignCredentialsView view = new AssignCredentialsView(state))
            {
                if (DialogResult.OK == view.ShowDialog(owner))
                {
                    return view.SelectedCredential;
                }
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the credential with the same name, owner, identifier and secret from the input
        /// state, but with the users chosen in the share editor. When the service is included, the
        /// stored credential lists it, but usages are propagated only to the users the editor
        /// returned. The telemetry count includes the service user when it was added.
        /// </summary>
        public async Task ShareCredentialAsync(IWin32Window owner, EnvelopedCmsUserCredentialItem credential, CancellationToken cancellationToken)
        {
            ShareCredentialsInputState state = new ShareCredentialsInputState(credential);
            using (CredentialShareEditor view = new CredentialShareEditor(state))
            {
                if (DialogResult.Cancel == view.ShowDialog(owner))
                {
                    return;
                }

                CredentialShareInputResult shareResult = view.BuildResult();
                List<CredentialUser> shares = shareResult.SharedUserSubjectKeyIdentifiers.Select(ski => new CredentialUser(ski)).ToList();

                IReadOnlyList<CredentialUser> userShares = shares;
                if (shareResult.IsSharedWithService)
                {
                    // The array is a snapshot taken before the service user is added to shares, so
                    // that addition does not reach it. Without the service, userShares stays the
                    // same list, which is not changed afterwards.
                    userShares = shares.ToArray();
                    shares.Add(_credentialController.UserCertificateManagerAdapter.GetForService());
                }

                EnvelopedCmsUserCredential updatedCredential = new EnvelopedCmsUserCredentialBuilder(_credentialController.UserCertificateManagerAdapter).SetName(state.CredentialName)
                                                                                                                                                          .SetOwner(credential.UserCredential.Owner)
                                                                                                                                                          .SetIdentifier(state.Id)
                                                                                                                                                          .SetCredential(state.Credential)
                                                                                                                                                          .AddAllowedUsers(shares)
                                                                                                                                                          .Build();
                // Saving comes first; if it throws, no usages are propagated and no telemetry is
                // sent.
                await _credentialController.AddOrUpdateAsync(updatedCredential, cancellationToken).ConfigureAwait(true);
                await ApplyPropagateUsagesAsync(owner, credential, shareResult, userShares, cancellationToken).ConfigureAwait(true);

                // Only the count of allowed users is sent, formatted with the invariant culture so
                // it reads the same in every locale.
                StateEventAggregator.Publish(new TelemetryMessage(
                                                 TelemetryCategory.Usage,
                                                 "userCredential.share",
                                                 new Dictionary<string, string>() { ["numberOfAllowedUsers"] = shares.Count.ToString(NumberFormatInfo.InvariantInfo) }));
            }
        }

        public void ShowCopyCredentialUsages(IWin32Window owner, EnvelopedCmsUserCredentialItem credential)
        {
            // The view receives this presenter so it can call back into it for the copy itself.
            using (CopyCredentialUsages view = new CopyCredentialUsages(credential, this))
            {
                view.ShowDialog(owner);
            }
        }

        public void ViewUsages(IWin32Window owner, IReadOnlyCollection<EnvelopedCmsUserCredentialItem> credentials)
        {
            // The usages view gets both this presenter and the same controller instance.
            using (CredentialUsages view = new CredentialUsages(this, credentials, _credentialController))
            {
                view.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Wraps a controller supplied by the caller.
        /// </summary>
        internal static CredentialPresenter Create(ICredentialController credentialController)
        {
            return new CredentialPresenter(credentialController);
        }

        /// <summary>
        /// Builds its own controller through CredentialController.Create.
        /// </summary>
        internal static CredentialPresenter Create()
        {
            return new CredentialPresenter(CredentialController.Create());
        }

        /// <summary>
        /// Does nothing unless the user asked for propagation. The first attempt runs without
        /// overwrite; a StatementConflictException leads to a prompt, and a yes answer retries with
        /// overwrite. Declining returns normally with the conflicting usages left as they are.
        /// </summary>
        private async Task ApplyPropagateUsagesAsync(IWin32Window owner, EnvelopedCmsUserCredentialItem credential, CredentialShareInputResult shareResult, IReadOnlyList<CredentialUser> shares, CancellationToken cancellationToken)
        {
            if (!shareResult.PropagateUsages)
            {
                return;
            }

            // Holds the prompt's answer from the catch block, because the overwrite retry runs
            // after the handler.
            bool copyOverwriteCredentialUsages;
            try
            {
                await _credentialController.PropagateUsagesAsync(credential, shares, false, cancellationToken).ConfigureAwait(true);
                return;
            }
            catch (StatementConflictException)
            {
                copyOverwriteCredentialUsages = UserPrompt.ShouldOverwriteCredentialUsages(owner);
            }

            if (copyOverwriteCredentialUsages)
            {
                await _credentialController.PropagateUsagesAsync(credential, shares, true, cancellationToken).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Follows the same no-overwrite-first pattern as propagation, but returns the copied
        /// usages. Null means the user declined to overwrite. Other exceptions, including a
        /// conflict on the retry, pass to the caller.
        /// </summary>
        private async Task<IReadOnlyList<UserCredentialUsage>> CopyUsagesWithOverwritePromptAsync(IWin32Window owner, IReadOnlyList<UserCredentialUsage> credentialUsages, CredentialUser currentUser, CancellationToken cancellationToken)
        {
            try
            {
                return await _credentialController.CopyUsagesAsync(credentialUsages, currentUser, false, cancellationToken).ConfigureAwait(true);
            }
            catch (StatementConflictException)
            {
                if (UserPrompt.CopyOverwriteCredentialUsages(owner))
                {
                    return await _credentialController.CopyUsagesAsync(credentialUsages, currentUser, true, cancellationToken).ConfigureAwait(true);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the stored scheduler credential unchanged when forceEdit is off and the
        /// credential passes the local logon test. Otherwise it prepares a prompt: a failed test
        /// explains the reason, while forceEdit or a missing credential shows needCredMessage or,
        /// if that is empty, a branded default. After a successful assignment the credential is
        /// read back from the controller.
        /// </summary>
        private async Task<EnvelopedCmsUserCredential> EnforceConsoleSchedulerCredentialAsync(IWin32Window owner, bool forceEdit, string needCredMessage, CancellationToken cancellationToken)
        {
            EnvelopedCmsUserCredential defaultCredential = await _credentialController.FindConsoleSchedulerCredentialAsync(cancellationToken).ConfigureAwait(true);
            // Without a stored credential, the prompt starts from a default scheduling user name.
            CredentialInputState state = defaultCredential != null ? new CredentialInputState(defaultCredential) : new CredentialInputState(SchedulingUser.FindDefaultUserName(true));
            state.ForceUserNameReadOnly = true;

            if (!forceEdit && defaultCredential != null)
            {
                // Any other test result leaves Text unchanged and still goes on to the prompt.
                switch (_credentialController.TestCredentialsOnLocalMachine(defaultCredential))
                {
                    case TestCredentialResult.NotValidCredential:
                        state.Text = FormResources.ConsoleSchedulerCredentialsMustBeValidWindowsAccount;
                        break;

                    case TestCredentialResult.FailedLogOn:
                        state.Text = FormResources.ConsoleSchedulerCredentialsFailedLogOn;
                        break;

                    case TestCredentialResult.Ok:
                        return defaultCredential;
                }
            }
            else
            {
                state.Text = string.IsNullOrEmpty(needCredMessage) ? string.Format(CultureInfo.CurrentCulture, FormResources.ChooseNewConsoleSchedulerCredential, Branded.ProductNameBase) : needCredMessage;
            }

            state.Caption = FormResources.ScheduledConsoleScansOperationsCredential;
            // A blank or whitespace user name stays editable, and any other name is locked.
            state.ForceUserNameReadOnly = !string.IsNullOrWhiteSpace(state.UserName);
            // The add flow reads this flag to include the service user among the allowed users of
            // a credential.
            state.ForceShareWithService = true;
            state.AccessibleCredentialsOnly = false;

            if (await PromptToAssignConsoleSchedulerCredentialsAsync(owner, state, cancellationToken).ConfigureAwait(true))
            {
                return await _credentialController.FindConsoleSchedulerCredentialAsync(cancellationToken).ConfigureAwait(true);
            }
            return null;
        }

        private async Task GetDeploymentDefaultCredentialsAsync(IWin32Window owner, CredentialInputState state, CancellationToken cancellationToken)
        {
            // Unlike the scheduler prompt, an invalid deployment credential can be kept. "Use them
            // anyway" assigns it and ends the loop, and any other answer reopens the
            // selection.
            while (true)
            {
                // A fresh view is built on each pass from the same state object.
                using (AssignCredentialsView view = new AssignCredentialsView(state))
                {
                    if (DialogResult.Cancel == view.ShowDialog(owner))
                    {
                        break;
                    }

                    EnvelopedCmsUserCredential credential = view.SelectedCredential;
                    // A credential that passes the local logon test is assigned as the default
                    // straight away. One that fails is assigned only if the user confirms.
                    if (_credentialController.TestCredentialsOnLocalMachine(credential) == TestCredentialResult.Ok)
                    {
                        await _credentialController.AssignAsDefaultCredentialsAsync(credential, cancellationToken).ConfigureAwait(true);
                        break;
                    }

                    if (STMessageBox.ShowActionCancelQuestion(owner, FormResources.InvalidLocalCredentials, FormResources.DeploymentDefaultCredential, TaskDialogButtons.UseThemAnyway) == DialogResult.Yes)
                    {
                        await _credentialController.AssignAsDefaultCredentialsAsync(credential, cancellationToken).ConfigureAwait(true);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the deployment loop, this one offers no override. A credential that fails the
        /// local logon test brings up an error box and the selection reopens, so the loop returns
        /// true only for a passing credential and false only on Cancel.
        /// </summary>
        private async Task<bool> PromptToAssignConsoleSchedulerCredentialsAsync(IWin32Window owner, CredentialInputState state, CancellationToken cancellationToken)
        {
            bool userAcceptsCredentials = false;
            while (true)
            {
                using (AssignCredentialsView view = new AssignCredentialsView(state))
                {
                    if (DialogResult.Cancel == view.ShowDialog(owner))
                    {
                        break;
                    }

                    // The item is taken rather than the bare credential because the scheduler
                    // assignment call takes an item.
                    EnvelopedCmsUserCredentialItem credentialItem = view.SelectedCredentialItem;
                    if (_credentialController.TestCredentialsOnLocalMachine(credentialItem.UserCredential) == TestCredentialResult.Ok)
                    {
                        userAcceptsCredentials = true;
                        await _credentialController.AssignAsConsoleSchedulerCredentialsAsync(credentialItem, cancellationToken).ConfigureAwait(true);
                        break;
                    }
                    STMessageBox.ShowError(owner, FormResources.ConsoleSchedulerCredentialMustBeValid, FormResources.ConsoleSchedulerCredential);
                }
            }
            return userAcceptsCredentials;
        }

        /// <summary>
        /// Compares subject key identifiers ordinally and ignoring case, so ab12 and AB12 match.
        /// Returns true if any usage matches, and false for an empty collection.
        /// </summary>
        private static bool UsagesOwnedByCurrentUser(IReadOnlyCollection<CredentialUsageItem> credentialUsages, CredentialUser currentUser)
        {
            return credentialUsages.Any(usage => string.Equals(usage.SubjectKeyIdentifier, currentUser.SubjectKeyIdentifier, StringComparison.OrdinalIgnoreCase));
        }
    }
}
