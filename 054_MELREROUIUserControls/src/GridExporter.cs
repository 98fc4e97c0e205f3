/*
 * Turns a non-empty collection of keyed items and a grid view into the DataTable and sort order
 * that the CSV exporter base class uses. The constructor captures the grid's visible columns in
 * on-screen order. BuildTable creates one typed column per visible column plus a key column and
 * fills one row per item by reading properties by field name. ExtractSortedColumns records the
 * grid's sort columns ordered by their sort index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
   public sealed class GridExporter<TKey, TData> : BaseCsvExporter where TData : IKeyedType<TKey>
   {
      private readonly GridView _gridView;
      private readonly IReadOnlyCollection<TData> _items;

      public GridExporter(IReadOnlyCollection<TData> items, GridView gridView)
      {
         // The collection must be non-empty because BuildTable takes every column type from the
         // first item.
         items.NotNullOrEmpty(nameof(items));
         gridView.NotNull(nameof(gridView));

         _items = items;
         _gridView = gridView;
         SetVisibleColumns(DevExpressExtensions.SelectColumnDescriptors(_gridView.SelectVisibleColumns()));
      }

      protected override void BuildTable()
      {
         Table = new DataTable();
         Table.Locale = CultureInfo.CurrentUICulture;

         var item = _items.First();

         foreach(var column in VisibleColumns)
         {
            // DataTable columns do not accept Nullable<T>, so the underlying type is used and null
            // values are stored as DBNull.
            var regularType = ConvertNullableTypeToRegularType(item.GetPropertyType(column.FieldName));
            Table.Columns.Add(column.Caption, regularType);
         }

         // The key column is added after all visible columns and gets each item's UniqueId.
         Table.Columns.Add(KeyColumnName, typeof(TKey));
         foreach(var entity in _items)
         {
            var dataRow = Table.NewRow();
            foreach(var column in VisibleColumns)
            {
               dataRow[column.Caption] = entity.GetPropertyValue(column.FieldName) ?? DBNull.Value;
            }
            dataRow[KeyColumnName] = entity.UniqueId;
            Table.Rows.Add(dataRow);
         }

         // Marks every added row as Unchanged.
         Table.AcceptChanges();
      }

      protected override void ExtractSortedColumns()
      {
         // The list is keyed by SortIndex, so columns come out in sort-priority order. Two columns
         // with the same SortIndex would make Add throw.
         var columns = new SortedList<int, Tuple<SortOrder, string>>();
         foreach(GridColumn gridColumn in _gridView.SortedColumns)
         {
            var sortOrder = Map(gridColumn.SortOrder);
            columns.Add(gridColumn.SortIndex, Tuple.Create(sortOrder, gridColumn.Caption));
         }

         SetSortedColumns(columns);
      }

      private static Type ConvertNullableTypeToRegularType(Type type)
      {
         if(!ImplementsNullableValue(type))
         {
            return type;
         }

         var typeFullName = type.FullName;

         if(typeFullName == null)
         {
            throw new InvalidOperationException("type needs handling: " + type);
         }
         // Matching is done by substring of the full name. For example, Nullable<Int32> has
         // "System.Int32" in its full name and becomes int. Any other nullable type, such as a
         // nullable decimal, throws.
         if(typeFullName.Contains("System.Int32"))
         {
            return typeof(int);
         }
         if(typeFullName.Contains("System.Int16"))
         {
            return typeof(short);
         }
         if(typeFullName.Contains("System.DateTime"))
         {
            return typeof(DateTime);
         }
         if(typeFullName.Contains("System.Int64"))
         {
            return typeof(long);
         }
         if(typeFullName.Contains("System.TimeSpan"))
         {
            return typeof(TimeSpan);
         }
         throw new InvalidOperationException("nullable type needs handling: " + typeFullName);
      }

      private static bool ImplementsNullableValue(Type dataType)
      {
         return dataType.GetTypeInfo().IsGenericType && dataType.GetGenericTypeDefinition() == typeof(Nullable<>);
      }

      private static SortOrder Map(ColumnSortOrder columnSortOrder)
      {
         switch(columnSortOrder)
         {
            case ColumnSortOrder.Ascending:
               return SortOrder.Ascending;
            case ColumnSortOrder.Descending:
               return SortOrder.Descending;
            // Any other value, including ColumnSortOrder.None, maps to SortOrder.None.
            default:
               return SortOrder.None;
         }
      }
   }
}
