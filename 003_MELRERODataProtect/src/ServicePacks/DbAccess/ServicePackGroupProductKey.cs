namespace MELRERO.Data.Protect.ServicePacks.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ServicePackGroupProductKey : DbAccessLayer.KeyBase
    {
        readonly int _id;

        internal ServicePackGroupProductKey(int id)
        {
            _id = id;
        }

        internal int Id
        { get { return _id; } }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "Id='{0}'", _id);
        }
    }
}
