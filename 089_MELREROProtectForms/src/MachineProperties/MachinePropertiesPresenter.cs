/*
 * Opens property editing for a selection of machines, using a single-machine editor or a bulk
 * dialog depending on how many are selected. For a bulk edit, the static entry point loads details
 * for every selected id and the email recipients, wraps them in a presenter, and hands that
 * presenter to the dialog. The dialog can then call SaveAsync to apply one set of common
 * properties to all managed machines. UpdateLocalCacheAsync replaces the presenter's machine list
 * with freshly loaded state, so later saves use the refreshed list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Threading.Tasks;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Emails;
using MELRERO.Data.Protect.Machines;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;
using MELRERO.UI.Controllers;
using Machine = MELRERO.UI.Controllers.Machines.Machine;


namespace MELRERO.Protect.Forms.MachineProperties
{
   internal sealed class MachinePropertiesPresenter
   {

      readonly IReadOnlyList<ManagedMachineDetails> _details;

      readonly IReadOnlyList<EmailRecipient> _emailRecipients;

      internal IReadOnlyList<EmailRecipient> EmailRecipients
      {
         get
         {
            return _emailRecipients;
         }
      }

      /// <summary>
      /// Not readonly because UpdateLocalCacheAsync swaps in a refreshed list.
      /// </summary>
      IReadOnlyList<Machine> _machines;

      internal IReadOnlyList<ManagedMachineDetails> MachineDetails
      {
         get
         {
            return _details;
         }
      }

      internal IReadOnlyList<Machine> Machines
      {
         get
         {
            return _machines;
         }
      }

      /// <summary>
      /// Machines with a ManagedMachineId of zero or less are dropped, so Machines may be shorter
      /// than the input; details and recipients are kept as given.
      /// </summary>
      internal MachinePropertiesPresenter(IReadOnlyCollection<Machine> machines, IReadOnlyList<ManagedMachineDetails> details, IReadOnlyList<EmailRecipient> emailRecipients)
      {
         _machines = machines.Where(m => m.ManagedMachineId > 0).ToArray();
         _details = details;
         _emailRecipients = emailRecipients;
      }


      internal static async Task EditMachinePropertiesAsync(IWin32Window owner, IReadOnlyCollection<Machine> machines, int schedulerPort)
      {
         if (machines.Count == 0) {
            Trace.Out().Information("No machines to edit");
            return;
         }

         // A single machine that is not managed matches neither branch, so nothing is shown.
         if (machines.Count == 1) {
            Machine machine = machines.First();
            if (machine.ManagedMachineId > 0) {
               ManagedMachineDetails details = await MachineController.FindDetailsAsync(machine.ManagedMachineId, CancellationToken.None).ConfigureAwait(true);

               if (details == null) {
                  Trace.Out().Information("No details to edit");
                  return;
               }

               using (MachinePropertiesEditor view = new MachinePropertiesEditor(machine, details)) {
                  view.ShowEditor(owner, schedulerPort);
                  // Runs after the editor closes, so the machine picks up whatever the editor
                  // saved. ConfigureAwait(true) keeps the continuations on the UI thread, where
                  // the editor and dialog windows are created.
                  await machine.RefreshAsync(StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);
               }
            }
         }
         else {
            // Ids come from every selected machine here; the presenter's constructor does the
            // filtering.
            IReadOnlyList<ManagedMachineDetails> details = await MachineController.GetDetailsAsync(machines.Select(m => m.ManagedMachineId).ToArray()).ConfigureAwait(true);
            if (details.Count == 0) {
               Trace.Out().Information("No details to edit");
               return;
            }

            IList<EmailRecipient> emailRecipients = await RecipientController.FindEmailRecipientsAsync().ConfigureAwait(true);

            using (BulkMachinePropertiesEditor dlg = new BulkMachinePropertiesEditor(new MachinePropertiesPresenter(machines, details, emailRecipients.AsReadOnlyList()))) {
               dlg.ShowDialog(owner);
            }
         }
      }
   

      internal Task SaveAsync(ManagedMachineDetails machineDetails, MachinePropertyBulkUpdateSpec machinePropertyBulkUpdateSpec, CancellationToken cancellationToken)
      {
         int[] keys = _machines.Select(m => m.ManagedMachineId).ToArray();
         // Only hosted virtual machines with a known VM id contribute, and Distinct collapses
         // repeats: two machines both on VM 7 give vmIds of [7].
         int[] vmIds = _machines.Where(m => m.IsHostedVirtualMachine && m.VirtualMachineId.HasValue).Select(m => m.VirtualMachineId.Value).Distinct().ToArray();

         return MachineController.BulkUpdateCommonPropertiesAsync(keys, vmIds, machineDetails, machinePropertyBulkUpdateSpec, cancellationToken);
      }


      internal async Task UpdateLocalCacheAsync(CancellationToken cancellationToken)
      {
         IReadOnlyList<Machine> machines = await MachineController.SelectLatestMachineInformationAsync(_machines, StateEventAggregator.Default, cancellationToken).ConfigureAwait(true);
         _machines = machines;
      }

   }
}
