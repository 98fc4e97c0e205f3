using System.ComponentModel;
using System.Windows.Forms;

namespace UIFramework.Interfaces
{
    /// <summary>
    /// Abstraction of the Mainform view that the app runs in.
    /// </summary>
	public interface IMainView
	{
		/// <summary>
		/// Gets the context for the view.
		/// </summary>
		ISite Site { get; }

		/// <summary>
		/// Clear all controls from the panel.
		/// </summary>
		void ClearMainViewPanel();

		/// <summary>
		/// Add a control to the panel.
		/// </summary>
		/// <param name="newControl">Control to add.</param>
		void AddControl(Control newControl);

		/// <summary>
		/// Add a control to the panel.
		/// </summary>
		/// <param name="groupControl">Control to add.</param>
		void AddGroupControl(Control groupControl);

		/// <summary>
		/// Add a view to the main view panel.
		/// </summary>
		/// <param name="viewController">View to display.</param>
		void AddViewToPanel(IViewController viewController);
	}
}
