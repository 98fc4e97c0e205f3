namespace MELRERO.Data.Protect.Scans.DbAccess {
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34506.0")]
    internal sealed class ScansKey : MELRERO.Data.DbAccessLayer.KeyBase {
        private readonly int _scanID;

        internal ScansKey(int scanID) {
            _scanID = scanID;
        }

        internal int ScanID {
            get {
                return _scanID;
            }
        }

        public override string ToString() {
          return string.Format(
            System.Globalization.CultureInfo.InvariantCulture,
            "ScanID='{0}'",
            _scanID);
        }
    }
}
