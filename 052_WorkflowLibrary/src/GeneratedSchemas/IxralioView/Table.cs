/*
 * Render that also carries a row count, a fixed-height flag and an ordered list of columns. It
 * writes the inherited control path first, then "row_count", "fixed_height" and each column, and
 * reads them back in that order, replacing the column list. Equality and hashing compare all three
 * added values on top of Render's path check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas.IxralioView
{
    public class Table : Render
    {
        internal Table()
        {
        }

        /// <summary>
        /// FixedHeight keeps its default of true when this overload is used.
        /// </summary>
        public Table(string controlPath, int rowCount)
        {
            ControlPath = controlPath;
            RowCount = rowCount;
        }

        public Table(string controlPath, int rowCount, bool fixedHeight)
        {
            ControlPath = controlPath;
            RowCount = rowCount;
            FixedHeight = fixedHeight;
        }
        protected override string DoGetEditorTypeName()
        {
            return "table";
        }
        
        /// <summary>
        /// Nullable: an instance made by the internal constructor has no row count until
        /// deserialization sets one.
        /// </summary>
        public int? RowCount { get; set; }
        public bool FixedHeight { get; set; } = true;
        public List<Column> Columns { get; set; } = new List<Column>();
        
        protected override void DoSerialize(IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);
            serializer.Write("row_count", RowCount);
            serializer.Write("fixed_height", FixedHeight);
            serializer.Write("column", Columns);
        }

        protected override void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);
            RowCount = deserializer.ReadIntWithoutDefault("row_count");
            FixedHeight = deserializer.ReadBool("fixed_height");
            // Each element read back is cast to Column, so an entry of any other type throws
            // InvalidCastException.
            Columns = deserializer.ReadArray("column", "WorkflowLibrary.GeneratedSchemas.IxralioView").Cast<Column>().ToList();
        }
        
        public override bool Equals(object obj)
        {
            var x = obj as Table;
            if (x is null)
            {
                return false;
            }
            
            if (GetType() != x.GetType())
            {
                return false;
            }
            
            if (!base.Equals(obj))
            {
                return false;
            }

            // Nullable equality: two missing counts compare equal, and a missing count never
            // equals a set one.
            if (!RowCount.Equals(x.RowCount))
            {
                return false;
            }
            
            if (!FixedHeight.Equals(x.FixedHeight))
            {
                return false;
            }
            
            if (Columns == null != (x.Columns == null))
            {
                return false;
            }

            // Columns are compared in order with Column.Equals, so reordering the columns makes
            // two tables unequal.
            if (Columns != null && !Columns.SequenceEqual(x.Columns))
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Example: columns hashing to 2 and 3 fold to 17*31+2 = 529, then 529*31+3 = 16402.
        /// </summary>
        public override int GetHashCode()
        {
            // Columns hashes by its elements in order, matching the sequence comparison in Equals.
            var r = new {Base = base.GetHashCode(), RowCount, FixedHeight, Columns = Columns == null ? 0 : Columns.Aggregate(17, (h, c) => unchecked(h * 31 + (c?.GetHashCode() ?? 0)))}.GetHashCode();
            return r;
        }

        public override string ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
