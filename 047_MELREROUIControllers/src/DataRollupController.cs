/*
 * Looks up the certificate for trust between consoles from data rollup settings, handing the
 * lookup to RunOnDefaultAsync. The result may be null, as its type allows, so callers must check
 * it before use.
 */
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Console.Client.Administration;
using MELRERO.Data.Services.Configuration;
using static MELRERO.BusinessObjects.ThreadingExtensions;

namespace MELRERO.UI.Controllers
{
    public static class DataRollupController
    {
        public static Task<X509Certificate2?> FindTrustAsync(DataRollupSettings settings) =>
            RunOnDefaultAsync(() => InterConsoleTrust.FindTrustAsync(settings, CancellationToken.None));
    }
}
