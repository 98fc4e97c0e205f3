#pragma warning disable 1591
using System.CodeDom.Compiler;
using System.Globalization;

using MELRERO.Data.DbAccessLayer;
namespace MELRERO.Data.Protect.Deployments.DbAccess
{
[GeneratedCode("DbalGenerator", "2.19.34509.0")]
internal sealed class PatchDeploymentsKey : KeyBase
{
    private readonly int _pdID;

    internal PatchDeploymentsKey(int pdID)
    {
        _pdID = pdID;
    }

    internal int PdID { get {return _pdID;} }

    public override string ToString()
    {
        return string.Format(CultureInfo.InvariantCulture, "PdID='{0}'", _pdID);
    }
}
}
#pragma warning restore 1591
