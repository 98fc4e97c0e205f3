using System;
using System.ComponentModel;
using System.Configuration;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core.Configuration;
using MELRERO.Core.Messaging;
using MELRERO.Host;
using MELRERO.Host.Configuration;

namespace MELRERO.ServiceHost {

    /// <summary>
    /// Represents the service host.
    /// </summary>
    internal sealed class Host : ServiceBase {

        /// <summary>
        /// The default constructor.
        /// </summary>
        internal Host() {
            _componentMgr = new ComponentManager(new HostRuntime());

            InitializeComponent();
        }

        /// <summary>
        /// Starts the service.
        /// </summary>
        /// <param name="args">The program arguments.</param>
        internal void StartService(String[] args) {
            OnStart(args);
        }

        /// <summary>
        /// Stops the service.
        /// </summary>
        internal void StopService() {
            OnStop();
        }

        /// <inheritdoc/>
        protected override void OnShutdown() {
            Trace.Out().Information("Service '{0}' is shutting down.", ServiceName);
            // Shutdown reuses the stop path so components also get their timeout when the system
            // goes down.
            StopServiceImpl();
        }

        /// <inheritdoc/>
        protected override void OnStart(String[] args) {
            Trace.Out().Information("Service '{0}' is starting with {1} argument(s).", ServiceName, args.Length);

            // register services common for host itself and optionally its components
            _componentMgr.Host.AddService<IEventAggregator>(EventAggregator.CreateDefault());
            _componentMgr.Host.AddService(new HostEnvironment(args));
            _componentMgr.LoadFromConfiguration();

            // if the host was asked to stop and we are still running in another thread
            if (_cts.IsCancellationRequested) {
                return;
            }

#pragma warning disable CS4014
            // Fire and forget so OnStart returns quickly to the service control manager;
            // components start in the background and failures surface only through the unobserved
            // task handler.
            Task.Run(StartComponentsAsync);
#pragma warning restore CS4014
        }

        /// <inheritdoc/>
        protected override void OnStop() {
            Trace.Out().Information("Service '{0}' is stopping.", ServiceName);
            StopServiceImpl();
        }

        /// <summary>
        /// Runs on a thread-pool thread; the lock is held for the whole start so a stop cannot
        /// interleave.
        /// </summary>
        private async Task StartComponentsAsync() {
            // wait until the lock is acquired or the system shuts down/stops while waiting for a lock
            try {
                // The semaphore serializes start and stop, so stopping waits until StartAllAsync
                // has returned before StopAllAsync runs.
                await _componentMgrLock.WaitAsync(_cts.Token).ConfigureAwait(continueOnCapturedContext: false);
            }
            catch (OperationCanceledException) {
                Trace.Out().Information("Waiting for a lock was canceled due to service stop/shutdown.");
                return;
            }

            // load and start all components
            try {
                await _componentMgr.StartAllAsync(_cts.Token).ConfigureAwait(continueOnCapturedContext: false);
            }
            catch (OperationCanceledException) {
                Trace.Out().Information("Start of components was canceled due to service stop/shutdown.");
            }
            finally {
                // Released even on failure or cancellation, otherwise the blocking wait in
                // StopServiceImpl would never return.
                _componentMgrLock.Release();
            }
        }

        private void StopServiceImpl() {
            // Cancel first so a start still waiting for the lock, or still inside StartAllAsync,
            // gives up instead of holding the stop back.
            _cts.Cancel();

            // get host configuration section
            var hostSection = STConfigurationManager.GetSection<STHostSection>(ConfigurationUserLevel.None, "st/host") ?? new STHostSection();

            // lock and wait until all locks are obtained and release them all right after
            _componentMgrLock.Wait();

            try {
                // Blocks the calling thread until components stop or the configured timeout
                // passes; a missing "st/host" section falls back to the defaults of a new
                // STHostSection.
                _componentMgr.StopAllAsync(hostSection.ShutdownTimeout).Wait();
            }
            finally {
                _componentMgrLock.Release();
            }
        }

        /// <inheritdoc/>
        protected override void Dispose(Boolean disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }

            // Disposed regardless of the disposing flag, after the designer container.
            _componentMgr.Dispose();
            _componentMgrLock.Dispose();
            _cts.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            CanShutdown = true;
            ServiceName = "Host";
        }

        private readonly ComponentManager _componentMgr;
        private readonly SemaphoreSlim _componentMgrLock = new SemaphoreSlim(1, 1);
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();
        private IContainer components = new Container();
    }
}
