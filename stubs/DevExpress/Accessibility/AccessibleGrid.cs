// created by part 2; part 1 extends
// Stand-in for the DevExpress library (DevExpress.Accessibility): the accessible-grid contract that
// grid views and tree lists answer to name their rows and cells for screen readers and UI automation.
// Written from the callers in this project.
namespace DevExpress.Accessibility
{
	public interface IAccessibleGrid
	{
		IAccessibleGridRow GetRow(int index);
	}

	public interface IAccessibleGridRow
	{
		string GetName();

		int CellCount { get; }

		IAccessibleGridRowCell GetCell(int index);
	}

	public interface IAccessibleGridRowCell
	{
		string GetName();

		string GetValue();
	}
}
