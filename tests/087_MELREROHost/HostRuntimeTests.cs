/*
 * Checks HostRuntime's service registry. Adding the same instance twice throws ArgumentException,
 * while a second instance of the same type is accepted.
 */
using System;
using MELRERO.Host;
using Xunit;

namespace Tests.Host {

    public class HostRuntimeTests {

        [Fact]
        public void TheSameServiceCannotBeAddedTwiceAndTheFirstOfATypeIsReturned() {
            var runtime = new HostRuntime();
            var first = new HostEnvironment("a");
            runtime.AddService(first);
            runtime.AddService(new HostEnvironment("b"));

            var ex = Assert.Throws<ArgumentException>(() => runtime.AddService(first));
            Assert.StartsWith("The same service cannot be added twice.", ex.Message);
            // GetService returns the first instance registered for a type, and null for a type
            // that was never registered.
            Assert.Same(first, runtime.GetService<HostEnvironment>());
            Assert.Null(runtime.GetService<String>());
        }
    }
}
