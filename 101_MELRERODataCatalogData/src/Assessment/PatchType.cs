/*
 * Names one patch-type bit. IsSoftwareDistribution is true only for bit value 2, which is
 * KnownPatchType.SoftwareDistribution (1 << 1).
 */
namespace MELRERO.Data.CatalogData.Assessment
{
    public sealed class PatchType
    {
        private readonly int _bit;
        private readonly string _name;

        public PatchType(int bit, string name)
        {
            _bit = bit;
            _name = name;
        }

        public int Bit => _bit;

        public bool IsSoftwareDistribution => _bit == (int)KnownPatchType.SoftwareDistribution;

        public string Name => _name;
    }
}
