using System.Globalization;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Patches.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    public sealed class LinkTemplatePatchGroupsKey : KeyBase
    {
        private readonly int _tppgrpID;
        private readonly int _tpscantID;

        public LinkTemplatePatchGroupsKey(int tppgrpID, int tpscantID)
        {
            _tppgrpID = tppgrpID;
            _tpscantID = tpscantID;
        }

        public int TppgrpID => _tppgrpID;

        public int TpscantID => _tpscantID;

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture,
                "TppgrpID='{0}', TpscantID='{1}'",
                _tppgrpID, _tpscantID);
        }
    } // end of class LinkTemplatePatchGroupsKey
}
