using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{
	/// <summary>
	/// Grid that contains binary informations about the application.
	/// </summary>
	public sealed class AboutItemGrid : STGrid, ISTGridProvider
	{
		#region Overrides

		/// <summary>
		/// Processes Windows messages.
		/// </summary>
		/// <param name="m">
		/// The Windows <see cref="T:System.Windows.Forms.Message" /> to process.
		/// </param>
		protected override void WndProc(ref Message m)
		{
			// UI Automation messages are answered by the provider, and all other messages go to
			// the grid's normal handling.
			if(!AutomationProvider.AutomationProviderWndProc(this, ref m))
			{
				base.WndProc(ref m);
			}
		}

		#endregion

		#region Implementation of IGridProvider

		int IGridProvider.ColumnCount => MainGridView.Columns.Count;

		IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
		{
			// Items are found by row and column using the Guid key of each AboutItem.
			return FindElement<Guid, AboutItem>(row, column);
		}

		int IGridProvider.RowCount => MainGridView.RowCount;

		#endregion

		#region Implementation of IRawElementProviderSimple

		object IRawElementProviderSimple.GetPatternProvider(int patternId)
		{
			// Returning the grid itself means this one object supplies every supported pattern,
			// and unsupported patterns get null.
			if(!STGridProviderPeer.IsPatternProvider(patternId))
			{
				return null;
			}
			return this;
		}

		object IRawElementProviderSimple.GetPropertyValue(int propertyId)
		{
			// "AboutItemGrid" is the name this grid reports to automation clients.
			return STGridProviderPeer.GetPropertyValue("AboutItemGrid", propertyId);
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
		{
			get
			{
				// Automation calls this from a non-UI thread, so Handle is read inside Invoke on
				// the control's thread.
				var hwnd = IntPtr.Zero;
#pragma warning disable S138 // Lambda spans to many elements Method should not have too many lines of code
				// Invoke blocks until the delegate has run, so hwnd is set before it is used.
				Invoke(new MethodInvoker(() =>
				{
					hwnd = Handle;
				}));
#pragma warning restore S138 // Lambda spans to many elements Method should not have too many lines of code
				return AutomationInteropProvider.HostProviderFromHandle(hwnd);
			}
		}

		ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

		#endregion

		#region Implementation of ISelectionProvider

		bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

		IRawElementProviderSimple[] ISelectionProvider.GetSelection()
		{
			// Selected rows are identified for automation by their UniqueId property.
			return GetSelectionForAutomation<AboutItemGrid>("UniqueId");
		}

		bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

		#endregion

		#region Implementation of ITableProvider

		/// <summary>
		/// Gets the column headers of the grid.
		/// </summary>
		/// <returns>
		/// A list of UI Automation providers that represent a column header.
		/// </returns>
		public IRawElementProviderSimple[] GetColumnHeaders()
		{
			return STGridProviderPeer.GetColumnHeaders(this);
		}

		/// <summary>
		/// Gets the row headers of the grid.
		/// </summary>
		/// <returns>
		/// A list of UI Automation providers that represent a row header.
		/// </returns>
		public IRawElementProviderSimple[] GetRowHeaders()
		{
			// The grid has no row headers, so an empty set is returned.
			return STGridProviderPeer.GetEmptyRowHeaders();
		}

		/// <summary>
		/// Indicates whether the grid organizes data sets by columns or rows.
		/// </summary>
		public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

		#endregion
	}

	/// <summary>
	/// Represents a binary listed in the help file.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("Category = {Category}, Name = {Name}, Version = {Version}")]
	public sealed class AboutItem : UniqueObject
	{
		private readonly string _category;
		private readonly string _name;
		private readonly Version _version;

		/// <summary>
		/// Initializes a new instance of the <see cref="AboutItem" /> class.
		/// </summary>
		/// <param name="category">
		/// The value that represents the Category property.
		/// </param>
		/// <param name="name">
		/// The value that represents the Name property.
		/// </param>
		/// <param name="version">
		/// The value that represents the Version property.
		/// </param>
		public AboutItem(string category, string name, Version version)
		{
			// The values are stored once and never changed, so an item is immutable after it is
			// built.
			_category = category;
			_name = name;
			_version = version;
		}

		/// <summary>
		/// Gets the value of the binary's category.
		/// </summary>
		/// <value>
		/// The value of the binary's category.
		/// </value>
		public string Category => _category;

		/// <summary>
		/// Gets the value of the binary's name.
		/// </summary>
		/// <value>
		/// The value of the binary's name.
		/// </value>
		public string Name => _name;

		/// <summary>
		/// Gets the value of the binary's version.
		/// </summary>
		/// <value>
		/// The value of the binary's version.
		/// </value>
		public Version Version => _version;

		/// <summary>
		/// Returns the comma separated list of the AboutItem.
		/// </summary>
		/// <returns>
		/// Returns the comma separated list of the AboutItem.
		/// </returns>
		public string ToCommaSeparatedLine()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}", _category, _name, _version);
		}
	}
}
