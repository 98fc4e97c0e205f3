// Stand-in for the PowerShell 5.1 pipeline API (Runspace.CreatePipeline, Pipeline), which the
// PowerShellStandard.Library reference package does not carry: hands on to its PowerShell class.
using System.Collections.ObjectModel;

namespace System.Management.Automation.Runspaces
{
    /// <summary>Commands to run in a runspace, invoked together.</summary>
    public sealed class Pipeline : IDisposable
    {
        private readonly PowerShell _shell = PowerShell.Create();

        internal Pipeline(Runspace runspace)
        {
            _shell.Runspace = runspace;
        }

        public CommandCollection Commands => _shell.Commands.Commands;

        public Collection<PSObject> Invoke() => _shell.Invoke();

        public void Dispose() => _shell.Dispose();
    }

    public static class RunspacePipelineExtensions
    {
        public static Pipeline CreatePipeline(this Runspace runspace) => new Pipeline(runspace);
    }
}
