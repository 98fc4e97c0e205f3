using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.ComponentModel;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Protect.ServicePacks;
using MELRERO.Data.Services;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms {
  /// <summary>
  ///   This is a view-independent presenter for one or more dockable forms which may be open across multiple databases.
  /// </summary>
  internal static class MultiUserPresenter {

    /// <summary>
    ///   Loads patch deployment template asynchronously.
    /// </summary>
    /// <param name="owner"> Window where dialog will be shown. </param>
    /// <param name="summary"> Summary with the identifier of the Patch Deployment Template selected in the UI. </param>
    internal static Task<PatchDeployTemplate> TryLoadDeployTemplateAsync(IWin32Window owner,
      PatchDeployTemplate summary) {
      // The lookup task is already running before TryLoadItemAsync checks its arguments, so the
      // lookup still happens even if the title check throws.
      return TryLoadItemAsync(owner, FormResources.PatchDeploymentTemplateTitle, NamedItem.DeployTemplateController,
        summary,
        DeploymentTemplatesController.FindDeployTemplateAsync(summary.UniqueId, CancellationToken.None));
    }

    /// <summary>
    ///   Loads machine group details asynchronously.
    /// </summary>
    /// <param name="owner"> Window where dialog will be shown. </param>
    /// <param name="summary"> Summary with the identifier of the Machine Group selected in the UI. </param>
    /// <param name="cancellationToken"> Cancellation token. </param>
    internal static Task<ManagedGroupDetails> TryLoadMachineGroupAsync(IWin32Window owner,
      ManagedGroupSummary summary, CancellationToken cancellationToken) {
      return TryLoadItemAsync(owner, FormResources.MachineGroup, NamedItem.MachineGroupController, summary,
        MachineGroupController.FindDetailsByIdAsync(summary.Id, cancellationToken));
    }

    /// <summary>
    ///   Loads Nix patch deployment configuration asynchronously.
    /// </summary>
    /// <param name="owner"> Window where dialog will be shown. </param>
    /// <param name="configuration"> Configuration with the identifier of the Patch Deployment Configuration selected in the UI. </param>
    internal static Task<PatchDeploymentConfiguration> TryLoadNixPatchDeploymentConfigurationAsync(IWin32Window owner,
      PatchDeploymentConfiguration configuration) {
      return TryLoadItemAsync(owner, FormResources.NixPatchDeploymentConfigurationTitle,
        NamedItem.NixPatchDeploymentConfigurationController, configuration,
        PatchDeploymentConfigurationController.FindAsync(configuration.UniqueId, CancellationToken.None));
    }

    /// <summary>
    ///   Loads Nix patch group asynchronously.
    /// </summary>
    /// <param name="owner"> Window where dialog will be shown. </param>
    /// <param name="group"> Group with the identifier of the Patch Group selected in the UI. </param>
    internal static Task<PatchGroup> TryLoadNixPatchGroupAsync(IWin32Window owner, PatchGroup group) {
      return TryLoadItemAsync(owner, FormResources.NixPatchGroupTitle, NamedItem.NixPatchGroupController, group,
        MELRERO.UI.Controllers.Nix.PatchGroupController.FindPatchGroupAsync(group.Id));
    }

    /// <summary>
    ///   Loads Nix patch scan configuration asynchronously.
    /// </summary>
    /// <param name="owner"> Window where dialog will be shown. </param>
    /// <param name="configuration"> Configuration with the identifier of the Patch Scan Configuration selected in the UI. </param>
    internal static Task<PatchScanConfiguration> TryLoadNixPatchScanConfigurationAsync(IWin32Window owner,
      PatchScanConfiguration configuration) {
      return TryLoadItemAsync(owner, FormResources.NixPatchScanConfiguration,
        NamedItem.NixPatchScanConfigurationController, configuration,
        NixPatchScanConfigurationController.FindAsync(configuration.Uid));
    }

    /// <summary>
    ///   Loads patch group asynchronously.
    /// </summary>
    /// <param name="owner"> Window where dialog will be shown. </param>
    /// <param name="summary"> Summary with the identifier of the Patch Group selected in the UI. </param>
    internal static Task<PatchGroupDetail> TryLoadPatchGroupAsync(IWin32Window owner, PatchGroupSummary summary) {
      return TryLoadItemAsync(owner, FormResources.PatchGroupText, NamedItem.PatchGroupController, summary,
        MELRERO.UI.Controllers.Patches.PatchGroupController.FindPatchGroupAsync(summary.Id));
    }

    /// <summary>
    ///   Loads patch scan template asynchronously.
    /// </summary>
    /// <param name="owner"> Window where dialog will be shown. </param>
    /// <param name="summary"> Summary with the identifier of the Patch Scan Template selected in the UI. </param>
    internal static Task<PatchScanTemplate> TryLoadPatchScanTemplateAsync(IWin32Window owner,
      PatchScanTemplate summary) {
      return TryLoadItemAsync(owner, FormResources.ScanTemplate, NamedItem.ScanPatchTemplateController, summary,
        PatchScanTemplateController.FindAsync(summary.Uid));
    }

    /// <summary>
    ///   Loads Policy asynchronously.
    /// </summary>
    /// <param name="owner"> Window where dialog will be shown. </param>
    /// <param name="policy"> Policy with the identifier of the Policy selected in the UI. </param>
    internal static Task<Policy> TryLoadPolicyAsync(IWin32Window owner, Policy policy) {
      return TryLoadItemAsync(owner, FormResources.AgentPolicy, NamedItem.PolicyController, policy,
        PolicyController.FindPolicyAsync(policy.Uid));
    }

    /// <summary>
    ///   Loads Product Level Group asynchronously.
    /// </summary>
    /// <param name="owner"> Window where dialog will be shown. </param>
    /// <param name="summary"> Summary with the identifier of the Product Level Group selected in the UI. </param>
    internal static Task<ServicePackGroup> TryLoadServicePackGroupAsync(IWin32Window owner, ServicePackGroupItem summary) {
      return TryLoadItemAsync(owner, FormResources.ProductLevelGroup, NamedItem.ServicePackGroupController, summary,
        ServicePackGroupController.FindAsync(summary.Id));
    }

    /// <summary>
    /// Returns false after showing a prompt for duplicate-name, stale-data and in-use failures. Any
    /// other exception reaches the caller.
    /// </summary>
    internal static bool TrySave(IWin32Window owner, Action saveMethod,
      [Localizable(true)] string entityTypeSingular, [Localizable(true)] string entityName) {
      if (string.IsNullOrWhiteSpace(entityTypeSingular)) {
        throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
            FormResources.CannotBeAllWhitespace_1, "entityTypeSingular"),
          "entityTypeSingular");
      }

      try {
        // saveMethod is not null-checked; a null value throws NullReferenceException, which none
        // of the filters below catch.
        saveMethod();
        return true;
      } catch (Exception ex) when (ex is DuplicateKeyException || ex is DuplicatePolicyNameException) {
        Trace.Out().Warning("{0}", ex.Message);
        UserPrompt.DuplicateNameNotification(owner, entityTypeSingular, entityName);
        return false;
      } catch (Exception ex) when (ex is NoRowsAffectedException || ex is StaleDataException || ex is NotFoundException) {
        Trace.Out().Warning("{0}", ex.Message);
        UserPrompt.StaleVersionNotification(owner, entityTypeSingular, entityName);
        return false;
      } catch (Exception ex) when (ex is StatementConflictException || ex is EntityInUseException) {
        Trace.Out().Warning("{0}", ex.Message);
        UserPrompt.ConstraintNotification(owner, entityTypeSingular, entityName);
        return false;
      }
    }

    /// <summary>
    /// This is the asynchronous form of TrySave, with the extra rule that entityName must not be
    /// null or whitespace.
    /// </summary>
    internal static async Task<bool> TrySaveAsync(this IWin32Window owner, Func<Task> saveMethod,
      [Localizable(true)] string entityTypeSingular, [Localizable(true)] string entityName) {
      if (string.IsNullOrWhiteSpace(entityTypeSingular)) {
        throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
            FormResources.CannotBeAllWhitespace_1, "entityTypeSingular"),
          "entityTypeSingular");
      }

      Argument.NotNull(entityName, "entityName");
      if (string.IsNullOrWhiteSpace(entityName)) {
        throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
            FormResources.CannotBeAllWhitespace_1, "entityName"),
          "entityName");
      }

      try {
        // The continuation resumes on the UI thread, because the prompts below need it.
        await saveMethod().ConfigureAwait(true);
        return true;
      } catch (Exception ex) when (ex is DuplicateKeyException || ex is DuplicatePolicyNameException) {
        Trace.Out().Warning("{0}", ex.Message);
        UserPrompt.DuplicateNameNotification(owner, entityTypeSingular, entityName);
        return false;
      } catch (Exception ex) when (ex is NoRowsAffectedException || ex is StaleDataException || ex is NotFoundException) {
        Trace.Out().Warning("{0}", ex.Message);
        UserPrompt.StaleVersionNotification(owner, entityTypeSingular, entityName);
        return false;
      } catch (Exception ex) when (ex is StatementConflictException || ex is EntityInUseException) {
        Trace.Out().Warning("{0}", ex.Message);
        UserPrompt.ConstraintNotification(owner, entityTypeSingular, entityName);
        return false;
      }
    }

    /// <summary>
    /// Swallows the same failures as TrySaveAsync without prompting, so the caller only sees false.
    /// </summary>
    internal static async Task<bool> TrySaveNoPromptAsync(Func<Task> saveMethod) {
      try {
        await saveMethod().ConfigureAwait(true);
        return true;
      } catch (Exception ex) when
      (ex is DuplicateKeyException || ex is DuplicatePolicyNameException || ex is NoRowsAffectedException ||
       ex is StaleDataException || ex is StatementConflictException || ex is EntityInUseException || ex is NotFoundException) {
        Trace.Out().Warning("{0}", ex.Message);
        return false;
      }
    }

    /// <summary>
    /// Maps the outcome to the next step. A success closes the form. A duplicate name or a conflict
    /// keeps it open for editing. A stale version lets the user discard and close.
    /// </summary>
    internal static async Task<Operation> TrySaveWithOptionAsync(IWin32Window owner, Func<Task> saveMethod,
      [Localizable(true)] string entityTypeSingular, [Localizable(true)] string entityName) {
      if (string.IsNullOrWhiteSpace(entityTypeSingular)) {
        throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
            FormResources.CannotBeAllWhitespace_1, "entityTypeSingular"),
          "entityTypeSingular");
      }

      Argument.NotNull(entityName, "entityName");
      if (string.IsNullOrWhiteSpace(entityName)) {
        throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
            FormResources.CannotBeAllWhitespace_1, "entityName"),
          "entityName");
      }

      try {
        await saveMethod().ConfigureAwait(true);
        return Operation.SaveAndClose;
      } catch (Exception ex) when (ex is DuplicateKeyException || ex is DuplicatePolicyNameException) {
        Trace.Out().Warning("{0}", ex.Message);
        UserPrompt.DuplicateNameNotification(owner, entityTypeSingular, entityName);
        return Operation.Save;
      } catch (Exception ex) when (ex is NoRowsAffectedException || ex is StaleDataException || ex is NotFoundException) {
        Trace.Out().Warning("{0}", ex.Message);
        // OK means the user chose to drop their changes. Any other result keeps the editor open.
        return UserPrompt.StaleVersionWithOption(owner, entityTypeSingular) == DialogResult.OK
          ? Operation.DiscardAndClose
          : Operation.Save;
      } catch (Exception ex) when (ex is StatementConflictException || ex is EntityInUseException) {
        Trace.Out().Warning("{0}", ex.Message);
        UserPrompt.ConstraintNotification(owner, entityTypeSingular, entityName);
        return Operation.Save;
      }
    }

    /// <summary>
    ///   Common, generic logic for loading an item from a given owner, name and task.
    /// </summary>
    private static async Task<TItem> TryLoadItemAsync<TItem>(IWin32Window owner, string entityTypeSingular,
      NamedItem group, INamedEntity summary, Task<TItem> loadItemFromSummary)
      where TItem : class {
      if (string.IsNullOrWhiteSpace(entityTypeSingular)) {
        throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
            FormResources.CannotBeAllWhitespace_1, "entityTypeSingular"),
          "entityTypeSingular");
      }

      // The wait cursor covers only the load; it is restored before the deleted-item prompt
      // appears.
      using (new WaitCursor()) {
        TItem item = await loadItemFromSummary.ConfigureAwait(true);
        // A null result is taken to mean the item was deleted since the list was shown.
        if (item != null) {
          return item;
        }
      }

      UserPrompt.DeletedItemNotification(owner, entityTypeSingular, summary.Name);
      // Asks the views for this item type to reload, so the deleted entry drops out of their
      // lists.
      StateEventAggregator.Publish(new RefreshItemsMessage(group));
      return null;
    }
  } // End class MultiUserPresenter
} // End namespace MELRERO.Protect.Forms
