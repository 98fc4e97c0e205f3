/*
 * Shows activation items in a grid backed by a list keyed by UniqueId, and re-raises the grid's
 * row count and selection changes as its own events. Callers fill the list through Bind, Rebind or
 * AddOrUpdate, and read it through Items or the selection. Rebind changes data with notifications
 * off, so RefreshDataSource is what makes the grid show the new data and refit its columns. A
 * right-click menu offers CSV export.
 */
namespace MELRERO.Activation
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Windows.Forms;

	using DevExpress.Data;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid.Views.Base;

	using MELRERO.UI.UserControls;

	/// <summary>
	/// The view that displays all the product keys
	/// </summary>
	public sealed partial class STLicenseActivationView : STUserControl
	{
		/// <summary>
		/// Because items are keyed by UniqueId, adding an item whose id is already present updates
		/// that entry instead of adding a second row.
		/// </summary>
		private readonly ConcurrentFastBindingList<string, STActivationItem> _activationItems = new ConcurrentFastBindingList<string, STActivationItem>(f => f.UniqueId);

		/// <summary>
		/// Initializes a new instance of the <see cref="STLicenseActivationView"/> class.
		/// </summary>
		public STLicenseActivationView()
		{
			this.InitializeComponent();
		}

		internal event EventHandler RowCountChanged;
		internal event EventHandler SelectionChanged;

		internal IReadOnlyCollection<STActivationItem> Items => _activationItems;

		/// <inheritdoc />
		protected override Task OnLoadAsync()
		{
			// Single selection keeps GetSelectedItems at zero or one item, which
			// RemoveSelectedItem relies on; more than one makes it throw.
			this.gvKeys.OptionsSelection.MultiSelect = false;
			this.gdKeys.SetDefaultAppearance();
			this.gdKeys.SetDefaultColumnValues();
			// Sets the red-text rule for rows whose ActivationState equals Error, passing the
			// state and key columns.
			this.gvKeys.ApplyRedTextRule(this.colActivationState, this.colKey, FormatCondition.Equal, STActivationState.Error);
			return Task.CompletedTask;
		}

		/// <inheritdoc />
		protected override void SetResources()
		{
			// Columns bind to item properties by name through nameof, so renaming those properties
			// updates the bindings too.
			this.colKey.FieldName = nameof(STActivationItem.Key);
			this.colExpirationDate.FieldName = nameof(STActivationItem.ExpirationDate);
			this.colStatus.FieldName = nameof(STActivationItem.StatusInformation);
			this.colActivationState.FieldName = nameof(STActivationItem.ActivationState);
			this.colStatus.ImagePadding += STUserLookAndFeel.DefaultGlyphSize.Width;
		}

		internal void AddOrUpdate(STActivationItem newActivationItem)
		{
			_activationItems.AddOrUpdate(newActivationItem);
		}

		internal void Bind(IReadOnlyList<STActivationItem> items)
		{
			// Clearing first leaves only the given items in the list; entries sharing a UniqueId
			// collapse into one.
			_activationItems.Clear();
			_activationItems.AddOrUpdateBatch(items, false);
			this.gdKeys.Bind(_activationItems);
		}

		internal IReadOnlyCollection<STActivationItem> GetSelectedItems()
		{
			return this.gdKeys.GetSelectedEntities<string, STActivationItem>();
		}

		/// <summary>
		/// Rebinds the new list instance to the grid through the underlying activation keys
		/// </summary>
		/// <param name="items">The new items to bind to the grid</param>
		internal void Rebind(IReadOnlyList<STActivationItem> items)
		{
			// The earlier notification setting is saved and restored in finally, so an exception
			// midway still leaves it as it was. While it is off, the grid is not told about the
			// clear or the adds.
			bool notifications = _activationItems.RaiseListChangedEvents;
			try
			{
				_activationItems.RaiseListChangedEvents = false;
				_activationItems.Clear();
				_activationItems.AddOrUpdateBatch(items, true);
			}
			finally
			{
				_activationItems.RaiseListChangedEvents = notifications;
			}
		}

		internal void RefreshDataSource()
		{
			this.gdKeys.RefreshDataSource();
			this.gdKeys.BestFitColumns();
		}

		internal STActivationItem RemoveSelectedItem()
		{
			IReadOnlyCollection<STActivationItem> selected = this.GetSelectedItems();
			STActivationItem selectedActivation;
			// With no selection it returns null and leaves the list untouched; with exactly one
			// row selected, that item is removed and the columns are refit.
			switch (selected.Count)
			{
				case 0:
					return null;
				case 1:
					selectedActivation = selected.First();
					break;
				default:
					throw new InvalidOperationException("Multi-select option not supported");
			}
			_activationItems.RemoveItem(selectedActivation);
			this.gdKeys.BestFitColumns();
			return selectedActivation;
		}

		/// <summary>
		/// These helpers re-raise the grid view's events with this view as the sender, so listeners
		/// subscribe to the view rather than to the grid.
		/// </summary>
		private void FireRowCountChanged()
		{
			RowCountChanged?.Invoke(this, EventArgs.Empty);
		}

		private void FireSelectionChanged()
		{
			SelectionChanged?.Invoke(this, EventArgs.Empty);
		}

		private void GvKeyRowCountChanged(object sender, EventArgs e)
		{
			FireRowCountChanged();
		}

		private void GvKeysCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			this.gdKeys.CustomDrawCell(e);
		}

		private void GvKeysMouseUp(object sender, MouseEventArgs e)
		{
			// Only the right button opens the context menu, shown at the cursor's screen position.
			if (e.Button ==MouseButtons.Right)
			{
				this.cm.ShowPopup(Control.MousePosition);
			}
		}

		private void GvKeysSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			FireSelectionChanged();
		}

		private void MiExportToCsvClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ActivationPresenter.ExportKeys(this, this.gdKeys);
		}
	}
}
