// Stand-in for the DevExpress library (DevExpress.XtraTreeList.Data): the value type of an unbound
// tree list column. Written from the callers in this project.
namespace DevExpress.XtraTreeList.Data
{
	public enum UnboundColumnType
	{
		Bound,
		Integer,
		Decimal,
		DateTime,
		String,
		Boolean,
		Object
	}
}
