/*
 * Tests the service host and the task host. ProbeComponent is the component the test configuration
 * lists, and its static signals let the test see when the host started it and shut it down.
 * TaskTargets supplies static methods that TaskHost.Execute finds by assembly-qualified type name
 * and method name. One writes twice its argument to a temporary file and the other throws, so each
 * exit code can be checked.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Host;
using Xunit;

namespace Tests.ServiceHost {

    /// <summary>
    /// The component that Tests.dll.config lists in its st/host section.
    /// </summary>
    public sealed class ProbeComponent : IHostedComponent {
        /// <summary>
        /// Static because the host builds its own instance from configuration, out of the test's
        /// reach. Neither signal is ever reset, so each reflects only the first host run in the
        /// process.
        /// </summary>
        internal static readonly ManualResetEventSlim Started = new ManualResetEventSlim();
        internal static readonly ManualResetEventSlim ShutDown = new ManualResetEventSlim();

        public Task<ComponentState> StartAsync(IHost host, CancellationToken cancellationToken) {
            Started.Set();
            // Completes synchronously with Running.
            return Task.FromResult(ComponentState.Running);
        }

        public Task ShutdownAsync(TimeSpan timeout) {
            ShutDown.Set();
            return Task.CompletedTask;
        }

        public void Dispose() {
        }
    }

    /// <summary>
    /// The static methods that the task runs.
    /// </summary>
    public static class TaskTargets {

        public static Task Twice(Int32 value, CancellationToken cancellationToken) {
            // Writes to a fixed temporary file that the test deletes beforehand and reads
            // afterwards; an argument of 21 gives "42".
            File.WriteAllText(Path.Combine(Path.GetTempPath(), "taskhost-twice.txt"), (value * 2).ToString());
            return Task.CompletedTask;
        }

        public static Task Fail(CancellationToken cancellationToken) {
            // Throws synchronously instead of returning a faulted task; the test expects exit code
            // 4 for this case.
            throw new InvalidOperationException("fails");
        }
    }

    public class ServiceHostTests {

        [Fact]
        public void HostStartsAndStopsTheComponentsOfItsConfiguration() {
            // Components are found by the assembly file the configuration names, as in the service.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            using (var host = new MELRERO.ServiceHost.Host()) {
                host.StartService(new String[0]);
                // StartService may return before the component has started, so the test waits up
                // to ten seconds for the signal.
                Assert.True(ProbeComponent.Started.Wait(TimeSpan.FromSeconds(10)));

                host.StopService();
                // Checked without waiting, so StopService must already have called ShutdownAsync
                // when it returns.
                Assert.True(ProbeComponent.ShutDown.IsSet);
            }
        }

        [Fact]
        public void TaskRunsAStaticMethodAndReturnsItsExitCode() {
            String type = typeof(TaskTargets).AssemblyQualifiedName;
            String output = Path.Combine(Path.GetTempPath(), "taskhost-twice.txt");
            File.Delete(output);

            // The arguments are the verb "task", the type name, the method name and then the
            // method's arguments as strings, here converted to Int32.
            Assert.Equal(0, MELRERO.ServiceHost.TaskHost.Execute(new[] { "task", type, "Twice", "21" }));
            Assert.Equal("42", File.ReadAllText(output));

            // Exit codes: 1 for a missing method name, 2 for a type that cannot be loaded, 3 for
            // an argument that cannot be converted, 4 when the method throws; 0 is success.
            Assert.Equal(1, MELRERO.ServiceHost.TaskHost.Execute(new[] { "task", type }));
            Assert.Equal(2, MELRERO.ServiceHost.TaskHost.Execute(new[] { "task", "No.Such.Type, Tests", "Twice", "1" }));
            Assert.Equal(3, MELRERO.ServiceHost.TaskHost.Execute(new[] { "task", type, "Twice", "not-a-number" }));
            Assert.Equal(4, MELRERO.ServiceHost.TaskHost.Execute(new[] { "task", type, "Fail" }));
        }
    }
}
