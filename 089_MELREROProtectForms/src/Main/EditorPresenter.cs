/*
 * Routes edit, create, copy, rename and custom-patch messages from StateEventAggregator to
 * handlers for each item type. Each handler loads the item where needed, opens an editor or copy
 * prompt owned by the main form, and publishes a refresh message afterwards. The _editing flag is
 * set by BeginEditing and cleared by EndEditingAsync in a finally block. Most edit paths check it
 * first, so a second edit request that arrives while an editor is open is dropped. EndEditingAsync
 * also has the cloud sync presenter process its pending change messages. Subscription starts in
 * the constructor and ends in StopListening or Dispose.
 */
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using MELRERO.BusinessObjects.Patch;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.CustomPatch;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Favorites;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Policies.ApplicationControl;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Protect.ServicePacks;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Engines.Catalog;
using MELRERO.Engines.Client;
using MELRERO.Engines.HypervisorPatch.Data;
using MELRERO.Protect.Forms.AgentPolicy;
using MELRERO.Protect.Forms.AgentPolicy.ApplicationControl;
using MELRERO.Protect.Forms.Deploy;
using MELRERO.Protect.Forms.CalmeRios;
using MELRERO.Protect.Forms.MachineGroup;
using MELRERO.Protect.Forms.OperationsMonitor;
using MELRERO.Protect.Forms.PatchGroups;
using MELRERO.Protect.Forms.Workflow;
using MELRERO.ReportEngine;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.Controllers.Patches;
using PatchGroupController = MELRERO.UI.Controllers.Patches.PatchGroupController;
using MELRERO.UI.Controllers.Power;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.Main
{
    /// <summary>
    /// Provides logic to edit and create entities
    /// </summary>
    internal sealed class EditorPresenter : 
        MELRERO.Core.Messaging.IListener<EditItemMessage>,
        IDisposable,
        MELRERO.Core.Messaging.IListener<CreateNewItemMessage>,
        MELRERO.Core.Messaging.IListener<CopyItemMessage>,
        MELRERO.Core.Messaging.IListener<ManageCustomPatchesMessage>, 
        MELRERO.Core.Messaging.IListener<RenameItemMessage>
    {
        #region Fields (3)

        /// <summary>
        /// Owner window for every dialog, prompt and wizard opened here, and the source of the UI
        /// scheduler given to the cloud sync presenter.
        /// </summary>
        private readonly MainForm _mainForm;

        /// <summary>
        /// Created in the constructor and asked to process pending change messages each time an
        /// edit ends; disposed and set to null in Dispose.
        /// </summary>
        private CloudSyncPresenter _cloudSyncPresenter;

        /// <summary>
        /// True from BeginEditing until EndEditingAsync runs. Most edit paths return at once while
        /// it is set. The copy, rename and custom-patch paths never read it.
        /// </summary>
        private bool _editing;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="mainForm">Main Form</param>
        internal EditorPresenter(MainForm mainForm)
        {
            _mainForm = mainForm;
            _cloudSyncPresenter = new CloudSyncPresenter(_mainForm, _mainForm.UIScheduler, this);
            // Subscribing comes after both fields are assigned, so no Receive handler can run
            // against a half-built instance.
            StateEventAggregator.Subscribe(this);
        }
        #endregion
        /// <summary>
        /// Read-only view of _editing for other classes; only BeginEditing and EndEditingAsync
        /// change the flag.
        /// </summary>
        internal bool Editing
        {
            get { return _editing; }
        }

        public void Dispose()
        {
            // Unsubscribing first stops new messages from reaching handlers that would use the
            // cloud sync presenter being disposed below.
            StopListening();
            // The null check and the reset to null let Dispose run more than once without
            // disposing the cloud sync presenter twice.
            if (_cloudSyncPresenter != null)
            {
                _cloudSyncPresenter.Dispose();
                _cloudSyncPresenter = null;               
            }
        }

        public void StopListening()
        {
            // Only stops message delivery; the cloud sync presenter stays alive until Dispose.
            StateEventAggregator.Unsubscribe(this);
        }

        #region Methods

        /// <summary>
        /// Copies an item
        /// </summary>
        public async void Receive(CopyItemMessage receivedEvent)
        {
            // The handler is async void, so any exception it raises is thrown on the UI
            // synchronization context, not returned to the publisher. That includes the argument
            // check and the NotImplementedException for unsupported types.
            MELRERO.Core.Argument.NotNull(receivedEvent, nameof(receivedEvent));

            switch (receivedEvent.ItemType)
            {
                case MELRERO.UI.Controllers.NamedItem.AppControlConfigurations:
                    // ConfigureAwait(true) on every await resumes on the UI context, which the
                    // prompts and dialogs opened after each await rely on.
                    await CopyAppControlConfigurationAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.AssetScanTemplates:
                    // Asset scan templates, machine groups and power templates take a token here,
                    // but only CancellationToken.None is ever passed, so these copies cannot be
                    // cancelled.
                    await CopyAssetScanTemplateAsync(receivedEvent, CancellationToken.None).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.DeploymentTemplates:
                    await CopyDeploymentTemplateAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.Favorites:
                    await CopyFavoriteAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.CalmeRioTemplates:
                    // The only copy that runs synchronously; it uses the message's item as is,
                    // without reloading it.
                    CopyCalmeRioTemplate(receivedEvent);
                    break;

                case MELRERO.UI.Controllers.NamedItem.MachineGroups:
                    await CopyMachineGroupAsync(receivedEvent, CancellationToken.None).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.PatchGroups:
                    await CopyPatchGroupAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.PatchScanTemplates:
                    await CopyPatchScanTemplateAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.Policies:
                    await CopyPolicyAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.PowerScheduleTemplates:
                    await CopyPowerStateTemplateAsync(receivedEvent, CancellationToken.None).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.ServicePackGroups:
                    await CopyServicePackGroupAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.NixPatchDeploymentConfigurations:
                    await CopyNixPatchDeploymentConfigurationAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.NixPatchScanConfigurations:
                    await CopyNixPatchScanConfigurationAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.NixPatchGroups:
                    await CopyNixPatchGroupAsync(receivedEvent).ConfigureAwait(true);
                    break;

                // VirtualServers and any other type not listed have no copy and land here.
                default:
                    throw new NotImplementedException(string.Format(CultureInfo.CurrentCulture,
                        "Copy not defined for item type: {0}", receivedEvent.ItemType));
            }
        }

        /// <summary>
        /// Creates a new item
        /// </summary>
        public async void Receive(CreateNewItemMessage receivedEvent)
        {
            // Only the agent policy entity is handled; every other NewItem value is ignored
            // without error.
            MELRERO.Core.Argument.NotNull(receivedEvent, nameof(receivedEvent));

            if (receivedEvent.Entity == NewItem.AgentPolicy)
            {
                // The main form is the owner of the new policy's editor.
                await CreateNewPolicyAsync(_mainForm).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Provides logic to edit named-items
        /// </summary>
        public async void Receive(EditItemMessage receivedEvent)
        {
            // One edit routine per item type. VirtualServers is handled here but has no copy case;
            // unlisted types throw from the default branch.
            MELRERO.Core.Argument.NotNull(receivedEvent, nameof(receivedEvent));

            switch (receivedEvent.ItemType)
            {
                case MELRERO.UI.Controllers.NamedItem.AppControlConfigurations:
                    await EditAppControlConfigurationAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.AssetScanTemplates:
                    await EditAssetScanTemplateAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.DeploymentTemplates:
                    await EditDeploymentTemplateAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.Favorites:
                    await EditFavoriteAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.CalmeRioTemplates:
                    await EditCalmeRiosTemplateAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.MachineGroups:
                    await EditMachineGroupAsync(receivedEvent, CancellationToken.None).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.NixPatchGroups:
                    await EditNixPatchGroupAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.NixPatchDeploymentConfigurations:
                    await EditNixPatchDeploymentConfigurationAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.NixPatchScanConfigurations:
                    await EditNixPatchScanConfigurationAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.PatchGroups:
                    await EditPatchGroupAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.PatchScanTemplates:
                    await EditPatchScanTemplateAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.Policies:
                    await EditPolicyAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.PowerScheduleTemplates:
                    await EditPowerStateTemplateAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.ServicePackGroups:
                    await EditServicePackGroupAsync(receivedEvent).ConfigureAwait(true);
                    break;

                case MELRERO.UI.Controllers.NamedItem.VirtualServers:
                    await EditVirtualServerAsync(receivedEvent).ConfigureAwait(true);
                    break;

                default:
                    throw new NotImplementedException(string.Format(CultureInfo.CurrentCulture,
                        "Edit not defined for item type: {0}", receivedEvent.ItemType));
            }            
        }

        /// <summary>
        /// Manages custom patches
        /// </summary>
        public async void Receive(ManageCustomPatchesMessage receivedEvent)
        {
            MELRERO.Core.Argument.NotNull(receivedEvent, nameof(receivedEvent));

            // The reload runs only when the custom patch editor reports true. This path ignores
            // _editing, so it can open while another editor is showing.
            if (await CustomPatchPresenter.ShowCustomPatchEditorAsync(receivedEvent.Owner, receivedEvent.ChangedFiles).ConfigureAwait(true))
            {
                await CustomPatchPresenter.ReloadAfterCustomPatchImportedAsync().ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Renames an item
        /// </summary>
        public async void Receive(RenameItemMessage receivedEvent)
        {
            MELRERO.Core.Argument.NotNull(receivedEvent, nameof(receivedEvent));

            // Rename exists only for app control configurations; every other type throws.
            if (receivedEvent.ItemType == NamedItem.AppControlConfigurations)
            {
                await RenameAppControlConfigurationAsync(receivedEvent).ConfigureAwait(true);
            }
            else
            {
                throw new NotImplementedException(string.Format(CultureInfo.CurrentCulture,
                    "Rename not defined for item type: {0}", receivedEvent.ItemType));
            }
        }

        #endregion

        /// <summary>
        /// Builds an agentless operation from the group's summary and shows the operation wizard
        /// over the main form. The task result is the wizard's own bool, and the call cannot be
        /// cancelled.
        /// </summary>
        internal Task<bool> PromptOperationAsync(ManagedGroupDetails group)
        {
            var operation = AgentlessOperationFactory.Create(group.ToSummary());

            return new OperationWizard(_mainForm).PromptAsync(operation, CancellationToken.None);
        }

        #region Methods

        /// <summary>
        /// Sets the flag only. Callers check _editing themselves before calling this, and must
        /// reach EndEditingAsync in a finally block, or the flag stays set and every later guarded
        /// edit is dropped.
        /// </summary>
        private void BeginEditing()
        {
            _editing = true;
        }

        /// <summary>
        /// Needs no load: the message already carries the configuration, and only its name and Uid
        /// go to the manager. The refresh follows whatever the copy call did.
        /// </summary>
        private async Task CopyAppControlConfigurationAsync(CopyItemMessage receivedEvent)
        {         
            var config = receivedEvent.ACConfiguration.Configuration;

            await ACConfigurationManager.CopyAsync(_mainForm, config.Name, config.Uid).ConfigureAwait(true);
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.AppControlConfigurations));
        }

        private async Task CopyAssetScanTemplateAsync(CopyItemMessage receivedEvent, CancellationToken cancellationToken)
        {
            // A direct cast, so an item of any other type throws InvalidCastException.
            var template = (AssetScanTemplate)receivedEvent.Item;

            // The template is fetched again by Id, and the copy is made from this fetched version,
            // not from the list item in the message.
            var scanTemplate = await AssetScanTemplateController.FindAsync(template.Id, cancellationToken).ConfigureAwait(true);

            var details = scanTemplate;

            // The callback receives the name the user entered and returns the saved clone. 255 is
            // passed as the numeric argument here; CalmeRio templates and the Nix configurations
            // pass 100.
            UserPrompt.PromptUserForCopyInformation(_mainForm, details,
               message =>
               {
                   AssetScanTemplate clone = details.Copy(message);
                   clone.Save();
                   return clone;
               }, 255, ForbiddenItemNames.AssetScanTemplates, FormResources.AssetScanTemplate, NamedItem.AssetScanTemplates);
        }

        private async Task CopyDeploymentTemplateAsync(CopyItemMessage receivedEvent)
        {
            // TryLoadDeployTemplateAsync yields null when the template cannot be loaded; the copy
            // is then skipped without a prompt.
            PatchDeployTemplate template = await MultiUserPresenter.TryLoadDeployTemplateAsync(
                _mainForm, 
                (PatchDeployTemplate)receivedEvent.Item).ConfigureAwait(true);

            PatchDeployTemplate details = template;

            if (details != null)
            {
                UserPrompt.PromptUserForCopyInformation(_mainForm, details,
                    message =>
                    {
                        PatchDeployTemplate copy = details.Copy(message);
                        copy.Save();
                        return copy;
                    }, 255, ForbiddenItemNames.DeploymentTemplates, FormResources.PatchDeploymentTemplateTitle, NamedItem.DeploymentTemplates);
            }
        }

        private async Task CopyFavoriteAsync(CopyItemMessage receivedEvent)
        {
            // A direct cast lets a null Item through to the null check below, which skips the
            // copy; a non-null item of another type throws.
            var summary = (FavoriteSummary)receivedEvent.Item;

            if (summary != null)
            {
                // Full favorite details are loaded from the summary so the copy holds all of the
                // favorite's data, not just the summary fields.
                var favorite = await summary.FindFavoriteDetailsAsync(CancellationToken.None).ConfigureAwait(true);

                var details = favorite;

                UserPrompt.PromptUserForCopyInformation(_mainForm, details,
                    message =>
                    {
                        FavoriteDetails clone = details.Copy(message);
                        clone.Save();
                        // ForbiddenItemNames.None is passed, so no reserved names apply to
                        // favorites.
                        return clone;
                    }, 255, ForbiddenItemNames.None, FormResources.Favorite, NamedItem.Favorites);
            }
        }

        private void CopyCalmeRioTemplate(CopyItemMessage receivedEvent)
        {
            // Uses the message's item directly. Clone and save happen synchronously inside the
            // callback.
            var details = (CalmeRioTemplateDetails)receivedEvent.Item;

            UserPrompt.PromptUserForCopyInformation(_mainForm, details,
                message =>
                {
                    CalmeRioTemplateDetails clone = details.Copy(message);
                    clone.Save();
                    return clone;
                }, 100, ForbiddenItemNames.None, FormResources.CalmeRiosTemplateTitle, NamedItem.CalmeRioTemplates);
        }

        private async Task CopyMachineGroupAsync(CopyItemMessage receivedEvent, CancellationToken cancellationToken)
        {
            // The item may be a summary or full details. Details are turned into a summary, so
            // both kinds go through the same multi-user load below.
            var groupSummary = receivedEvent.Item as ManagedGroupSummary;
            if (groupSummary == null)
            {
                groupSummary = ((ManagedGroupDetails)receivedEvent.Item).ToSummary();
            }

            // Copies from freshly loaded details. A null result means the load did not succeed,
            // and nothing is prompted.
            ManagedGroupDetails group = await MultiUserPresenter.TryLoadMachineGroupAsync(
                _mainForm, 
                groupSummary, 
                cancellationToken).ConfigureAwait(true);

            ManagedGroupDetails details = group;

            if (details != null)
            {
                // The async prompt overload is used because saving the clone is asynchronous. The
                // save runs under the current credential owner context, and cancellationToken is
                // captured by the callback.
                await UserPrompt.PromptUserForCopyInformationAsync(_mainForm, details,
                    async message =>
                    {
                        var clone = details.Copy(message);
                        await clone.SaveAsync(CredentialOwnerContext.GetCurrent(), cancellationToken).ConfigureAwait(true);
                        return clone;
                    }, 255, ForbiddenItemNames.MachineGroups, FormResources.MachineGroup, NamedItem.MachineGroups).ConfigureAwait(true);
            }
        }

        private async Task CopyNixPatchDeploymentConfigurationAsync(CopyItemMessage receivedEvent)
        {
            // Same load-then-prompt pattern as the other copies; a null configuration skips the
            // prompt.
            var configuration = await MultiUserPresenter.TryLoadNixPatchDeploymentConfigurationAsync(
                _mainForm, 
                (PatchDeploymentConfiguration)receivedEvent.Item).ConfigureAwait(true);

            var details = configuration;

            if (details != null)
            {
                UserPrompt.PromptUserForCopyInformation(_mainForm, details,
                    message =>
                    {
                        PatchDeploymentConfiguration clone = details.Copy(message);
                        clone.Save();
                        return clone;
                    }, 100, ForbiddenItemNames.NixPatchDeploymentConfigurations, FormResources.NixPatchDeploymentConfigurationTitle, NamedItem.NixPatchDeploymentConfigurations);
            }
        }

        private async Task CopyNixPatchGroupAsync(CopyItemMessage receivedEvent)
        {
            // A direct cast of Item to the Nix patch group type; a null load result skips the
            // prompt.
            var group = await MultiUserPresenter.TryLoadNixPatchGroupAsync(_mainForm, (Data.Protect.Nix.PatchGroup)receivedEvent.Item).ConfigureAwait(true);

            if (group != null)
            {
                // The copy and save are delegated to CopyOfNixPatchGroupAsync, which returns the
                // saved copy to the prompt.
                await UserPrompt.PromptUserForCopyInformationAsync(_mainForm, group,
                    message => CopyOfNixPatchGroupAsync(group, message),
                    255, ForbiddenItemNames.None, FormResources.NixPatchGroupTitle, NamedItem.NixPatchGroups).ConfigureAwait(true);
            }
        }

        private async Task CopyNixPatchScanConfigurationAsync(CopyItemMessage receivedEvent)
        {
            // Loads the current scan configuration before copying; null means the prompt is
            // skipped.
            var configuration = await MultiUserPresenter.TryLoadNixPatchScanConfigurationAsync(
                _mainForm, 
                (PatchScanConfiguration)receivedEvent.Item).ConfigureAwait(true);

            var details = configuration;

            if (details != null)
            {
                UserPrompt.PromptUserForCopyInformation(_mainForm, details,
                    message =>
                    {
                        PatchScanConfiguration clone = details.Copy(message);
                        clone.Save();
                        return clone;
                    }, 100, ForbiddenItemNames.NixPatchScanConfigurations, FormResources.NixPatchScanConfigurationTitle, NamedItem.NixPatchScanConfigurations);
            }
        }

        /// <summary>
        /// Copies under the chosen name, then saves through NixPatchGroupPresenter with the main
        /// form, the name, true and the default aggregator. The returned copy is what the prompt
        /// receives.
        /// </summary>
        private async Task<Data.Protect.Nix.PatchGroup> CopyOfNixPatchGroupAsync(Data.Protect.Nix.PatchGroup patchGroup, string name)
        {
            var copy = patchGroup.Copy(name);
            await NixPatchGroupPresenter.SavePatchGroupAsync(_mainForm, copy, name, true, StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);
            return copy;
        }

        /// <summary>
        /// Static because it uses neither the main form nor the flag: clone under the new name,
        /// save through PatchGroupController with the default aggregator, and return the clone.
        /// </summary>
        private static async Task<PatchGroupDetail> CopyOfPatchGroupDetailsAsync(PatchGroupDetail patchGroup, string name)
        {
            var clone = patchGroup.Copy(name);
            await PatchGroupController.SaveAsync(clone, StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);
            return clone;
        }

        private async Task CopyPatchGroupAsync(CopyItemMessage receivedEvent)
        {
            // The item must be a PatchGroupSummary; the detail loaded from it is the source of the
            // copy.
            PatchGroupDetail patchGroup = await MultiUserPresenter.TryLoadPatchGroupAsync(
                _mainForm, 
                (PatchGroupSummary)receivedEvent.Item).ConfigureAwait(true);

            var details = patchGroup;

            if (details != null)
            {
                await UserPrompt.PromptUserForCopyInformationAsync(_mainForm, details,
                    message => CopyOfPatchGroupDetailsAsync(details, message),
                    255, ForbiddenItemNames.None, FormResources.PatchGroupText, NamedItem.PatchGroups).ConfigureAwait(true);
            }
        }

        private async Task CopyPatchScanTemplateAsync(CopyItemMessage receivedEvent)
        {
            // Reloads the template before copying; null skips the prompt.
            PatchScanTemplate template = await MultiUserPresenter.TryLoadPatchScanTemplateAsync(
                _mainForm, 
                (PatchScanTemplate)receivedEvent.Item).ConfigureAwait(true);

            var details = template;

            if (details != null)
            {
                UserPrompt.PromptUserForCopyInformation(_mainForm, details,
                    message =>
                    {
                        PatchScanTemplate clone = details.Copy(message);
                        clone.Save();
                        return clone;
                    }, 255, ForbiddenItemNames.PatchScanTemplates, FormResources.PatchScanTemplateTitle, NamedItem.PatchScanTemplates);
            }
        }

        private async Task CopyPolicyAsync(CopyItemMessage receivedEvent)
        {
            // Policies come from the message's Policy property rather than Item.
            Policy policy = receivedEvent.Policy;

            // A new policy controller is created for each copy and handed to the copy loop.
            var controller = await PolicyController.CreatePolicyControllerAsync().ConfigureAwait(true);

            await CopyPolicyInternalAsync(controller, policy).ConfigureAwait(true);
        }

        private async Task CopyPolicyInternalAsync(PolicyController controller, Policy policy)
        {
            // The policy is fetched again by Uid; if it is no longer found, nothing happens.
            var aboutToCopy = await controller.GetPolicyAsync(policy.Uid).ConfigureAwait(true);

            if (aboutToCopy != null)
            {
                // The loop runs until the user cancels, or until a name is accepted and the save
                // has been tried.
                var addCanceled = true;
                // Declared outside the try so both catch handlers can name the text the user last
                // entered.
                var message = string.Empty;

                while (addCanceled)
                {
                    try
                    {
                        // The suggested name is rebuilt from the source policy on every pass, so
                        // after a rejection the dialog shows the suggestion again, not the
                        // rejected text.
                        var name = FormResources.DuplicateOf + aboutToCopy.Name;
                        // Chop(256) is applied to the prefixed suggestion before it is put into
                        // the dialog.
                        name = name.Chop(256);
                        var result = InputBox.ShowDialog(_mainForm, FormResources.EnterUniqueName, FormResources.DuplicateAnAgentPolicy, name);

                        if (!result.Canceled)
                        {
                            message = result.UserText;
                            Policy existingPolicy;
                            // Example: the user enters the name of an existing policy.
                            // TryGetPolicyByName returns true, the duplicate notice is shown, and
                            // continue skips setting addCanceled to false, so the input box
                            // reopens.
                            if (controller.TryGetPolicyByName(message, out existingPolicy))
                            {
                                ShowDuplicatePolicyNameMessage(message);
                                continue;
                            }

                            // The deep clone gets the entered name, and the save goes through
                            // MultiUserPresenter.TrySaveAsync using the controller's save
                            // delegate.
                            var clonedPolicy = await controller.DeepClonePolicyAsync(aboutToCopy, message, StateEventAggregator.Default).ConfigureAwait(true);
                            if (await MultiUserPresenter.TrySaveAsync(_mainForm, controller.SavePolicyDataModelAsync,
                                FormResources.DuplicateAnAgentPolicy, clonedPolicy.Name).ConfigureAwait(true))
                            {
                                // Only a successful save publishes the new summary and queues a
                                // full policy sync. A failed TrySaveAsync still ends the loop,
                                // with nothing published.
                                StateEventAggregator.Publish(new SummaryMessage(clonedPolicy, Operation.Add));
                                PolicyChangePresenter.QueueFullPolicySync();
                            }
                        }
                        // Reached after a cancel or a save attempt. A duplicate exception thrown
                        // by the clone or the save skips this line, so the loop asks again.
                        addCanceled = false;
                    }
                    catch (DuplicatePolicyNameException)
                    {
                        ShowDuplicatePolicyNameMessage(message);
                    }
                    catch (DuplicateKeyException)
                    {
                        ShowDuplicatePolicyNameMessage(message);
                    }
                }
            }
        }

        private async Task CopyPowerStateTemplateAsync(CopyItemMessage receivedEvent, CancellationToken cancellationToken)
        {
            // The lookup of all power templates is started before the cast below and awaited only
            // when its names are needed.
            var findTask = PowerTemplateController.FindAllPowerTemplatesAsync(cancellationToken);
            var details = (PowerRebootOptionsPart)receivedEvent.Item;

            // The names of every stored power template are added to the shared
            // ForbiddenItemNames.PowerTemplates set. This method only adds names and never removes
            // any.
            ForbiddenItemNames.PowerTemplates.UnionWith((await findTask.ConfigureAwait(true)).Select(t => t.Name));

            UserPrompt.PromptUserForCopyInformation(_mainForm, details,
                message =>
                {
                    // Power templates use Clone with the name, cast back to
                    // PowerRebootOptionsPart, instead of a typed Copy.
                    PowerRebootOptionsPart clone = (PowerRebootOptionsPart)details.Clone(message);
                    clone.Save();
                    return clone;
                }, 255, ForbiddenItemNames.PowerTemplates, FormResources.PowerStateTemplate, NamedItem.PowerScheduleTemplates);
        }

        private async Task CopyServicePackGroupAsync(CopyItemMessage receivedEvent)
        {
            var servicePackGroup = (ServicePackGroupItem)receivedEvent.Item;

            // The loaded model only decides whether to go on; the copy itself is made from the
            // message's item, not from the model.
            var model = await MultiUserPresenter.TryLoadServicePackGroupAsync(_mainForm, servicePackGroup).ConfigureAwait(true);
            if (model != null)
            {
                await UserPrompt.PromptUserForCopyInformationAsync(_mainForm, servicePackGroup,
                    async message =>
                    {
                        var clone = servicePackGroup.Copy(message);
                        await clone.SaveAsync().ConfigureAwait(true);
                        return clone;
                    }, 255, ForbiddenItemNames.None, FormResources.ProductLevelGroup, NamedItem.ServicePackGroups).ConfigureAwait(true);
            }
        }

        private async Task CreateNewPolicyAsync(IWin32Window owner)
        {
            // A new policy controller and presenter are created, and the presenter builds the new
            // policy.
            var presenter = new PolicyPresenter(await PolicyController.CreatePolicyControllerAsync().ConfigureAwait(true));
            Policy policy = presenter.CreatePolicy();

            // true is passed for deleteIfCancelInEditor, while editing an existing policy passes
            // false. This presenter is reused so the edit works on the same instance that created
            // the policy.
            await EditPolicyAsync(owner, true, policy, presenter).ConfigureAwait(true);
        }

        private async Task EditAppControlConfigurationAsync(EditItemMessage receivedEvent)
        {
            // The guard comes before any work, so a second request while an editor is open does
            // nothing.
            if (_editing)
            {
                return;
            }

            BeginEditing();

            try
            {
                using (var editor = new ACConfigurationEditor())
                {
                    // The editor is disposed after the edit finishes, and the flag is cleared only
                    // after that, even when the edit throws.
                    var presenter =  new ACConfigurationEditorPresenter(editor);
                    // The configuration comes straight from the message; no multi-user load is
                    // done for this type.
                    await presenter.EditConfigurationAsync(_mainForm, receivedEvent.ACConfiguration.Configuration).ConfigureAwait(true);
                }
            }
            finally
            {
                await EndEditingAsync().ConfigureAwait(true);
            }
            // Reached only when the edit did not throw; after an exception, the finally block
            // still clears the flag, but no refresh is published.
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.AppControlConfigurations));
        }

        private async Task EditAssetScanTemplateAsync(EditItemMessage message)
        {
            if (_editing)
            {
                return;
            }

            BeginEditing();

            // An as cast: an item of another type becomes null, no editor opens, and the refresh
            // is still published.
            var template = message.Item as AssetScanTemplate;

            try
            {
                if (template != null)
                {
                    AssetScanTemplateEditor.EditAssetScanTemplate(_mainForm, template);
                }
            }
            finally
            {
                await EndEditingAsync().ConfigureAwait(true);
            }
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.AssetScanTemplates));
        }

        private async Task EditDeploymentTemplateAsync(EditItemMessage message)
        {
            // A negative SummaryId takes the message's item as is; any other value reloads it, and
            // a null result ends the method with no editor and no refresh.
            var template = message.SummaryId < 0 ?
                (PatchDeployTemplate)message.Item :
                await MultiUserPresenter.TryLoadDeployTemplateAsync(
                    _mainForm, 
                    (PatchDeployTemplate) message.Item).ConfigureAwait(true);

            // The flag is checked only after the load, so the load runs even when the edit will
            // then be dropped.
            if (template != null && !_editing)
            {
                BeginEditing();

                try
                {
                    // message.Paths is passed through to the editor with the template.
                    await DeploymentTemplateEditorPresenter.EditDeployTemplateAsync(_mainForm, template, message.Paths).ConfigureAwait(true);
                }
                finally
                {
                    await EndEditingAsync().ConfigureAwait(true);
                }
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.DeploymentTemplates));
            }
        }

        private async Task EditFavoriteAsync(EditItemMessage message)
        {
            // A negative SummaryId uses the item as is; otherwise the favorite is loaded by that
            // id. The load happens before the _editing check.
            var favorite = message.SummaryId < 0 ?
                (FavoriteDetails)message.Item :
                await FavoritesController.LoadFavoriteByIdAsync(message.SummaryId, CancellationToken.None).ConfigureAwait(true);

            if (_editing)
            {
                return;
            }

            BeginEditing();

            try
            {
                using (var editor = new FavoriteEditor())
                {
                    // The editor's return value replaces the local favorite, so a scan request
                    // gets the edited version.
                    favorite = editor.EditFavorite(_mainForm, favorite);

                    // A scan is asked for only when the user chose to scan now; the request goes
                    // out as a message, not as a direct call.
                    if (editor.ScanNow)
                    {
                        StateEventAggregator.Publish(new ScanFavoriteMessage(favorite));
                    }
                }
            }
            finally
            {
                await EndEditingAsync().ConfigureAwait(true);
            }

            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.Favorites));
        }

        private async Task EditCalmeRiosTemplateAsync(EditItemMessage message)
        {
            if (_editing)
            {
                return;
            }

            BeginEditing();

            try
            {
                // An as cast, so an item of another type reaches the presenter as null.
                CalmeRioTemplatePresenter.EditCalmeRioTemplate(_mainForm, message.Item as CalmeRioTemplateDetails);
            }
            finally
            {
                await EndEditingAsync().ConfigureAwait(true);
            }
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.CalmeRioTemplates));
        }

        private async Task EditMachineGroupAsync(EditItemMessage message, CancellationToken cancellationToken)
        {
            // Example cases: a summary item is loaded. Details that are not new become a summary
            // and are reloaded. New details are edited as they are.
            ManagedGroupDetails group = null;

            //Load the group when it has not yet been loaded (such as a new manual group)
            var summary = message.Item as ManagedGroupSummary;
            if (summary == null)
            {
                group = (ManagedGroupDetails)message.Item;
                if (!group.IsNew)
                {
                    //Reload a new group in case it's been saved since last loaded
                    summary = group.ToSummary();
                }
            }

            // Runs for summaries and for details that are not new; a new manual group skips the
            // load.
            if (summary != null)
            {
                group = await MultiUserPresenter.TryLoadMachineGroupAsync(
                    _mainForm,
                    summary,
                    cancellationToken).ConfigureAwait(true);
            }

            // A null group can only come from a load that did not succeed. The list is refreshed
            // and no editor opens.
            if (group == null)
            {
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.MachineGroups));
                return;
            }

            await EditMachineGroupAsync(group, message.Paths).ConfigureAwait(true);
        }

        /// <summary>
        /// Split from the message overload so the guard, editor and refresh work on a group that
        /// has already been resolved.
        /// </summary>
        private async Task EditMachineGroupAsync(ManagedGroupDetails group, IReadOnlyList<string> paths)
        {
            if (_editing)
            {
                return;
            }

            BeginEditing();

            try
            {
                // The editor model is built from the group and paths, and this presenter is passed
                // in with them.
                var editorModel = await MachineGroupPresenter.CreateAsync(group, paths, this).ConfigureAwait(true);

                using (var editor = new MachineGroupEditor(editorModel))
                {
                    // Modal: the code below runs only after the editor closes.
                    editor.ShowDialog(_mainForm);

                    // If the editor started an operation, the operations monitor is shown.
                    if (editor.OperationStarted)
                    {
                        StateEventAggregator.Publish(new ShowOperationsMonitorMessage());
                    }

                    // Published inside the using block, before the editor is disposed, and only
                    // when ShowDialog returns normally.
                    StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.MachineGroups));
                }
            }
            finally
            {
                await EndEditingAsync().ConfigureAwait(true);
            }
        }

        private async Task EditNixPatchDeploymentConfigurationAsync(EditItemMessage message)
        {
            // Same negative-SummaryId rule as the other configurations; the as cast passes null to
            // the loader when Item has another type.
            var configuration = message.SummaryId < 0 ?
                (PatchDeploymentConfiguration)message.Item :
                await MultiUserPresenter.TryLoadNixPatchDeploymentConfigurationAsync(
                    _mainForm,
                    message.Item as PatchDeploymentConfiguration).ConfigureAwait(true);

            if (configuration != null && !_editing)
            {
                BeginEditing();

                try
                {
                    // The editor gets message.Paths and a token that cannot be cancelled.
                    await NixPatchDeploymentConfigurationPresenter.EditConfigurationAsync(_mainForm, configuration, message.Paths, CancellationToken.None).ConfigureAwait(true);
                }
                finally
                {
                    await EndEditingAsync().ConfigureAwait(true);
                }
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.NixPatchDeploymentConfigurations));
            }
        }

        private async Task EditNixPatchGroupAsync(EditItemMessage message)
        {
            // A negative SummaryId uses the item as is; otherwise the group is loaded again before
            // editing.
            var group = message.SummaryId < 0 ?
                (Data.Protect.Nix.PatchGroup)message.Item :
                await MultiUserPresenter.TryLoadNixPatchGroupAsync(_mainForm, (Data.Protect.Nix.PatchGroup)message.Item).ConfigureAwait(true);

            // This path reads _editing but never sets it and never calls EndEditingAsync. Other
            // edit requests are not blocked while this editor runs, and pending change messages
            // are not processed afterwards.
            if (group != null && !_editing)
            {
                NixPatchGroupPresenter.EditPatchGroupSummary(_mainForm, group);
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.NixPatchGroups));
            }
        }

        private async Task EditNixPatchScanConfigurationAsync(EditItemMessage message)
        {
            // Loads again unless SummaryId is negative; a null result ends the method with no
            // refresh.
            var configuration = message.SummaryId < 0 ?
                (PatchScanConfiguration)message.Item :
                await MultiUserPresenter.TryLoadNixPatchScanConfigurationAsync(
                    _mainForm,
                    message.Item as PatchScanConfiguration).ConfigureAwait(true);

            if (configuration != null && !_editing)
            {
                BeginEditing();

                try
                {
                    // Passes message.Paths through; the token cannot be cancelled.
                    await NixPatchScanConfigurationPresenter.EditConfigurationAsync(_mainForm, configuration, message.Paths, CancellationToken.None).ConfigureAwait(true);
                }
                finally
                {
                    await EndEditingAsync().ConfigureAwait(true);
                }
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.NixPatchScanConfigurations));
            }
        }

        private async Task EditPatchGroupAsync(EditItemMessage message)
        {
            // A negative SummaryId uses the detail as is; otherwise the item must be a
            // PatchGroupSummary and is loaded through MultiUserPresenter.
            var patchGroup = message.SummaryId < 0 ?
                (PatchGroupDetail)message.Item :
                await MultiUserPresenter.TryLoadPatchGroupAsync(
                    _mainForm,
                    (PatchGroupSummary)message.Item).ConfigureAwait(true);

            if (patchGroup != null)
            {
                await EditPatchGroupAsync(patchGroup).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Handles both new and existing groups; the editor returns the resulting detail, or null.
        /// </summary>
        private async Task EditPatchGroupAsync(PatchGroupDetail patchGroup)
        {
            if (_editing == false)
            {
                BeginEditing();

                // Set from the incoming object before the editor runs. Example: Id 0 counts as
                // new, so a group saved during the edit is still shown afterwards.
                var newGroup = patchGroup.Id < 1;

                PatchGroupDetail details;
                try
                {
                    // An empty patch array is passed, so the editor starts with no patches added
                    // for the group.
                    details = await PatchGroupPresenter.CreatePatchGroupAsync(
                        _mainForm, 
                        patchGroup, 
                        Array.Empty<PatchBase>()).ConfigureAwait(true);
                }
                finally
                {
                    await EndEditingAsync().ConfigureAwait(true);
                }

                // A null result skips both messages. The refresh goes out with Send, not Publish.
                if (details != null)
                {
                    StateEventAggregator.Send(new RefreshItemsMessage(NamedItem.PatchGroups));

                    if (newGroup)
                    {
                        // Only new groups are shown, using the summary converted from the saved
                        // details.
                        StateEventAggregator.Publish(new ShowPatchGroupMessage(details.ConvertToSummary()));
                    }
                }
            }
        }

        private async Task EditPatchScanTemplateAsync(EditItemMessage message)
        {
            var patchScanTemplate =
                message.SummaryId < 0
                    ? (PatchScanTemplate) message.Item
                    : await MultiUserPresenter.TryLoadPatchScanTemplateAsync(
                        _mainForm,
                        message.Item as PatchScanTemplate).ConfigureAwait(true);

            if (patchScanTemplate != null && !_editing)
            {
                BeginEditing();
             
                try
                {
                    await PatchScanTemplatePresenter.EditTemplateAsync(_mainForm, patchScanTemplate, message.Paths).ConfigureAwait(true);
                }
                finally
                {
                    await EndEditingAsync().ConfigureAwait(true);
                }
                StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.PatchScanTemplates));
            }
        }

        private async Task EditPolicyAsync(EditItemMessage message)
        {
            // The policy is loaded from the message's wrapped Policy; a null result skips editing.
            var policy = await MultiUserPresenter.TryLoadPolicyAsync(_mainForm, message.Policy.Policy).ConfigureAwait(true);
            if (policy != null)
            {
                // false for deleteIfCancelInEditor: canceling an edit of an existing policy passes
                // false to the presenter.
                await EditPolicyAsync(_mainForm, false, policy).ConfigureAwait(true);
            }
        }

        private async Task EditPolicyAsync(IWin32Window owner, bool deleteIfCancelInEditor, Policy policy)
        {
            // Each edit of an existing policy creates a new controller.
            var controller = await PolicyController.CreatePolicyControllerAsync().ConfigureAwait(true);

            await EditPolicyAsync(owner, deleteIfCancelInEditor, policy, controller).ConfigureAwait(true);
        }

        private Task EditPolicyAsync(IWin32Window owner, bool deleteIfCancelInEditor, Policy policy, PolicyController controller)
        {
            // Checked here so no presenter is built when an editor is already open; the final
            // overload checks again.
            if (_editing)
            {
                return Task.CompletedTask;
            }

            return EditPolicyAsync(owner, deleteIfCancelInEditor, policy, new PolicyPresenter(controller));
        }

        /// <summary>
        /// The common end point for new and existing policies; both overload chains reach it.
        /// </summary>
        private async Task EditPolicyAsync(IWin32Window owner, bool deleteIfCancelInEditor, Policy policy, PolicyPresenter presenter)
        {
            if (_editing)
            {
                return;
            }

            BeginEditing();

            try
            {
                await presenter.EditPolicyAsync(owner, policy, deleteIfCancelInEditor).ConfigureAwait(true);

                // Refreshes the whole navigator rather than one list; skipped if the edit throws.
                RefreshNavigatorSectionsUsedByPolicies();
            }
            finally
            {
                await EndEditingAsync().ConfigureAwait(true);
            }
        }

        private async Task EditPowerStateTemplateAsync(EditItemMessage message)
        {
            if (_editing)
            {
                return;
            }

            BeginEditing();

            try
            {
                // An as cast, so another item type reaches the editor as null.
                PowerStateTemplateEditor.EditPowerTemplate(_mainForm, message.Item as PowerRebootOptionsPart);
            }
            finally
            {
                await EndEditingAsync().ConfigureAwait(true);
            }
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.PowerScheduleTemplates));
        }

        private async Task EditServicePackGroupAsync(EditItemMessage message)
        {
            // Uses the message's ServicePackGroup as is only when it is non-null with a negative
            // Id; otherwise Item is cast and loaded again.
            var servicePackGroup =
                (message.ServicePackGroup != null && message.ServicePackGroup.Id < 0) ?
                message.ServicePackGroup :
                await MultiUserPresenter.TryLoadServicePackGroupAsync(
                    _mainForm,
                    (ServicePackGroupItem)message.Item).ConfigureAwait(true);

            // Returns before setting the flag, so a missing group or an open editor leaves the
            // state unchanged.
            if (servicePackGroup == null || _editing)
            {
                return;
            }

            BeginEditing();

            try
            {
                // The wait cursor scope encloses the whole modal dialog and ends once it closes.
                using (new WaitCursor())
                {
                    using (var editor = new ServicePackGroupEditor(servicePackGroup))
                    {
                        // The modal dialog is shown inside the wait cursor scope.
                        editor.ShowDialog(_mainForm);
                    }
                }
            }
            finally
            {
                await EndEditingAsync().ConfigureAwait(true);
            }

            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.ServicePackGroups));
        }

        private async Task EditVirtualServerAsync(EditItemMessage receivedEvent)
        {
            if (_editing)
            {
                return;
            }

            BeginEditing();

            // Assigned inside the try; if the load or the edit throws, the finally block runs and
            // the exception continues, so it is never read unassigned.
            VirtualServer edited;
            try
            {
                // Uses the hypervisor when the message has one; otherwise it falls back to the
                // vCenter server.
                var inventoryService = receivedEvent.Hypervisor != null
                    ? await VirtualInventoryResolver.CreateAsync(receivedEvent.Hypervisor, CancellationToken.None).ConfigureAwait(true)
                    : await VirtualInventoryResolver.CreateAsync(receivedEvent.VCenterServer, CancellationToken.None).ConfigureAwait(true);

                // The inventory resolver is disposed once the edit returns, before the refresh
                // below.
                using (var model = inventoryService)
                {
                    // All stored servers are passed to the editor along with the resolver.
                    var virtualServers = await VirtualServerController.FindAllPersistedServersAsync(CancellationToken.None).ConfigureAwait(true);
                    edited = await VirtualSystemsPresenter.EditServerAsync(_mainForm, model, virtualServers, CancellationToken.None).ConfigureAwait(true);
                }
            }
            finally
            {
                await EndEditingAsync().ConfigureAwait(true);
            }

            // A null result skips the refresh; otherwise the inventory of the edited server alone
            // is refreshed, then the list is refreshed with Send.
            if (edited != null)
            {
                await VirtualSystemsPresenter.RefreshVirtualInventoryAsync(_mainForm, new[] { edited }, CancellationToken.None).ConfigureAwait(true);
                StateEventAggregator.Send(new RefreshItemsMessage(NamedItem.VirtualServers));
            }
        }

        /// <summary>
        /// Called from a finally block by every path that calls BeginEditing; callers await the
        /// returned task.
        /// </summary>
        private Task EndEditingAsync()
        {
            // The flag is cleared before pending change messages are processed, so a request that
            // arrives while that work is awaited is not dropped.
            _editing = false;

            return _cloudSyncPresenter.ProcessPendingChangeMessagesAsync();
        }

        private static void RefreshNavigatorSectionsUsedByPolicies()
        {
            // A policy edit can affect more than one navigator section, so the whole navigator is
            // refreshed.
            StateEventAggregator.Publish(new RefreshEntireNavigatorMessage());
        }

        private async Task RenameAppControlConfigurationAsync(RenameItemMessage receivedEvent)
        {
            // The configuration from the message is passed as is; the refresh follows whatever the
            // rename did.
            await ACConfigurationManager.RenameAsync(_mainForm, receivedEvent.ACConfiguration.Configuration).ConfigureAwait(true);
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.AppControlConfigurations));
        }

        private void ShowDuplicatePolicyNameMessage(string name)
        {
            // Shared by the copy loop's name pre-check and its two duplicate-exception handlers,
            // so all three show the same notice.
            UserPrompt.DuplicateNameNotification(_mainForm, FormResources.AgentPolicy, name);
        }

        #endregion
    }
}
