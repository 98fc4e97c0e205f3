// Stand-in for the DevExpress library (DevExpress.Data.Utils.ServiceGenerator.Examples.General): a
// caller imports this namespace without using a type from it; the stand-in declares it.
namespace DevExpress.Data.Utils.ServiceGenerator.Examples.General
{
	public enum ServiceGeneratorExampleKind
	{
		General
	}
}
