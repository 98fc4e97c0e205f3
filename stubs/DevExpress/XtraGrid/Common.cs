// Stand-in for the DevExpress library (DevExpress.XtraGrid): enums, summaries and format rules the
// grid views share. Written from the callers in this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
	public enum ColumnSortMode
	{
		Default,
		Value,
		DisplayText,
		Custom
	}

	public enum ColumnGroupInterval
	{
		Default,
		Value,
		Date,
		DateMonth,
		DateYear,
		DateRange,
		Alphabetical,
		DisplayText,
		ExactValue,
		Range
	}

	public enum ColumnFilterMode
	{
		Value,
		DisplayText
	}

	public enum GridFindPanelLocation
	{
		Default,
		Panel,
		SearchControl
	}

	/// <summary>Option groups of the views: plain values with an update bracket.</summary>
	public class GridBaseOptions
	{
		private int _updateCount;

		/// <summary>
		/// Here only EndUpdate raises Changed, and setting an option property never does.
		/// DevExpress options raise Changed whenever an option's value changes.
		/// </summary>
		public event EventHandler Changed;

		public void BeginUpdate()
		{
			_updateCount++;
		}

		public void EndUpdate()
		{
			if (_updateCount > 0 && --_updateCount == 0) Changed?.Invoke(this, EventArgs.Empty);
		}

		public void CancelUpdate()
		{
			if (_updateCount > 0) _updateCount--;
		}

		public virtual void Assign(GridBaseOptions options)
		{
			if (options == null) return;
			foreach (var property in GetType().GetProperties())
			{
				if (!property.CanRead || !property.CanWrite || property.GetIndexParameters().Length > 0) continue;
				var source = options.GetType().GetProperty(property.Name);
				if (source == null || source.PropertyType != property.PropertyType) continue;
				property.SetValue(this, source.GetValue(options));
			}
		}
	}

	public class GridSummaryItem
	{
		public GridSummaryItem()
		{
		}

		public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
		{
			SummaryType = summaryType;
			FieldName = fieldName;
			DisplayFormat = displayFormat;
		}

		public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;

		public string FieldName { get; set; } = string.Empty;

		public string DisplayFormat { get; set; } = string.Empty;

		public object Tag { get; set; }

		/// <summary>Computes the summary over the given cell values.</summary>
		public object Calculate(IEnumerable<object> values)
		{
			var count = 0;
			decimal sum = 0;
			object min = null, max = null;
			foreach (var value in values)
			{
				count++;
				if (value == null || value is DBNull) continue;
				try
				{
					sum += Convert.ToDecimal(value);
				}
				catch (Exception)
				{
				}

				if (min == null || Data.Filtering.BinaryOperator.Compare(value, min) < 0) min = value;
				if (max == null || Data.Filtering.BinaryOperator.Compare(value, max) > 0) max = value;
			}

			switch (SummaryType)
			{
				case SummaryItemType.Count: return count;
				case SummaryItemType.Sum: return sum;
				case SummaryItemType.Average: return count == 0 ? 0m : sum / count;
				case SummaryItemType.Min: return min;
				case SummaryItemType.Max: return max;
			}

			return null;
		}

		public string GetDisplayText(object value)
		{
			if (string.IsNullOrEmpty(DisplayFormat)) return Convert.ToString(value);
			try
			{
				return DisplayFormat.Contains("{") ? string.Format(DisplayFormat, value) : string.Format("{0:" + DisplayFormat + "}", value);
			}
			catch (FormatException)
			{
				return Convert.ToString(value);
			}
		}
	}

	public class GridGroupSummaryItem : GridSummaryItem
	{
		public GridGroupSummaryItem()
		{
		}

		public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter,
		                            string displayFormat) : base(summaryType, fieldName, displayFormat)
		{
			ShowInGroupColumnFooter = showInGroupColumnFooter;
		}

		public GridColumn ShowInGroupColumnFooter { get; set; }
	}

	public class GridColumnSummaryItem : GridSummaryItem
	{
		public GridColumnSummaryItem()
		{
		}

		public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
			: base(summaryType, fieldName, displayFormat)
		{
		}
	}

	public class GridSummaryItemCollection<T> : CollectionBase, IEnumerable<T> where T : GridSummaryItem
	{
		public T this[int index] => (T)List[index];

		public int Add(T item) => List.Add(item);

		public void AddRange(GridSummaryItem[] items)
		{
			foreach (var item in items)
				if (item is T typed)
					Add(typed);
		}

		public void Remove(T item)
		{
			if (List.Contains(item)) List.Remove(item);
		}

		public new IEnumerator<T> GetEnumerator()
		{
			foreach (T item in InnerList) yield return item;
		}
	}

	public class GridGroupSummaryItemCollection : GridSummaryItemCollection<GridGroupSummaryItem>
	{
		public GridGroupSummaryItemCollection()
		{
		}

		public GridGroupSummaryItemCollection(Views.Grid.GridView view)
		{
			View = view;
		}

		public Views.Grid.GridView View { get; }

		/// <summary>Replaces these items with copies of the other collection's items.</summary>
		public void Assign(GridGroupSummaryItemCollection source)
		{
			Clear();
			if (source == null) return;
			foreach (var item in source)
				Add(new GridGroupSummaryItem(item.SummaryType, item.FieldName, item.ShowInGroupColumnFooter, item.DisplayFormat) { Tag = item.Tag });
			View?.LayoutChanged();
		}

		public GridGroupSummaryItem Add(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter)
		{
			var item = new GridGroupSummaryItem(summaryType, fieldName, showInGroupColumnFooter, string.Empty);
			Add(item);
			return item;
		}

		public GridGroupSummaryItem Add(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter,
		                                string displayFormat)
		{
			var item = new GridGroupSummaryItem(summaryType, fieldName, showInGroupColumnFooter, displayFormat);
			Add(item);
			return item;
		}

		public GridGroupSummaryItem AddDefaultSummaryCount() => Add(SummaryItemType.Count, string.Empty, null, "({0})");
	}

	public class GridColumnSummaryItemCollection : GridSummaryItemCollection<GridColumnSummaryItem>
	{
	}

	/// <summary>A conditional-format rule of a grid view: the rule decides, the column(s) say where it paints.</summary>
	public class GridFormatRule
	{
		public string Name { get; set; } = string.Empty;

		public GridColumn Column { get; set; }

		public GridColumn ColumnApplyTo { get; set; }

		public FormatConditionRuleBase Rule { get; set; }

		public bool StopIfTrue { get; set; }

		public bool ApplyToRow { get; set; }

		public bool Enabled { get; set; } = true;

		public object Tag { get; set; }
	}

	public class GridFormatRuleCollection : CollectionBase, IEnumerable<GridFormatRule>
	{
		private int _updateCount;

		public event EventHandler CollectionChanged;

		public GridFormatRule this[int index] => (GridFormatRule)List[index];

		public GridFormatRule this[string name]
		{
			get
			{
				foreach (GridFormatRule rule in InnerList)
					if (rule.Name == name)
						return rule;
				return null;
			}
		}

		public int Add(GridFormatRule rule) => List.Add(rule);

		public void Remove(GridFormatRule rule)
		{
			if (List.Contains(rule)) List.Remove(rule);
		}

		public void BeginUpdate()
		{
			_updateCount++;
		}

		public void EndUpdate()
		{
			if (_updateCount > 0 && --_updateCount == 0) CollectionChanged?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			if (_updateCount == 0) CollectionChanged?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			if (_updateCount == 0) CollectionChanged?.Invoke(this, EventArgs.Empty);
		}

		public new IEnumerator<GridFormatRule> GetEnumerator()
		{
			foreach (GridFormatRule rule in InnerList) yield return rule;
		}
	}
}
