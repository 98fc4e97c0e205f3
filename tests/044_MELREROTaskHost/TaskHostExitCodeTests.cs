/*
 * Calls the non-public static Main of MELRERO.TaskHost.Program through reflection and checks its
 * exit codes. It expects 1 with no arguments, 2 for an argument Main does not accept, and 3 when
 * an "@" argument file cannot be read.
 */
using System.Reflection;
using Xunit;

namespace Tests.TaskHost {

    public class TaskHostExitCodeTests {

        /// <summary>
        /// Main is not public, so reflection is needed. The args array is wrapped in an object
        /// array so it is passed as Main's single parameter.
        /// </summary>
        private static int Run(params string[] args) =>
            (int)typeof(MELRERO.TaskHost.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });

        [Fact]
        public void NoArgumentsGiveOneAndABadArgumentGivesTwo() {
            Assert.Equal(1, Run());
            Assert.Equal(2, Run("/patchscan:first"));
            Assert.Equal(2, Run("/unknown"));
        }

        [Fact]
        public void AnArgumentFileThatCannotBeReadGivesAFailure() {
            // A fresh GUID file name ensures the file does not exist.
            Assert.Equal(3, Run("@" + System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".txt")));
        }
    }
}
