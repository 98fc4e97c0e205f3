/*
 * Runs the TELVANO example end to end. It compiles a small program that calls Generator.Transform,
 * runs it under Mono on the example model, and checks the branding header and WiX fragment it
 * writes. The test class also serves as TELVANO.ILogger: it collects each written text in lines,
 * so the log of a failed transform for an unknown product can be checked.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests.Telvano {

    // Needs the T4 compiler that build/t4-csc.sh installs beside Mono's mscorlib.dll.
    public class TransformTests : TELVANO.ILogger {

        /// <summary>
        /// Each Write and WriteLine call adds one entry, so an assertion finds a text only if it
        /// was written whole in one call.
        /// </summary>
        readonly List<string> lines = new List<string>();

        public void Write(string text) { lines.Add(text); }
        public void WriteLine(string text) { lines.Add(text); }
        /// <summary>
        /// Indentation is not recorded, because the assertions look only at text.
        /// </summary>
        public void IncreaseIndent() { }
        public void DecreaseIndent() { }

        static int Run(string file, string arguments) {
            // With UseShellExecute false the executable is started directly, so the test can wait
            // for it and read its exit code.
            using (var process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false })) {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void TheReadmeExampleWritesTheExampleProductsBrandingFiles() {
            // Host hands each template to a new AppDomain set up like the process's first one, so the
            // README's call is made by a small program beside Parts.dll, as a user of TELVANO makes it.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // The example model is located relative to the test binaries, two folders up.
            string model = Path.GetFullPath(Path.Combine(bin, "../../061_TELVANO/example/Example.xml"));
            string source = Path.GetTempFileName();
            // The program is placed beside Parts.dll so it can load that assembly from its own
            // folder.
            string program = Path.Combine(bin, "TelvanoExample.exe");
            // A fresh folder name for each run keeps output from an earlier run from satisfying
            // the assertions.
            string output = Path.Combine(Path.GetTempPath(), "telvano-" + Guid.NewGuid().ToString("N"));
            try {
                // P returns 0 when Transform succeeds and 1 otherwise, turning the result into an
                // exit code.
                File.WriteAllText(source, "class P { static int Main(string[] a) { return TELVANO.Generator.Transform(a[0], a[1], a[2]) ? 0 : 1; } }");
                // Compiled with mcs against Parts.dll; every path is quoted in case it contains
                // spaces.
                Assert.Equal(0, Run("mcs", "-out:\"" + program + "\" -r:\"" + Path.Combine(bin, "Parts.dll") + "\" \"" + source + "\""));

                // The arguments are the model path, the product name and the output folder, in the
                // order P passes them to Transform.
                Assert.Equal(0, Run("mono", "\"" + program + "\" \"" + model + "\" \"Example Agent\" \"" + output + "\""));
                string header = File.ReadAllText(Path.Combine(output, "AomHelpersBrand.h"));
                // The header's defines must carry the model's product name and output file name as
                // wide string literals.
                Assert.Contains("#define AOM_PRODUCT_NAME     L\"Example Agent\"", header);
                Assert.Contains("#define AOM_OUTPUT_FILENAME  L\"ExampleAgent.dll\"", header);
                Assert.Contains("Name=\"ExampleAgent.dll\"", File.ReadAllText(Path.Combine(output, "AomHelpersModule.wxs")));

                // This call runs in this process with this class as logger, and a product not in
                // the model makes Transform return false.
                Assert.False(TELVANO.Generator.Transform(model, "Other Product", output, this));
                // The logger must have received the existing product name, with its quotes, as one
                // whole entry.
                Assert.Contains("\"Example Agent\"", lines);
            } finally {
                // Runs even when an assertion fails, so the temporary source, program and output
                // folder are removed.
                File.Delete(source);
                File.Delete(program);
                if (Directory.Exists(output)) Directory.Delete(output, true);
            }
        }
    }
}
