/*
 * Checks two ValroTro.Aom behaviours: how AomMapNamingServiceString.Next numbers a pattern with
 * two stars, and TaskMonitor.IsCompleted when the task context is null.
 */
using ValroTro.Aom;
using ValroTro.Aom.Tasks;
using Xunit;

namespace Tests.ValroTroAom {

    public class NamingAndTaskMonitorTests {

        [Fact]
        public void TheNextNameOfAPatternWithTwoStarsFollowsTheOneItGenerated() {
            string first = AomMapNamingServiceString.Next("", "Item*Copy*");
            // Starting from an empty name, the first star becomes 1 and the trailing one
            // disappears, giving "Item1Copy". The next call must read the 1 back from that name
            // and give 2.
            Assert.Equal("Item1Copy", first);
            Assert.Equal("Item2Copy", AomMapNamingServiceString.Next(first, "Item*Copy*"));
        }

        private class Monitor : TaskMonitor {
            public Monitor() : base("{2B8F5C1E-6A7D-4E3B-9C0F-1D2E3F4A5B6C}") { }
        }

        [Fact]
        public void AMonitorWhoseQueryReturnedNoContextCountsAsCompleted() {
            Monitor monitor = new Monitor();
            // Null stands for a query that returned no task context.
            monitor.TaskContext = null;
            Assert.True(monitor.IsCompleted);
        }
    }
}
