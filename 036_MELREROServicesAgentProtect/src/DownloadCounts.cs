/*
 * Tallies the results offered and the results downloaded with a matching digest during one
 * synchronization run.
 */
namespace MELRERO.Services.Agent.Protect
{
    internal sealed class DownloadCounts
    {
        private int _succeeded;
        private int _total;

        internal int Succeeded => _succeeded;

        internal int Total => _total;

        internal void IncrementSuccess() => _succeeded++;

        internal void IncrementTotal() => _total++;
    }
}
