/*
 * Contract for producing AomObjectBase instances from an XmlTextReader or an XML string, with or
 * without a ValidatorResult, or from no input at all. Application looks one up for each consumer
 * branch through a public field named after the branch with "Manager" appended.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics.CodeAnalysis;
using System.Xml;

namespace ValroTro.Aom.BranchManagement
{
	#region IBranchManager

	public interface IBranchManager
	{
		AomObjectBase ManufactureInstance(XmlTextReader xmlReader, out ValidatorResult validatorResult);
		AomObjectBase ManufactureInstance(string xml);
		AomObjectBase ManufactureInstance(string xml, out ValidatorResult validatorResult);
		AomObjectBase ManufactureInstance();
	}

	#endregion
}
