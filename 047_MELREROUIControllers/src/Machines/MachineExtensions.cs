using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Machines;
using MELRERO.Engines.MachineResolver;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.UI.Controllers.Machines
{
    public static class MachineExtensions
    {
        /// <summary>
        /// Unknown is grouped with Windows, so a machine whose OS was never detected takes the
        /// Windows path.
        /// </summary>
        public static bool IsWindowsOrUnknownMachine(this Machine machine)
        {
            Argument.NotNull(machine, nameof(machine));
            return machine.OperatingSystemTypeValue is Engines.OSType.Windows
                                                    or Engines.OSType.Unknown;
        }

        /// <summary>
        /// The resolve work is pushed onto the default scheduler. This keeps the awaits inside
        /// ResolveInternalAsync off the UI thread, where they must not run.
        /// </summary>
        public static Task<TargetMachineResolverResults> ResolveAsync(this Machine machine,
                                                                      CancellationToken cancellationToken)
        {
            Argument.NotNull(machine, nameof(machine));

            return ThreadingExtensions.RunOnDefaultAsync(() => ResolveInternalAsync(machine, cancellationToken));
        }

        public static IReadOnlyList<MachineSummary> ToMachineSummaries(this IEnumerable<Machine> machines)
        {
            Argument.NotNull(machines, nameof(machines));
            // Takes each machine's Summary without copying or filtering. The order of the input is
            // kept.
            return machines.Select(machine => machine.Summary).AsReadOnlyList();
        }

        /// <summary>
        /// Upcasts a collection of client side summaries to the intermediate Machine classes.
        /// These Machine classes will automatically calculate some common properties based on
        /// the OS type.
        /// These summaries are client-side - they should NEVER be sent to the server.
        /// </summary>
        /// <param name="machines">The summaries to upcast.</param>
        /// <param name="nixPatchCatalog">The NixPatchCatalog to populate the machine object with.</param>
        /// <returns>The upcasted Machine objects.</returns>
        internal static IReadOnlyList<Machine> ToMachines(this IEnumerable<MachineSummary> machines,
                                                          NixPatchCatalog nixPatchCatalog)
        {
            // No null check is made here, unlike the public helpers in this class.
            return machines.Select(summary => Machine.Create(summary, nixPatchCatalog)).AsReadOnlyList();
        }

        /// <summary>
        /// Resolves the specified <paramref name="machine"/>.
        /// These <see cref="Task"/>s should never be awaited on a UI thread.
        /// </summary>
        private static async Task<TargetMachineResolverResults> ResolveInternalAsync(Machine machine,
                                                                                     CancellationToken cancellationToken)
        {
            // The default credential is fetched first, because creating the resolver needs it.
            EnvelopedCmsUserCredential cmsCredential = await CredentialController.Create()
                                                                                 .FindDefaultCredentialAsync(cancellationToken)
                                                                                 .ConfigureAwait(false);

            // The resolver works on a target set, so the single machine is wrapped in one.
            TargetMachines targetMachines = new TargetMachines(machine);

            TargetMachineResolver targetMachineResolver = await TargetMachineResolver.CreateAsync(targetMachines,
                                                                                                  cmsCredential,
                                                                                                  cancellationToken)
                                                                                      .ConfigureAwait(false);

            // The false argument is passed through unchanged. ConfigureAwait(false) keeps the
            // continuation off the caller's context.
            return await targetMachineResolver.ResolveAsync(false, cancellationToken).ConfigureAwait(false);
        }
    }
}
