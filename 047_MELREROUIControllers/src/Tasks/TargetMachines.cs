/*
 * Holds the targets of a task as separate lists of hypervisors, machine group ids, managed
 * machines with their ids, and unscanned machines, and reads them back from Base64-encoded XML.
 * Constructors and the Bind methods fill the lists. Every path that adds a Machine also adds its
 * ManagedMachineId, so the two lists stay aligned. The two int-array properties carry the XML
 * attributes. After deserialization, LoadAsync turns bare machine ids into Machine objects through
 * MachineController when no group ids came back, and returns a freshly built instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Virtual;
using MELRERO.UI.Controllers.Machines;

namespace MELRERO.UI.Controllers.Tasks
{
    [Serializable]
    [XmlRoot("targetMachines")]
    public sealed class TargetMachines
    {
        private readonly List<Hypervisor> _hypervisors = new List<Hypervisor>();
        private readonly List<int> _machineGroupIds = new List<int>();
        private readonly List<int> _machineIds = new List<int>();
        /// <summary>
        /// Every adding path keeps this in step with _machineIds, but the ManagedMachineIds setter
        /// fills only the id list, so a deserialized instance can have ids here empty.
        /// </summary>
        private readonly List<Machine> _machines = new List<Machine>();
        /// <summary>
        /// Exposed only inside the assembly; IsEmpty and Clear look at the other lists and leave
        /// this one alone.
        /// </summary>
        private readonly List<UnscannedMachine> _unscannedMachines = new List<UnscannedMachine>();

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the instance before it
        /// calls the array setters.
        /// </summary>
        public TargetMachines()
        {
        }

        public TargetMachines(IReadOnlyCollection<Hypervisor> hypervisors)
        {
            Argument.NotNull(hypervisors, nameof(hypervisors));

            // 'AddRange' copies in contents, vs referencing directly.
            _hypervisors.AddRange(hypervisors);
        }

        public TargetMachines(int machineGroupId)
        {
            _machineGroupIds.Add(machineGroupId);
        }

        public TargetMachines(IReadOnlyCollection<int> machineGroupIds)
        {
            Argument.NotNull(machineGroupIds, nameof(machineGroupIds));

            _machineGroupIds.AddRange(machineGroupIds);
        }

        /// <summary>
        /// Chains to the Machine constructor first, so machines and their ids are recorded before
        /// the group ids; unlike the other two arguments, a null unscannedMachines is accepted and
        /// adds nothing.
        /// </summary>
        public TargetMachines(
            IReadOnlyCollection<int> machineGroupIds,
            IReadOnlyCollection<Machine> managedMachines,
            IEnumerable<UnscannedMachine> unscannedMachines)
            : this(managedMachines)
        {
            Argument.NotNull(machineGroupIds, nameof(machineGroupIds));

            _machineGroupIds.AddRange(machineGroupIds);

            if (unscannedMachines != null)
            {
                _unscannedMachines.AddRange(unscannedMachines);
            }
        }

        /// <summary>
        /// Both lists are filled in the same order, so _machineIds[i] is the ManagedMachineId of
        /// _machines[i].
        /// </summary>
        public TargetMachines(IReadOnlyCollection<Machine> machines)
        {
            Argument.NotNull(machines, nameof(machines));

            // 'AddRange' copies in contents, vs referencing directly.
            _machines.AddRange(machines);

            foreach (var machine in machines)
            {
                _machineIds.Add(machine.ManagedMachineId);
            }
        }

        public TargetMachines(IReadOnlyCollection<UnscannedMachine> machines)
        {
            Argument.NotNull(machines, nameof(machines));

            // 'AddRange' copies in contents, vs referencing directly.
            _unscannedMachines.AddRange(machines);
        }

        internal TargetMachines(Machine machine)
        {
            Argument.NotNull(machine, nameof(machine));

            _machines.Add(machine);
            _machineIds.Add(machine.ManagedMachineId);
        }

        public IReadOnlyList<Hypervisor> Hypervisors => _hypervisors;

        /// <summary>
        /// Machine ids without Machine objects and unscanned machines do not count here, so an
        /// instance deserialized with only ids reads as empty until LoadAsync resolves them.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return _machineGroupIds.Count == 0 && _machines.Count == 0 && _hypervisors.Count == 0;
            }
        }

        [XmlArray("machineGroupIds")]
        [XmlArrayItem("machineGroupId", typeof(int))]
        public int[] MachineGroupIds
        {
            // Returns a copy, so changing the array does not change the list.
            get { return _machineGroupIds.ToArray(); }
            set
            {
                // Allowing set to appease the XML deserializer.
                _machineGroupIds.Clear();
                // A null value makes AddRange throw after the list has already been cleared.
                _machineGroupIds.AddRange(value);
            }
        }

        public IReadOnlyList<Machine> Machines => _machines;

        [XmlArray("managedMachineIds")]
        [XmlArrayItem("managedMachineId", typeof(int))]
        public int[] ManagedMachineIds
        {
            get { return _machineIds.ToArray(); }
            set
            {
                // Allowing set to appease the XML deserializer.
                _machineIds.Clear();
                _machineIds.AddRange(value);
            }
        }

        internal IReadOnlyList<UnscannedMachine> UnscannedMachines => _unscannedMachines;

        /// <summary>
        /// Adds to both lists like the Machine constructors do; the same machine can be added
        /// twice, since duplicates are not checked.
        /// </summary>
        public void BindMachine(Machine machine)
        {
            Argument.NotNull(machine, nameof(machine));

            _machines.Add(machine);
            _machineIds.Add(machine.ManagedMachineId);
        }

        public void BindMachineGroup(int machineGroupId)
        {
            _machineGroupIds.Add(machineGroupId);
        }

        /// <summary>
        /// Resets groups, ids, hypervisors and machines; unscanned machines are kept.
        /// </summary>
        public void Clear()
        {
            _machineGroupIds.Clear();
            _machineIds.Clear();
            _hypervisors.Clear();
            _machines.Clear();
        }

        /// <summary>
        /// serializedContent must be Base64 text, or Convert.FromBase64String throws
        /// FormatException; the read-only stream is disposed only after the awaited load completes.
        /// </summary>
        public static async Task<TargetMachines> LoadAsync(
            string serializedContent,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            using (var stream = new MemoryStream(Convert.FromBase64String(serializedContent), false))
            {
                return await LoadAsync(stream, eventAggregator, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        internal static async Task<TargetMachines> LoadAsync(
            IEnumerable<int> managedMachineIds,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // ToHashSet drops duplicate ids before the lookup, and the instance holds only the
            // machines the lookup returns.
            var managedMachines = await MachineController.FindMachinesAsync(managedMachineIds.ToHashSet(), eventAggregator, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            return new TargetMachines(managedMachines);
        }

        private static async Task<TargetMachines> LoadAsync(
            Stream stream,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            var s = new XmlSerializer(typeof(TargetMachines));
            TargetMachines targetMachines;

            // A null XmlResolver stops the reader from resolving external resources such as DTDs
            // or entities referenced by the content.
            using (var reader = XmlReader.Create(stream, new XmlReaderSettings { XmlResolver = null }))
            {
                targetMachines = (TargetMachines)s.Deserialize(reader);
            }

            // Resolution runs only when the XML carried machine ids but no group ids. For example,
            // ids {3, 7} with no groups fetches those machines and replaces the deserialized
            // instance. With any group id present, the ids are kept but no Machine objects are
            // loaded.
            if (targetMachines._machineGroupIds.Count == 0 && targetMachines._machines.Count == 0 && targetMachines._machineIds.Count > 0)
            {
                var managedMachines = await MachineController.FindMachinesAsync(targetMachines._machineIds.ToHashSet(), eventAggregator, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                // The new instance rebuilds _machineIds from the returned machines rather than
                // from the XML ids.
                targetMachines = new TargetMachines(managedMachines);
            }

            return targetMachines;
        }
    }
}
