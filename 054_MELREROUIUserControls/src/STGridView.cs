/*
 * Extends the DevExpress grid with a custom view, column, column collection, registrator,
 * view-info and options-view types. The registrator creates the view, its handler and its
 * view-info. The view's column collection creates STGridColumn instances, so columns can carry an
 * image padding: DrawCell records that padding and STGridViewInfo adds it to best-fit widths. The
 * view also offers helpers for conditional-format rules, CSV export and typed row access. It uses
 * a custom sort that orders nulls first, compares IP addresses and compares other values as
 * natural strings, and it saves the owning STGrid's layout after a column moves once a layout has
 * been assigned.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.Core;
using MELRERO.Core.Net;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.UserControls.Properties;

namespace MELRERO.UI.UserControls
{
	/// <summary>
	/// Makes the columns this collection creates itself STGridColumn instances, so they get its
	/// defaults for sorting, grouping and image padding.
	/// </summary>
	public sealed class STGridColumnCollection : GridColumnCollection
	{
		public STGridColumnCollection(ColumnView view) : base(view)
		{
		}

		protected override GridColumn CreateColumn()
		{
			return new STGridColumn();
		}
	}

	public sealed class STGridView : GridView
	{
		public STGridView() : this(null)
		{
		}

		public STGridView(GridControl grid) : base(grid)
		{
		}

		/// <summary>
		/// When true, MakeColumnVisible does nothing and LeftCoordChanged is raised. When false,
		/// the base MakeColumnVisible runs and LeftCoordChanged is suppressed.
		/// </summary>
		[DefaultValue(false)]
		[Category("Behavior")]
		[Description("Allows overriding the MakeColumnVisible behavior.")]
		public bool MakeColumnVisibleOnClick
		{
			get { return _makeColumnVisibleOnClick; }
			set { _makeColumnVisibleOnClick = value; }
		}

		/// <summary>
		/// Adds a rule that fills cells of the column with the found-patch color when the condition
		/// holds against the value. The rule stops evaluation of later rules for those cells.
		/// </summary>
		public void ApplyGreenFillRule(GridColumn column, FormatCondition condition, object value)
		{
			Argument.NotNull(column, "column");

			BuildCommonRule(column, condition, value, STUserLookAndFeel.PatchBreakDownFoundPatch,
			                "ApplyGreenFillRule");
		}

		public void ApplyRedFillRule(GridColumn column, FormatCondition condition, object value)
		{
			Argument.NotNull(column, "column");

			BuildCommonRule(column, condition, value, STUserLookAndFeel.PatchBreakDownMissingPatch,
			                "ApplyRedFillRule");
		}

		public void ApplyRedTextLessRule(GridColumn column, GridColumn appliesTo, object value1)
		{
			ApplyRedTextRule(column, appliesTo, FormatCondition.Less, value1);
		}

		/// <summary>
		/// The condition is tested on column, but the red text goes to appliesTo when one is given.
		/// The rule name uses the caption of whichever column receives the appearance, and its
		/// suffix stays "ApplyRedTextLessRule" for every condition.
		/// </summary>
		public void ApplyRedTextRule(GridColumn column, GridColumn appliesTo, FormatCondition condition,
		                             object value1)
		{
			Argument.NotNull(column, "column");
			var usingColumn = appliesTo ?? column;
			var formatRules = FormatRules;
			var rule = new GridFormatRule
			           {
				           Column = column,
				           ColumnApplyTo = appliesTo,
				           Name = usingColumn.Caption + "ApplyRedTextLessRule",
				           Rule = new FormatConditionRuleValue
				                  {
					                  Condition = condition,
					                  Value1 = value1,
					                  PredefinedName = "Red Text"
				                  },
				           StopIfTrue = true
			           };

			formatRules.Add(rule);
		}

		public void ApplyYellowFillBetweenRule(GridColumn column, object value1, object value2)
		{
			Argument.NotNull(column, "column");

			// Builds its own two-value rule because BuildCommonRule only sets Value1.
			var expressionRule = new FormatConditionRuleValue
			                     {
				                     Condition = FormatCondition.Between,
				                     Value1 = value1,
				                     Value2 = value2
			                     };

			expressionRule.Appearance.Options.UseForeColor = true;
			expressionRule.Appearance.Options.UseBackColor = true;
			var backgroundColor = STUserLookAndFeel.PatchBreakDownMissingProductLevel;
			// The text color is derived from the fill so text stays readable on the yellow
			// background.
			expressionRule.Appearance.ForeColor = backgroundColor.GetContrastColor();
			expressionRule.Appearance.BackColor = backgroundColor;

			var formatRules = FormatRules;
			var rule = new GridFormatRule
			           {
				           Column = column,
				           Name = column.Caption + "ApplyYellowFillBetweenRule",
				           Rule = expressionRule,
				           StopIfTrue = true
			           };

			formatRules.Add(rule);
		}

		public void ApplyYellowFillRule(GridColumn column, FormatCondition condition, object value)
		{
			Argument.NotNull(column, "column");

			BuildCommonRule(column, condition, value, STUserLookAndFeel.PatchBreakDownMissingProductLevel,
			                "ApplyYellowFillRule");
		}

		/// <summary>
		/// Custom-draws a cell as an optional SVG image at the left edge followed by text. The
		/// image is a square whose side is the larger of 16 and the cell height. For example, a 20
		/// px high cell gets a 20x20 image and a padding of 23, so text starts 23 px in and is 23
		/// px narrower. For a column that is not an STGridColumn the padding stays 0, so text
		/// starts at the cell's left edge.
		/// </summary>
		public static void DrawCell(
			[Localizable(true)]
			string textToDraw,
			RowCellCustomDrawEventArgs e,
			SvgImage image)
		{
			Argument.NotNull(e, "e");

			var bounds = e.Bounds;

			var imagePadding = 0;
			if (image != null)
			{
				var smallDimentionImage = Math.Max(16, bounds.Height);
				if (e.Column is STGridColumn gridColumn)
				{
					imagePadding = smallDimentionImage + 3;
					// Recording the padding lets STGridViewInfo widen the column's best-fit width
					// by the space the image takes.
					gridColumn.ImagePadding = imagePadding;
				}

				var drawLocation = new Rectangle(new Point(bounds.Left, bounds.Top),
				                                 new Size(smallDimentionImage, smallDimentionImage));
				// Images use the palette of the default look and feel in its selected state.
				var svgPalette = SvgPaletteHelper.GetSvgPalette(UserLookAndFeel.Default, ObjectState.Selected);
				e.Cache.DrawSvgImage(image, drawLocation, svgPalette);
			}

			var stringBounds =
				new Rectangle(bounds.X + imagePadding, bounds.Y, bounds.Right - (bounds.Left + imagePadding), bounds.Height);

			e.Cache.DrawText(textToDraw, e.Appearance.Font, e.Appearance.ForeColor, stringBounds);
			// Setting Handled stops the grid from drawing the cell again over this output.
			// DisplayText and CellValue are set to the drawn text.
			e.DisplayText = textToDraw;
			e.CellValue = textToDraw;
			e.Handled = true;
		}

		/// <summary>
		/// Asks for a CSV file name and returns if the dialog yields none. It then writes the items
		/// through GridExporter, passing the sort flag, while a wait cursor shows. Creation and
		/// write failures are logged and reported in a message box; other exception types propagate
		/// to the caller.
		/// </summary>
		public static void ExportCsv<TKey, TData>(
			IWin32Window owner, IReadOnlyCollection<TData> items, bool sort, GridView gridView,
			string saveDialogTitleText)
			where TData : IKeyedType<TKey>
		{
			var filter = Resources.CsvFiles.GetFilterItem("*.csv");
			var fileNameToOpen = FileDialogExtensions.SaveFile(filter, 0, saveDialogTitleText);

			if (string.IsNullOrEmpty(fileNameToOpen)) return;

			try
			{
				using (new WaitCursor())
				{
					using (var exporter = new GridExporter<TKey, TData>(items, gridView))
					{
						exporter.Run(fileNameToOpen, sort);
					}
				}
			}
			catch (InvalidOperationException ex)
			{
				Trace.Out().Error(ex);
				STMessageBox.Show(owner, Resources.ExportErrorCreatingFile, Resources.ExportErrorCaption);
			}
			catch (IOException ex)
			{
				Trace.Out().Error(ex);
				STMessageBox.Show(owner, Resources.ExportErrorWritingFile, Resources.ExportErrorCaption);
			}
		}

		/// <summary>
		/// Exports the grid's own rows to CSV: either only the selected rows or the visible rows.
		/// Any other GridExportType value exports nothing, even after a file name has been chosen.
		/// </summary>
		public static void ExportCsv(IWin32Window owner, GridView gridView, GridExportType gridExportType,
		                             string saveDialogTitleText)
		{
			Argument.NotNull(gridView, "gridView");

			var filter = Resources.CsvFiles.GetFilterItem("*.csv");
			var fileNameToOpen = FileDialogExtensions.SaveFile(filter, 0, saveDialogTitleText);

			if (string.IsNullOrEmpty(fileNameToOpen))
				return;

			try
			{
				switch (gridExportType)
				{
					case GridExportType.Selected:
						try
						{
							gridView.OptionsPrint.PrintSelectedRowsOnly = true;
							gridView.ExportToCsv(fileNameToOpen);
						}
						finally
						{
							// Resetting in finally keeps later prints and exports from being
							// limited to selected rows when the export throws. The flag is reset
							// to false rather than to its earlier value.
							gridView.OptionsPrint.PrintSelectedRowsOnly = false;
						}

						break;
					case GridExportType.Visible:
						gridView.ExportToCsv(fileNameToOpen);
						break;
				}
			}
			catch (InvalidOperationException ex)
			{
				Trace.Out().Error(ex);
				STMessageBox.Show(owner, Resources.ExportErrorCreatingFile, Resources.ExportErrorCaption);
			}
			catch (IOException ex)
			{
				Trace.Out().Error(ex);
				STMessageBox.Show(owner, Resources.ExportErrorWritingFile, Resources.ExportErrorCaption);
			}
		}

		/// <summary>
		/// Casts the row object at the event's row handle to T, so T must match the bound row type
		/// or the cast throws.
		/// </summary>
		public T GetItem<T>(RowCellCustomDrawEventArgs item)
		{
			Argument.NotNull(item, "item");
			return (T)GetRow(item.RowHandle);
		}

		public T GetItem<T>(GridGroupRowInfo item)
		{
			Argument.NotNull(item, "item");
			return (T)GetRow(item.RowHandle);
		}

		public T GetItem<T>(RowObjectCustomDrawEventArgs item)
		{
			Argument.NotNull(item, "item");
			return (T)GetRow(item.RowHandle);
		}

		/// <summary>
		/// Returns true for any point outside rows and row cells, so empty space below the rows
		/// also counts.
		/// </summary>
		public bool IsOnColumnHeaders(Point point)
		{
			var hitInfo = CalcHitInfo(point);
			return !hitInfo.InRow && !hitInfo.InRowCell;
		}

		public void RemoveBorder()
		{
			BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
		}

		protected override GridColumnCollection CreateColumnCollection()
		{
			return new STGridColumnCollection(this);
		}

		/// <summary>
		/// Saves the layout only once the STGrid has a layout assigned, so column moves made before
		/// then are not saved.
		/// </summary>
		protected override void RaiseColumnPositionChanged(GridColumn column)
		{
			base.RaiseColumnPositionChanged(column);
			if (GridControl is STGrid grid)
			{
				if (!grid.LayoutAssigned) return;
				grid.SaveLayout();
			}
		}

		/// <summary>
		/// Every STGridColumn uses custom sort mode, so this method decides the order for them. A
		/// column whose field is named "IPAddress" (any letter case) compares IPAddress values. A
		/// value that is not an IPAddress counts as null: null against an address gives -1, and two
		/// nulls give 0.
		/// </summary>
		protected override void RaiseCustomColumnSort(CustomColumnSortEventArgs e)
		{
			Argument.NotNull(e, "e");

			if (string.Equals(e.Column.FieldName, "IPAddress", StringComparison.OrdinalIgnoreCase))
			{
				e.Handled = true;
				var value1 = e.Value1 as IPAddress;
				var value2 = e.Value2 as IPAddress;
				if (value1 != null)
				{
					e.Result = value1.CompareTo(value2);
				}
				else if (value2 != null)
				{
					e.Result = -1;
				}
				else
				{
					e.Result = 0;
				}

				return;
			}

			// Columns tagged with this exact marker object skip the rules below and go straight to
			// the base event, letting attached CustomColumnSort handlers decide the order.
			if (ReferenceEquals(e.Column.Tag, STGrid.UseChildCustomColumnSort))
			{
				base.RaiseCustomColumnSort(e);
				return;
			}

			// Nulls sort first: null against null gives 0, null against a value gives -1 and a
			// value against null gives 1.
			if (e.Value1 == null)
			{
				if (e.Value2 == null)
				{
					e.Result = 0;
					e.Handled = true;
				}
				else
				{
					e.Result = -1;
					e.Handled = true;
				}

				return;
			}

			if (e.Value2 == null)
			{
				e.Result = 1;
				e.Handled = true;
				return;
			}

			var type1 = e.Value1.GetType();
			var type2 = e.Value2.GetType();

			// Strings of the same type use natural string comparison; other values of the same
			// type use their IComparable. Values of different types are always compared as natural
			// strings.
			if (type1 == type2)
			{
				// ReSharper disable once RedundantNameQualifier
				if (System.Type.GetTypeCode(type1) == TypeCode.String)
				{
					e.Handled = true;
					e.Result = (e.Value1 as string).CompareAsNaturalString(e.Value2 as string);
					return;
				}

				if (e.Value1 is IComparable comparable)
				{
					e.Handled = true;
					e.Result = comparable.CompareTo(e.Value2 as IComparable);
					return;
				}
			}
			else
			{
				e.Handled = true;
				e.Result = e.Value1.CompareAsNaturalString(e.Value2);
				return;
			}

			// Reached only for same-type values that are neither strings nor IComparable; the base
			// event then decides.
			if (!e.Handled)
				base.RaiseCustomColumnSort(e);
		}

		protected override ColumnViewOptionsView CreateOptionsView()
		{
			return new STGridOptionsView();
		}

		/// <summary>
		/// With the flag set, clicking a partly hidden column no longer scrolls it into view.
		/// </summary>
		public override void MakeColumnVisible(GridColumn column)
		{
			if (!_makeColumnVisibleOnClick) base.MakeColumnVisible(column);
		}

		/// <summary>
		/// After the base handler runs, a header dragged to a negative drop index is refused if its
		/// column may not be hidden, and otherwise keeps the base result. Every other drop is valid
		/// unless its index is -100, which replaces the base result.
		/// </summary>
		protected override void RaiseDragObjectOver(DragObjectOverEventArgs e)
		{
			Argument.NotNull(e, "e");

			base.RaiseDragObjectOver(e);

			if (e.DropInfo.Index < 0)
			{
				var header = e.DragObject as GridColumn;
				if (header != null)
				{
					if (header.OptionsColumn.AllowShowHide == false)
					{
						e.DropInfo.Valid = false;
						return;
					}

					return;
				}
			}

			e.DropInfo.Valid = (e.DropInfo.Index != -100);
		}

		protected override void RaiseLeftCoordChanged()
		{
			if (_makeColumnVisibleOnClick) base.RaiseLeftCoordChanged();
		}

		/// <summary>
		/// Matches the registrator's ViewName so the grid pairs this view with
		/// STGridInfoRegistrator.
		/// </summary>
		protected override string ViewName => "STGridView";

		/// <summary>
		/// Adds a single-value rule with the given fill and a contrasting text color. Its name is
		/// the column caption plus ruleName, and StopIfTrue keeps later rules from applying to
		/// matching cells.
		/// </summary>
		private void BuildCommonRule(GridColumn column, FormatCondition condition, object value, Color back,
		                             string ruleName)
		{
			var expressionRule = new FormatConditionRuleValue
			                     {
				                     Condition = condition,
				                     Value1 = value
			                     };

			expressionRule.Appearance.Options.UseForeColor = true;
			expressionRule.Appearance.Options.UseBackColor = true;
			expressionRule.Appearance.ForeColor = back.GetContrastColor();
			expressionRule.Appearance.BackColor = back;

			var formatRules = FormatRules;
			var rule = new GridFormatRule
			           {
				           Column = column,
				           Name = column.Caption + ruleName,
				           Rule = expressionRule,
				           StopIfTrue = true
			           };

			formatRules.Add(rule);
		}

		private bool _makeColumnVisibleOnClick;
	}

	/// <summary>
	/// Groups by display text and uses custom sort mode so that STGridView.RaiseCustomColumnSort
	/// orders its values. The padding starts at 3 until DrawCell records the real image width.
	/// </summary>
	public sealed class STGridColumn : GridColumn
	{
		public STGridColumn()
		{
			GroupInterval = ColumnGroupInterval.DisplayText;
			_imagePadding = 3;
			SortMode = ColumnSortMode.Custom;
		}

		/// <summary>
		/// Hidden from layout serialization, so a saved layout does not restore this caption over
		/// the one set in code.
		/// </summary>
		[XtraSerializableProperty(XtraSerializationVisibility.Hidden)]
		public new string CustomizationCaption
		{
			get { return base.CustomizationCaption; }
			set { base.CustomizationCaption = value; }
		}

		/// <summary>
		/// Not serialized because DrawCell recomputes it whenever a cell with an image is drawn.
		/// </summary>
		[XtraSerializableProperty(XtraSerializationVisibility.Hidden)]
		public int ImagePadding
		{
			get { return _imagePadding; }
			set { _imagePadding = value; }
		}

		/// <summary>
		/// The column stays in the Columns collection but is hidden and left out of the
		/// customization form, so users cannot show it again.
		/// </summary>
		public void HideCompletely()
		{
			OptionsColumn.AllowEdit = false;
			OptionsColumn.AllowFocus = false;
			OptionsColumn.ReadOnly = true;
			OptionsColumn.ShowInCustomizationForm = false;
			Visible = false;
		}

		/// <summary>
		///     Usage: Just call where you need to remove from the grid dynamically. Regardless of OptionsCustomization setting
		///     for that column, it will remove it.
		/// </summary>
		public void RemoveFromParent()
		{
			// Without a view there is no collection to remove from, so the column is hidden the
			// same way HideCompletely does.
			if (View == null)
			{
				OptionsColumn.AllowEdit = false;
				OptionsColumn.AllowFocus = false;
				OptionsColumn.ReadOnly = true;
				OptionsColumn.ShowInCustomizationForm = false;
				Visible = false;
				return;
			}

			View.Columns.Remove(this);
		}

		/// <summary>
		///     Cell is left aligned by default, this will change it to Far aligned
		/// </summary>
		public void RightAlign()
		{
			AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
		}

		public void SetImage(SvgImage image)
		{
			// Clearing the image index leaves the SVG as the column header's image source.
			ImageOptions.ImageIndex = -1;
			ImageOptions.SvgImageSize = STUserLookAndFeel.DefaultGlyphSize;
			ImageOptions.SvgImage = image;
		}

		[XtraSerializableProperty(XtraSerializationVisibility.Hidden)]
		public override string Caption
		{
			get { return base.Caption; }
			set { base.Caption = value; }
		}

		private int _imagePadding;
	}

	/// <summary>
	/// Registers STGridView under the shared view name. Views of another type reach the handler and
	/// view-info as null through the casts.
	/// </summary>
	public sealed class STGridInfoRegistrator : GridInfoRegistrator
	{
		public override BaseViewHandler CreateHandler(BaseView view)
		{
			return new GridHandler(view as STGridView);
		}

		public override BaseView CreateView(GridControl grid)
		{
			return new STGridView(grid);
		}

		public override string ViewName => "STGridView";

		public override BaseViewInfo CreateViewInfo(BaseView view)
		{
			return new STGridViewInfo(view as STGridView);
		}
	}

	public sealed class STGridViewInfo : GridViewInfo
	{
		public STGridViewInfo(STGridView view) : base(view)
		{
		}

		/// <summary>
		/// For an STGridColumn the best width is the base width plus ImagePadding; for example, a
		/// base of 80 with a padding of 23 gives 103. Before any image is drawn, the default
		/// padding of 3 gives 83.
		/// </summary>
		public override int CalcColumnBestWidth(GridColumn column)
		{
			return CalcColumnBestWidthInternal(column, column as STGridColumn);
		}

		private int CalcColumnBestWidthInternal(GridColumn column, STGridColumn customColumn)
		{
			if (customColumn != null) return base.CalcColumnBestWidth(customColumn) + customColumn.ImagePadding;

			return base.CalcColumnBestWidth(column);
		}
	}

	/// <summary>
	/// Hides GroupDrawMode from layout serialization so a saved layout cannot change how groups are
	/// drawn.
	/// </summary>
	public sealed class STGridOptionsView : GridOptionsView
	{
		[XtraSerializableProperty(XtraSerializationVisibility.Hidden)]
		[DefaultValue(GroupDrawMode.Standard)]
		public new GroupDrawMode GroupDrawMode
		{
			get { return base.GroupDrawMode; }
			set { base.GroupDrawMode = value; }
		}
	}
}
