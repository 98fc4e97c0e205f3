/*
 * A grid view that gives screen readers per-row and per-cell objects through IAccessibleGrid. Each
 * row is named by the EventID of the EventDefinition bound to it. Cells are created only for
 * visible columns.
 */
using System.Globalization;
using DevExpress.Accessibility;
using Common.Auditing;
using DevExpress.XtraGrid.Accessibility;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AMConsole.Views
{
   internal class CustomEventSelectionGridView : GridView, IAccessibleGrid
    {
        IAccessibleGridRow IAccessibleGrid.GetRow(int index)
        {
            return new CustomEventSelectionGridViewAccessibleDataRow(this, index);
        }
        
        #region Constructor
        public CustomEventSelectionGridView() 
        { 
        }
        #endregion
    }

   internal class CustomEventSelectionGridViewAccessibleDataRow : GridAccessibleDataRow
   {

       protected override string GetAccessibleRowName()
       {
           // GetRow returns the row's bound object, which GetRowEventId casts to EventDefinition,
           // so rows must hold that type or be null.
           return CustomEventSelectionGridViewCell.GetRowEventId(View.GetRow(RowHandle));
       }
       internal CustomEventSelectionGridViewAccessibleDataRow(GridView owner, int rowHandle)
            : base(owner, rowHandle)
        { }

        public override IAccessibleGridRowCell GetCell(int index)
        {
            // Indexes count visible columns only; with 3 visible columns, index 3 returns null.
            if (index >= View.VisibleColumns.Count)
                return null;
            return new CustomEventSelectionGridViewCell(View, RowHandle, View.VisibleColumns[index]);
        }

   }

   internal class CustomEventSelectionGridViewCell : GridAccessibleRowCell
   {
       internal static string GetRowEventId(object node)
       {
           string strEventId = string.Empty;

           // A row with no bound object is named with an empty string.
           if (node != null)
           {
               EventDefinition rowEventDefinition = (EventDefinition)node;
               // An EventID of 42 becomes "42".
               strEventId = (string.Format(CultureInfo.CurrentCulture, "{0}", rowEventDefinition.EventID));
           }
           return strEventId;
       }

        internal CustomEventSelectionGridViewCell(GridView owner, int rowIndex, GridColumn column)
            : base(owner, rowIndex, column)
        { }

   }
}
