/*
 * Shows the results of a power status scan. BindAsync looks up machines by the scan's managed
 * machine ids, then swaps in the model, that machine map and a cleared error cache in one step.
 * Title, Errors and SelectMachines then read that state. The policy count comes from a policy task
 * presenter that is loaded on first use and reloaded whenever a policy group refresh message
 * arrives. SelectMachines needs BindAsync to have run first, because the machine map is null until
 * then.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews
{
    internal sealed class PowerStatusScanPresenter : SummaryPresenter, IListener<RefreshItemsMessage>
    {
        /// <summary>
        /// Static, so every instance of this presenter shares one lock.
        /// </summary>
        private static readonly object _modelLock = new object();
        private HashSet<string> _errors;
        private IReadOnlyDictionary<Int32, Machine> _machines;
        private PowerStatusScanViewModel _model;
        private PolicyTaskPresenter _taskPresenter;

        internal PowerStatusScanPresenter(SummaryView view) : base(view, null)
        {
            StateEventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Gives -1 while no model is bound.
        /// </summary>
        internal Int32 CurrentId => Model?.ScanId ?? -1;

        public HashSet<String> Errors
        {
            get
            {
                lock (_modelLock)
                {
                    // The error set is built on the first read after each bind, because BindAsync
                    // resets _errors to null. BuildErrors takes the same lock again, which works
                    // because Monitor locks are re-entrant.
                    return LazyInitializer.EnsureInitialized(ref _errors, BuildErrors);
                }
            }
        }

        private PowerStatusScanViewModel Model
        {
            get
            {
                lock (_modelLock)
                {
                    return _model;
                }
            }
        }

        internal String Title
        {
            get
            {
                lock (_modelLock)
                {
                    PowerStatusScanViewModel model = Model;

                    return String.Format(CultureInfo.CurrentCulture, FormResources.XPrefixResults_1, model == null ? String.Empty : model.Name );
                }
            }
        }

        /// <summary>
        /// Only policy group refreshes reload the task presenter, and every other item kind is
        /// ignored.
        /// </summary>
        public async void Receive(RefreshItemsMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            if (receivedEvent.NamedItem == NamedItem.PolicyGroup)
            {
                PolicyTaskPresenter policyTaskPresenter = await LoadPolicyTaskPresenterAsync().ConfigureAwait(true);

                _taskPresenter = policyTaskPresenter;
            }
        }

        internal async Task BindAsync(PowerStatusScanViewModel model, CancellationToken cancellationToken)
        {
            IReadOnlyDictionary<Int32, Machine> machines;

            if (model == null)
            {
                // A null model binds an empty map, so SelectMachines then matches nothing.
                machines = new Dictionary<Int32, Machine>();
            } 
            else
            {
                ISet<Int32> ids = model.ManagedMachineIds.ToHashSet();

                machines = await MachineController.FindMachinesWithLookupAsync(ids, StateEventAggregator.Default, cancellationToken).ConfigureAwait(true);
            }

            // All three fields are replaced under one lock, so readers never see a model paired
            // with another scan's machines or errors.
            lock (_modelLock)
            {
                _model    = model;
                _errors   = null;
                _machines = machines;
            }
        }

        internal async Task<Int32> FindPolicyCountAsync()
        {
            // The presenter loads once and is reused until a policy group refresh replaces it.
            if (_taskPresenter == null)
            {
                PolicyTaskPresenter policyTaskPresenter = await LoadPolicyTaskPresenterAsync().ConfigureAwait(true);

                _taskPresenter = policyTaskPresenter;
            }

            return _taskPresenter.PolicyCount;
        }

        internal IReadOnlyList<Machine> SelectMachines(IReadOnlyCollection<MachinePowerStatusResultItem> resultMachines)
        {
            lock (_modelLock)
            {
                var machines = new List<Machine>();

                foreach (MachinePowerStatusResultItem resultMachine in resultMachines)
                {
                    // A missing id becomes 0 and matches only if key 0 exists. Unmatched items are
                    // skipped, so result ids 3, null and 7 against a map holding 3 and 7 give two
                    // machines.
                    if (_machines.TryGetValue(resultMachine.ManagedMachineId.GetValueOrDefault(), out Machine machine))
                    {
                        machines.Add(machine);
                    }
                }

                return machines;
            }
        }

        private HashSet<String> BuildErrors()
        {
            lock (_modelLock)
            {
                // Case is ignored, so "Access denied" and "ACCESS DENIED" are kept once.
                var errors = new HashSet<String>( StringComparer.OrdinalIgnoreCase );

                if ( _model == null || _model.ContainerResolutionErrorCount == 0)
                {
                    return errors;
                }

                foreach (ContainerResolutionResultItem item in _model.ContainerResolutionErrors)
                {
                    errors.Add(item.ErrorMessage);
                }

                return errors;
            }
        }
    }
}
