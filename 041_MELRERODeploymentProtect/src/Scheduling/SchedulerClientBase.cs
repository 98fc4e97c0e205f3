/*
 * Base for per-machine scheduler clients. It holds the machine record, the name used to reach the
 * machine and an optional credential, all set at construction. Derived classes implement
 * FindTasksAsync and publish their results through the protected setters of Jobs and Logs.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Deployment.Protect.Scheduling
{
    public abstract class SchedulerClientBase
    {
        private readonly EnvelopedCmsUserCredential _credential;
        private readonly string _domain;
        private readonly ManagedMachineDetailsItem _managedMachine;
        /// <summary>
        /// Jobs and Logs start as empty arrays, so readers never see null before the first lookup.
        /// </summary>
        private IReadOnlyList<TaskItem> _jobs = System.Array.Empty<TaskItem>();
        private IReadOnlyList<LogItem> _logs = System.Array.Empty<LogItem>();

        private string _resolvedMachineName;

        /// <summary>
        /// Only managedMachine is checked, so resolvedMachineName and credential may be null.
        /// Domain is copied from the machine once, so Domain here keeps the value read at
        /// construction.
        /// </summary>
        protected SchedulerClientBase(ManagedMachineDetailsItem managedMachine, string resolvedMachineName, EnvelopedCmsUserCredential credential)
        {
            Argument.NotNull(managedMachine, nameof(managedMachine));
            
            _resolvedMachineName = resolvedMachineName;

            _domain = managedMachine.Domain;
            _managedMachine = managedMachine;
            _credential = credential;
        }

        public EnvelopedCmsUserCredential Credential => _credential;

        public string Domain => _domain;

        public IReadOnlyList<TaskItem> Jobs
        {
            get => _jobs;
            protected set => _jobs = value;
        }

        public IReadOnlyList<LogItem> Logs
        {
            get => _logs;
            protected set => _logs = value;
        }

        public ManagedMachineDetailsItem ManagedMachine => _managedMachine;

        public string ResolvedMachineName
        {
            get => _resolvedMachineName;
            protected set => _resolvedMachineName = value;
        }

        public abstract Task<IReadOnlyList<TaskItem>> FindTasksAsync(CancellationToken cancellationToken);
    }
}
