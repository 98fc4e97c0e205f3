/*
 * Static extension helpers that put DevExpress editors, layout items, grids, tab pages and bar
 * items into fixed configurations, and supply shared text-drawing and layout-file routines. Two
 * StringFormat instances are created on first use, cached in static fields and reused by the
 * drawing helpers. The grid data helpers wrap a bulk change to a ConcurrentFastBindingList so the
 * grid refreshes once rather than per item. Layouts are restored from XML files, and a file that
 * fails to parse is deleted so later loads fall back to the default layout. Text-size deltas for
 * image-aligned controls come from a single height-based formula.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using MELRERO.Core;
using MELRERO.UI.UserControls.Properties;

namespace MELRERO.UI.UserControls
{
   public static class DevExpressExtensions
   {
      /// <summary>
      /// Created on the first read of Centered and kept for later reads; nothing shown resets
      /// either cached field.
      /// </summary>
      private static StringFormat _centered;
      private static StringFormat _gridCellDefault;

      public static StringFormat Centered
      {
         get
         {
            // The null-coalescing assignment both stores the new format and returns it, so later
            // calls get the same instance.
            return _centered ??
                   (_centered = new StringFormat
                                {
                                   Alignment = StringAlignment.Center,
                                   LineAlignment = StringAlignment.Center
                                });
         }
      }

      public static StringFormat GridCellDefault
      {
         get
         {
            // Left-aligned, vertically centered and trimmed with an ellipsis; the first DrawText
            // overload draws grid cell text with it.
            return _gridCellDefault ??
                   (_gridCellDefault = new StringFormat
                                       {
                                          Alignment = StringAlignment.Near,
                                          LineAlignment = StringAlignment.Center,
                                          Trimming = StringTrimming.EllipsisCharacter
                                       });
         }
      }

      /// <summary>
      /// Adds the control as a new item of the group with 2 pixels of padding on each side. The
      /// control's WinForms Margin becomes the item's layout spacing.
      /// </summary>
      public static void AddControlToLayoutGroup(
         this LayoutControlGroup group,
         Control control,
         string layoutItemText)
      {
         group.NotNull(nameof(group));
         control.NotNull(nameof(control));

         var controlItem = group.AddItem(layoutItemText, control);
         controlItem.TextVisible = !string.IsNullOrEmpty(layoutItemText);
         controlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
         var margin = control.Margin;
         // Margin values are passed in left, right, top, bottom order.
         controlItem.Spacing = new DevExpress.XtraLayout.Utils.Padding(
            margin.Left,
            margin.Right,
            margin.Top,
            margin.Bottom);
         controlItem.TextVisible = false;
         // The two type checks are independent, so a control that matches both gets both auto-size
         // settings.
         if(controlItem.Control is BaseControl baseControl)
         {
            baseControl.AutoSizeInLayoutControl = true;
         }
         if(controlItem.Control is SimpleButton simpleButton)
         {
            simpleButton.AutoWidthInLayoutControl = true;
         }
      }

      /// <summary>
      /// Adds one Count summary per group row, formatted with the DefaultGroupFormat resource
      /// string.
      /// </summary>
      public static void AddDefaultSummaryCount(this GridGroupSummaryItemCollection collection)
      {
         collection.NotNull(nameof(collection));

         collection.Add(
                       new GridGroupSummaryItem
                       {
                          SummaryType = SummaryItemType.Count,
                          DisplayFormat = Resources.DefaultGroupFormat
                       });
      }

      /// <summary>
      ///   Adds the specified bindingList values without triggering data table rebuilding. A refresh is triggered
      ///   immediately, so that <paramref name="grid" /> will show data from
      ///   <paramref name="bindingList" />.
      /// </summary>
      /// <param name="grid">
      ///   STGrid instance. Its datasource must be populated with <paramref name="bindingList" />.
      /// </param>
      /// <param name="bindingList">The binding list.</param>
      /// <param name="values">The values that will be added to <paramref name="bindingList" />.</param>
      /// <typeparam name="TKey">Primary key type.</typeparam>
      /// <typeparam name="TValue">Data type.</typeparam>
      /// <exception cref="ArgumentNullException">Thrown when one or more required arguments are null.</exception>
      public static void AddOrUpdate<TKey, TValue>(
         this STGrid grid,
         ConcurrentFastBindingList<TKey, TValue> bindingList,
         System.Collections.Generic.IReadOnlyCollection<TValue> values)
      {
         // Only grid and bindingList are checked here; values goes to the binding list unchecked.
         grid.NotNull(nameof(grid));
         bindingList.NotNull(nameof(bindingList));

         // With notifications off, the bulk add raises no per-item ListChanged events. The single
         // RefreshDataSource call afterwards makes the grid reread the list once.
         bindingList.RaiseListChangedEvents = false;
         bindingList.AddOrUpdate(values);
         bindingList.RaiseListChangedEvents = true;

         grid.RefreshDataSource();
      }

      /// <summary>
      /// Changes the column's own display format to numeric "G", then adds a Sum group summary over
      /// the column's field, shown under that column.
      /// </summary>
      public static void AddSummarySum(this GridGroupSummaryItemCollection collection, STGridColumn numericColumn)
      {
         collection.NotNull(nameof(collection));
         numericColumn.NotNull(nameof(numericColumn));

         numericColumn.DisplayFormat.FormatType = FormatType.Numeric;
         numericColumn.DisplayFormat.FormatString = "G";

         collection.Add(SummaryItemType.Sum, numericColumn.FieldName, numericColumn);
      }

      /// <summary>
      /// Turns the picture into a static, non-interactive image. It takes no focus and has no
      /// border, context menu, wheel zoom or wheel scroll, and shows no placeholder image while
      /// loading or after an error.
      /// </summary>
      public static void ApplyReadOnlyDefaults(this PictureEdit picture)
      {
         picture.NotNull(nameof(picture));

         picture.BackColor = Color.Transparent;
         picture.Properties.AllowFocused = false;
         picture.Properties.AllowHtmlDraw = DefaultBoolean.False;
         picture.Properties.AllowScrollOnMouseWheel = DefaultBoolean.False;
         picture.Properties.AllowZoomOnMouseWheel = DefaultBoolean.False;
         picture.Properties.BorderStyle = BorderStyles.NoBorder;
         picture.Properties.ErrorImage = null;
         picture.Properties.InitialImage = null;
         picture.Properties.ReadOnly = true;
         picture.Properties.ShowMenu = false;
         picture.Properties.ShowZoomSubMenu = DefaultBoolean.False;
      }

      /// <summary>
      /// Applies the same whole-number editing settings as SetNumberOnlyMode and then restricts
      /// input to the TCP/UDP port range 1 to 65535. MaxLength 5 is exactly the digit count of
      /// 65535.
      /// </summary>
      public static void ConfigureForNetworkPort(this RepositoryItemSpinEdit spinEdit)
      {
         spinEdit.NotNull(nameof(spinEdit));

         spinEdit.AllowNullInput = DefaultBoolean.False;
         spinEdit.DisplayFormat.FormatString = "d";
         spinEdit.DisplayFormat.FormatType = FormatType.Numeric;
         spinEdit.EditFormat.FormatString = "d";
         spinEdit.EditFormat.FormatType = FormatType.Numeric;
         spinEdit.IsFloatValue = false;
         spinEdit.Mask.EditMask = "d";
         spinEdit.Mask.UseMaskAsDisplayFormat = true;
         spinEdit.MaxLength = 5;
         spinEdit.SetLimits(1, 65535);
      }

      /// <summary>
      /// Snapshots the TControl instances hosted by LayoutControlItems in this group's Items before
      /// clearing the group, so the references are still available for disposal afterwards.
      /// Controls of other types are removed from the group but not disposed.
      /// </summary>
      public static void DisposeAndClearChildrenOfType<TControl>(this LayoutControlGroup layoutControlGroup)
         where TControl : class, IDisposable
      {
         layoutControlGroup.NotNull(nameof(layoutControlGroup));

         var controls = layoutControlGroup
                        .Items.OfType<LayoutControlItem>()
                        .Select(item => item.Control)
                        .OfType<TControl>()
                        .ToArray();

         // The group is cleared before disposal, so no layout item still refers to a control while
         // it is being disposed.
         layoutControlGroup.Clear();

         foreach(var control in controls)
         {
            control.Dispose();
         }
      }

      /// <summary>
      ///   Hides the column at the specified index.
      /// </summary>
      /// <param name="grid">The control.</param>
      /// <param name="columnIndex">Index of the column (starting at zero).</param>
      /// <exception cref="System.ArgumentOutOfRangeException">Thrown when the columnIndex is not in a valid range.</exception>
      public static void HideColumn(this LayoutControlGroup grid, int columnIndex)
      {
         grid.NotNull(nameof(grid));

         // For example, with three column definitions the valid indices are 0, 1 and 2, and 3
         // throws.
         if(columnIndex < 0 || columnIndex >= grid.OptionsTableLayoutGroup.ColumnDefinitions.Count)
         {
            throw new ArgumentOutOfRangeException(nameof(columnIndex));
         }

         // The column is shrunk to an absolute 1-pixel width rather than removed, so the indices
         // of the other columns stay valid.
         grid.OptionsTableLayoutGroup.ColumnDefinitions[columnIndex].SizeType = SizeType.Absolute;
         grid.OptionsTableLayoutGroup.ColumnDefinitions[columnIndex].Width = 1;
      }

      /// <summary>
      ///   Hides the row at the specified index.
      /// </summary>
      /// <param name="grid">The control.</param>
      /// <param name="rowIndex">Index of the row (starting at zero).</param>
      /// <exception cref="System.ArgumentOutOfRangeException">Thrown when the rowIndex is not in a valid range.</exception>
      public static void HideRow(this LayoutControlGroup grid, int rowIndex)
      {
         grid.NotNull(nameof(grid));

         if(rowIndex < 0 || rowIndex >= grid.OptionsTableLayoutGroup.RowDefinitions.Count)
         {
            throw new ArgumentOutOfRangeException(nameof(rowIndex));
         }

         // Like HideColumn, the row definition is kept and shrunk to an absolute 1-pixel height so
         // that the other row indices do not shift.
         grid.OptionsTableLayoutGroup.RowDefinitions[rowIndex].SizeType = SizeType.Absolute;
         grid.OptionsTableLayoutGroup.RowDefinitions[rowIndex].Height = 1;
      }

      public static void SelectIndexWithComboBoxItemValue(
         this DevExpress.XtraBars.BarEditItem editItem,
         RepositoryItemComboBox comboBox,
         ComboBoxItem value)
      {
         editItem.NotNull(nameof(editItem));
         comboBox.NotNull(nameof(comboBox));

         // Matches with ComboBoxItem.Equals, skips entries that are not ComboBoxItems and takes
         // the first match. If nothing matches, EditValue is left unchanged.
         var item = comboBox.Items.OfType<ComboBoxItem>().FirstOrDefault(i => i.Equals(value));

         if(item != null)
         {
            // Looking up by IndexOf returns the same object that FirstOrDefault found.
            editItem.EditValue = comboBox.Items[comboBox.Items.IndexOf(item)];
         }
      }

      /// <summary>
      ///   Selects a comboBox item, who's value matches the specified generic argument.
      /// </summary>
      /// <typeparam name="T">Type of value.</typeparam>
      /// <param name="editItem">The barEditItem instance.</param>
      /// <param name="comboBox">The comboBox with desired index of value.</param>
      /// <param name="value">The value to search for in the specified <paramref name="comboBox"/> instance.</param>
      public static void SelectIndexWithValue<T>(
         this DevExpress.XtraBars.BarEditItem editItem,
         RepositoryItemComboBox comboBox,
         T value)
         where T : struct
      {
         editItem.NotNull(nameof(editItem));
         comboBox.NotNull(nameof(comboBox));

         // Only ComboBoxItem<T> entries are searched, and the stored struct values are compared
         // with Equals. A value with no matching item leaves EditValue unchanged.
         var item = comboBox.Items.OfType<ComboBoxItem<T>>().FirstOrDefault(i => i.Value.Equals(value));

         if(item != null)
         {
            editItem.EditValue = comboBox.Items[comboBox.Items.IndexOf(item)];
         }
      }

      public static void SetBindingValues<TKey, TValue>(
         this GridControl grid,
         ConcurrentFastBindingList<TKey, TValue> bindingList,
         System.Collections.Generic.IReadOnlyCollection<TValue> values)
      {
         grid.NotNull(nameof(grid));
         bindingList.NotNull(nameof(bindingList));

         // BeginDataUpdate/EndDataUpdate defer the view's update until the replace is done. When
         // MainView is null, the replace still runs without that bracket.
         grid.MainView?.BeginDataUpdate();
         bindingList.Replace(values, false);
         grid.MainView?.EndDataUpdate();
      }

      /// <summary>
      ///   Sets the <paramref name="control" />'s FontSizeDelta so that images (SVG) with size 24 are
      ///   aligned with the text of the control.
      /// </summary>
      /// <param name="control">The control.</param>
      public static void SetFontSizeToAlignWithImage24(this BaseStyleControl control)
      {
         control.NotNull(nameof(control));

         // DetermineFontSizeDelta(24) gives (24 − 16) / 8 = 1.
         control.Appearance.FontSizeDelta = DetermineFontSizeDelta(24);
      }

      /// <summary>
      ///   Sets the <paramref name="control" />'s FontSizeDelta so that images (SVG) with size 32 are
      ///   aligned with the text of the control.
      /// </summary>
      /// <param name="control">The control.</param>
      public static void SetFontSizeToAlignWithImage32(this BaseStyleControl control)
      {
         control.NotNull(nameof(control));

         // DetermineFontSizeDelta(32) gives (32 − 16) / 8 = 2.
         control.Appearance.FontSizeDelta = DetermineFontSizeDelta(32);
      }

      /// <summary>
      ///   Sets the image of the <paramref name="picture" />.
      /// </summary>
      /// <param name="picture">The picture edit control.</param>
      /// <param name="image">The image.</param>
      /// <param name="size">The size.</param>
      public static void SetImage(this PictureEdit picture, SvgImage image, Size size)
      {
         picture.NotNull(nameof(picture));

         // The size is set before the image, so the image is first shown at the requested size.
         picture.SvgImageSize = size;
         picture.SvgImage = image;
      }

      public static void SetImage(this LayoutControlItem item, SvgImage image, int sizeDimension)
      {
         item.NotNull(nameof(item));

         // An item whose image options are being disposed is left alone.
         if(item.ImageOptions.IsDisposing)
         {
            return;
         }

         item.ImageAlignment = ContentAlignment.MiddleLeft;
         item.ImageOptions.SvgImageColorizationMode = STUserLookAndFeel.SvgImageColorizationMode;
         // The item's image is drawn in a square of sizeDimension on each side.
         item.ImageOptions.SvgImageSize = new Size(sizeDimension, sizeDimension);
         item.ImageOptions.SvgImage = image;
      }

      public static void SetImage(this DevExpress.XtraBars.BarItem item, SvgImage image)
      {
         item.NotNull(nameof(item));

         if(item.ImageOptions.IsDisposing)
         {
            return;
         }

         item.ImageOptions.SvgImageColorizationMode = STUserLookAndFeel.SvgImageColorizationMode;
         item.ImageOptions.SvgImage = image;
         // Caption plus glyph is requested only when there is caption text; otherwise PaintStyle
         // is left as it was.
         if(!string.IsNullOrEmpty(item.Caption))
         {
            item.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
         }
      }

      /// <summary>
      /// Sets the image of the <paramref name="page"/>.
      /// </summary>
      /// <param name="page">The page.</param>
      /// <param name="image">The image.</param>
      public static void SetImage(this DevExpress.XtraTab.XtraTabPage page, SvgImage image)
      {
         page.NotNull(nameof(page));

         if(page.ImageOptions.IsDisposing)
         {
            return;
         }
         page.ImageOptions.SvgImageColorizationMode = STUserLookAndFeel.SvgImageColorizationMode;
         // Tab page images always use the application-wide default glyph size instead of a
         // caller-supplied size.
         page.ImageOptions.SvgImageSize = STUserLookAndFeel.DefaultGlyphSize;
         page.ImageOptions.SvgImage = image;
      }

      public static void SetLimits(this RepositoryItemSpinEdit spinEdit, int minimum, int maximum)
      {
         spinEdit.NotNull(nameof(spinEdit));

         // Sets only the two bounds; the editor's current value is not changed here.
         spinEdit.MaxValue = maximum;
         spinEdit.MinValue = minimum;
      }

      public static void SetNumberOnlyMode(this RepositoryItemSpinEdit spinEdit)
      {
         spinEdit.NotNull(nameof(spinEdit));

         spinEdit.AllowNullInput = DefaultBoolean.False;
         spinEdit.DisplayFormat.FormatString = "d";
         spinEdit.DisplayFormat.FormatType = FormatType.Numeric;
         spinEdit.EditFormat.FormatString = "d";
         spinEdit.EditFormat.FormatType = FormatType.Numeric;
         spinEdit.IsFloatValue = false;
         spinEdit.Mask.EditMask = "d";
         spinEdit.Mask.UseMaskAsDisplayFormat = true;
      }

      public static void SetVisibility(this LayoutControlItem item, bool visible)
      {
         item.NotNull(nameof(item));

         // False maps to Never rather than a hidden-at-runtime state, so the item is not shown at
         // all.
         item.Visibility = visible ? LayoutVisibility.Always : LayoutVisibility.Never;
      }

      public static void SetVisibility(this LayoutControlGroup item, bool visible)
      {
         item.NotNull(nameof(item));

         item.Visibility = visible ? LayoutVisibility.Always : LayoutVisibility.Never;
      }

      /// <summary>
      ///   Updates the value of the <paramref name="spinEdit" /> using a value that may not be compatible with the current
      ///   settings in <see cref="SpinEdit.Properties" />.
      /// </summary>
      /// <param name="spinEdit">The spinEdit control.</param>
      /// <param name="previouslySavedValue">The previously saved value.</param>
      public static void UpgradeValue(this SpinEdit spinEdit, double previouslySavedValue)
      {
         spinEdit.NotNull(nameof(spinEdit));

         // Convert.ToDecimal throws OverflowException for NaN, infinity or values beyond the
         // decimal range.
         var value = Convert.ToDecimal(previouslySavedValue);

         // Clamps into [MinValue, MaxValue]. For example, with limits 1 to 65535, a saved 70000
         // becomes 65535, a saved 0 becomes 1, and a saved 8080 is kept.
         if(value > spinEdit.Properties.MaxValue)
         {
            spinEdit.Value = spinEdit.Properties.MaxValue;
         }
         else if(value < spinEdit.Properties.MinValue)
         {
            spinEdit.Value = spinEdit.Properties.MinValue;
         }
         else
         {
            spinEdit.Value = value;
         }
      }

      internal static int DetermineFontSizeDelta(this int height)
      {
         // Adds one delta step for each 8 pixels above 16, with heights of 16 or less giving 0.
         // Ties round to even: 20 gives 0.5 and becomes 0, while 28 gives 1.5 and becomes 2.
         return (int) Math.Round(Math.Max((height - 16) / 8f, 0), MidpointRounding.ToEven);
      }

      internal static void DrawText(
         GraphicsCache graphics,
         string text,
         Font appearanceFont,
         Color appearanceForeColor,
         RectangleF bounds)
      {
         // Draws with the cached GridCellDefault format, so cell text is trimmed with an ellipsis
         // rather than wrapped past the bounds.
         graphics.DrawString(text, appearanceFont, appearanceForeColor, bounds, GridCellDefault);
      }

      internal static void DrawText(GridGroupRowInfo info, Point point)
      {
         // Draws the group row caption at a single point with the GenericDefault format, using a
         // brush from the row's graphics cache.
         info.Cache.DrawString(info.GroupText,
                               info.Appearance.Font,
                               info.Cache.GetSolidBrush(info.Appearance.ForeColor),
                               point,
                               StringFormat.GenericDefault);
      }

      internal static void DrawText(
         GraphicsCache graphics,
         string text,
         Font appearanceFont,
         Color appearanceForeColor,
         Rectangle bounds,
         StringFormat stringFormat)
      {
         graphics.DrawString(text, appearanceFont, appearanceForeColor, bounds, stringFormat);
      }

      internal static bool LoadLayoutFromFile(this ISupportXtraSerializer control, string filePath)
      {
         // The design-mode check comes before the null check, so in the designer this returns
         // false even for a null control.
         if(ControlExtensions.IsActuallyDesignMode())
         {
            return false;
         }

         Argument.NotNull(control, nameof(control));

         // Returns true only when a layout was actually restored. A missing file returns false and
         // leaves the control's current layout in place.
         if(!File.Exists(filePath))
         {
            return false;
         }

         try
         {
            control.RestoreLayoutFromXml(filePath);
            return true;
         }
         catch(XmlException)
         {
            Trace.Out().Information("Found corrupt layout. Deleting: '{0}'", filePath);
            try
            {
               File.Delete(filePath);
               Trace.Out().Information("Deleted: '{0}'", filePath);
            }
            catch(IOException ioException)
            {
               Trace.Out().Error(ioException);
            }
         }

         return false;
      }

      internal static void SaveLayoutToFile(this ISupportXtraSerializer control, string filePath)
      {
         control.NotNull(nameof(control));

         // A null or empty path skips saving without an error.
         if(!string.IsNullOrEmpty(filePath))
         {
            control.SaveLayoutToXml(filePath);
         }
      }

      internal static ColumnDescriptor[] SelectColumnDescriptors(this System.Collections.Generic.IEnumerable<GridColumn> columns)
      {
         // Produces one caption/field-name pair per column, in the order the columns arrive.
         return
            columns.Select(column => new ColumnDescriptor(column.Caption, column.FieldName)).ToArray();
      }

      internal static GridColumn[] SelectVisibleColumns(this DevExpress.XtraGrid.Views.Base.ColumnView view)
      {
         // A null view or a null column collection yields an empty array. Otherwise only visible
         // columns are returned, in on-screen order by VisibleIndex.
         return view?.Columns == null
                   ? new GridColumn[0]
                   : view.Columns.Where(column => column.Visible).OrderBy(column => column.VisibleIndex).ToArray();
      }
   }
}
