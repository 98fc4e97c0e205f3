/*
 * Read-only grid row wrapping a PatchTrace. It exposes the trace's name and its expected and found
 * release and version strings, and uses the trace Id as its long key. Instances come only from
 * Create, because the constructor is private.
 */
using MELRERO.Core;
using MELRERO.Data.Protect.Nix;

namespace MELRERO.Protect.Forms.SummaryViews
{
  public sealed class NixPatchTraceItem : IKeyedType<long>
  {
    private readonly PatchTrace _patchTrace;

    private NixPatchTraceItem(PatchTrace patchTrace)
      => _patchTrace = patchTrace;

    public string Name
      => _patchTrace.Name;

    public string ReleaseExpected
      => _patchTrace.ReleaseExpected;

    public string ReleaseFound
      => _patchTrace.ReleaseFound;

    public string VersionExpected
      => _patchTrace.VersionExpected;

    public string VersionFound
      => _patchTrace.VersionFound;

    public long UniqueId
      => _patchTrace.Id;

    internal static NixPatchTraceItem Create(PatchTrace patchTrace)
      => new NixPatchTraceItem(patchTrace);
  }
}
