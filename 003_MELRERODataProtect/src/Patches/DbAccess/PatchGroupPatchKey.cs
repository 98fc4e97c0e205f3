using System.Globalization;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Patches.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchGroupPatchKey : KeyBase
    {
        private readonly int _patchGroupId;
        private readonly int _patchId;

        internal PatchGroupPatchKey(int patchGroupId, int patchId)
        {
            _patchGroupId = patchGroupId;
            _patchId = patchId;
        }

        internal int PatchGroupId => _patchGroupId;

        internal int PatchId => _patchId;

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture,
                "PatchGroupId='{0}', PatchId='{1}'",
                _patchGroupId, _patchId);
        }
    }
}
