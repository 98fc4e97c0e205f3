/*
 * Declares a runnable, cancellable job that reports status through PowerShellStatus events.
 */
using System;

namespace MELRERO.Engines.PowerShell.Interfaces
{
    public interface IJalreNix
    {
        void Cancel();
        void Run();

        event EventHandler<PowerShellEventArgs> PowerShellStatus;
    }
}
