/*
 * Loads condition plug-ins from EMConditions.dll in the folder of the rule editor's assembly into
 * FindPlugInActionController.Instance. It then checks that known condition names resolve and an
 * unknown one does not.
 */
using System.IO;
using EMActionManager.Controllers;
using EMConsole.Controllers;
using Xunit;

namespace Tests.EMActionManager {

    public class ConditionPluginTests {

        [Fact]
        public void TheConditionsLoadFromTheAssemblyBesideTheRuleEditor() {
            // Where FilteredEMPlugInActionController.UpdatePlugins looks: beside its own assembly.
            string folder = Path.GetDirectoryName(typeof(FilteredEMPlugInActionController).Assembly.Location);
            var finder = FindPlugInActionController.Instance;
            // Takes the full path, so the lookup does not depend on the current directory.
            finder.FindPluginsInFile(Path.Combine(folder, "EMConditions.dll"));

            Assert.NotNull(finder.FindPlugIn("UEM.Condition.ColorDepth"));
            Assert.NotNull(finder.FindPlugIn("UEM.Condition.ClientAppName"));
            // An unknown name yields null rather than an exception.
            Assert.Null(finder.FindPlugIn("No.Such.Condition"));
        }
    }
}
