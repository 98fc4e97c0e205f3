/*
 * Describes one capability of a policy: its name plus lists of data item writers, engine metadata,
 * implicit operations and schedules, scheduled tasks, tasks and custom result routes. The
 * constructors validate every input and copy each sequence into a private list, so later changes
 * to the caller's sequences do not reach the capability. Subclasses can replace some of the lists
 * through the protected Update methods, and readers see the lists through read-only properties.
 * FromPolicyFragment and ToPolicyFragment hand the work to PolicyFragmentCapability, turning a
 * stream into a capability and a capability into a stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// The constructors are protected, so instances come from subclasses or from
    /// FromPolicyFragment.
    /// </summary>
    public class Capability
    {
        private readonly string _capabilityName;

        private readonly List<ResultRoute> _customResultRoutes;

        private readonly List<PolicyDataItemWriter> _dataItems;

        private readonly List<EngineInfo> _engineMetadata;

        private readonly List<Operation> _implicitOperations;

        private readonly List<ScheduleItem> _implicitSchedules;

        /// <summary>
        /// No Update method exists for this list or for _tasks, so their contents are fixed once
        /// the constructor finishes.
        /// </summary>
        private readonly List<ScheduleItem> _scheduledTasks;

        private readonly List<Operation> _tasks;

        /// <summary>
        /// This overload passes an empty route array, so CustomResultRoutes starts out empty.
        /// </summary>
        protected Capability(string capabilityName, IEnumerable<PolicyDataItemWriter> dataItems, IEnumerable<EngineInfo> engineMetadata, IEnumerable<Operation> implicitOperations, IEnumerable<ScheduleItem> implicitSchedules, IEnumerable<ScheduleItem> scheduledTasks, IEnumerable<Operation> tasks)
            : this(capabilityName, dataItems, engineMetadata, implicitOperations, implicitSchedules, scheduledTasks, tasks, Array.Empty<ResultRoute>())
        {
        }

        protected Capability(string capabilityName, IEnumerable<PolicyDataItemWriter> dataItems, IEnumerable<EngineInfo> engineMetadata, IEnumerable<Operation> implicitOperations, IEnumerable<ScheduleItem> implicitSchedules, IEnumerable<ScheduleItem> scheduledTasks, IEnumerable<Operation> tasks, IEnumerable<ResultRoute> resultRoutes)
        {
            // capabilityName must be non-null and non-empty. Each sequence only has to be
            // non-null, so empty lists are accepted.
            MELRERO.Core.Argument.NotNullOrEmpty(capabilityName, "capabilityName");
            MELRERO.Core.Argument.NotNull(dataItems, "dataItems");
            MELRERO.Core.Argument.NotNull(engineMetadata, "engineMetadata");
            MELRERO.Core.Argument.NotNull(implicitOperations, "implicitOperations");
            MELRERO.Core.Argument.NotNull(implicitSchedules, "implicitSchedules");
            MELRERO.Core.Argument.NotNull(scheduledTasks, "scheduledTasks");
            MELRERO.Core.Argument.NotNull(tasks, "tasks");
            MELRERO.Core.Argument.NotNull(resultRoutes, "resultRoutes");
            this._capabilityName = capabilityName;
            // ToList enumerates each sequence once and copies it, so a lazy query passed in runs
            // here and later changes to its source are not seen.
            this._dataItems = dataItems.ToList();
            this._engineMetadata = engineMetadata.ToList();
            this._implicitOperations = implicitOperations.ToList();
            this._implicitSchedules = implicitSchedules.ToList();
            this._scheduledTasks = scheduledTasks.ToList();
            this._tasks = tasks.ToList();
            this._customResultRoutes = resultRoutes.ToList();
        }

        public string CapabilityName => _capabilityName;

        /// <summary>
        /// Each property returns the backing list itself, so a caller holding the view sees later
        /// replacements made by the Update methods.
        /// </summary>
        public IReadOnlyList<ResultRoute> CustomResultRoutes => _customResultRoutes;

        public IReadOnlyList<PolicyDataItemWriter> DataItems => _dataItems;

        public IReadOnlyList<EngineInfo> EngineInformation => _engineMetadata;

        public IReadOnlyList<Operation> ImplicitOperations => _implicitOperations;

        public IReadOnlyList<ScheduleItem> ImplicitScheduledOperations => _implicitSchedules;

        public IReadOnlyList<ScheduleItem> ScheduledTasks => _scheduledTasks;

        public IReadOnlyList<Operation> Tasks => _tasks;

        /// <summary>
        /// Only null is rejected here; the concrete type returned is whatever
        /// PolicyFragmentCapability builds from the stream.
        /// </summary>
        public static Capability FromPolicyFragment(Stream fragment)
        {
            MELRERO.Core.Argument.NotNull(fragment, "fragment");
            return PolicyFragmentCapability.ReadPolicyFragment(fragment);
        }

        public Stream ToPolicyFragment()
        {
            // The caller owns the returned stream and must dispose it.
            MemoryStream memoryStream = new MemoryStream();
            try
            {
                PolicyFragmentCapability.WritePolicyFragment(memoryStream, this);
                // Without this rewind the caller would start reading at the end of the written
                // data and get nothing.
                memoryStream.Seek(0L, SeekOrigin.Begin);
                return memoryStream;
            }
            catch (Exception)
            {
                // On failure the buffer is disposed before rethrowing, so no half-written stream
                // escapes; throw; keeps the original stack trace.
                memoryStream.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Replaces the contents in place with Clear and then AddRange, so existing
        /// CustomResultRoutes views show the new routes. An exception while enumerating
        /// customRoutes leaves the list cleared or partly filled.
        /// </summary>
        protected void UpdateCustomResultRoutes(IEnumerable<ResultRoute> customRoutes)
        {
            MELRERO.Core.Argument.NotNull(customRoutes, "customRoutes");
            this._customResultRoutes.Clear();
            this._customResultRoutes.AddRange(customRoutes);
        }

        /// <summary>
        /// This and the following Update methods follow the same clear-then-refill pattern on the
        /// same list instance.
        /// </summary>
        protected void UpdateDataItems(IEnumerable<PolicyDataItemWriter> dataItems)
        {
            MELRERO.Core.Argument.NotNull(dataItems, "dataItems");
            this._dataItems.Clear();
            this._dataItems.AddRange(dataItems);
        }

        protected void UpdateEngineMetadata(IEnumerable<EngineInfo> engineMetadata)
        {
            MELRERO.Core.Argument.NotNull(engineMetadata, "engineMetadata");
            this._engineMetadata.Clear();
            this._engineMetadata.AddRange(engineMetadata);
        }

        protected void UpdateImplicitOperations(IEnumerable<Operation> operations)
        {
            MELRERO.Core.Argument.NotNull(operations, "operations");
            this._implicitOperations.Clear();
            this._implicitOperations.AddRange(operations);
        }

        protected void UpdateImplicitSchedules(IEnumerable<ScheduleItem> schedules)
        {
            MELRERO.Core.Argument.NotNull(schedules, "schedules");
            this._implicitSchedules.Clear();
            this._implicitSchedules.AddRange(schedules);
        }
    }
}
