using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using static DevExpress.XtraTreeList.TreeList;
using EMConsole.ExpressionBuilder.Interfaces;

namespace EMConsole.ExpressionBuilder.Controllers
{
	/// <summary>
	/// Nodes collection for ExpressionBuilder's virtual mode tree list.
	/// It controls the population of the tree list with expressions and implements tree list operations including:
	/// 1) navigation between the nodes by Up/Down/Left/Right tree list keys
	/// 2) cell data source type configuration
	/// 3) cell focusability control
	/// 4) child data source to provide children
	/// Performs default actions for Insert/Delete tree list keys
	/// </summary>
	public class ExpressionCollection : BindingList<Expression>, IVirtualTreeListData
	{
		/// <summary>
		/// C'tor
		/// </summary>
		public ExpressionCollection()
		{
			// Every change to this list, including item replacement from the move methods, marks
			// the shared Dirty flag unless initialisation is in progress.
			ListChanged += OnListChanged;
		}
		//*********************************************************************
		#region IVirtualTreeListData implementation

		/// <summary>
		/// Event that occurs when a virtual tree list needs a value for a specific cell.
		/// Populates the cell with the tree node data.
		/// </summary>
		public void VirtualTreeGetCellValue(DevExpress.XtraTreeList.VirtualTreeGetCellValueInfo info)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			// The node object handed back by the tree list is the Expression itself, so a direct
			// cast is used; any other node type throws InvalidCastException.
			Expression expression = (Expression)info.Node;

			// Columns whose field name is not listed here leave CellData unset.
			switch (info.Column.FieldName)
			{
				case "Name":
					{
						info.CellData = expression.Name;
						break;
					}
				case "Enabled":
					{
						info.CellData = expression.Enabled;
						break;
					}
				case "StopIfFails":
					{
						info.CellData = expression.StopIfFails;
						break;
					}
			}
		}

		/// <summary>
		/// Event that occurs when a virtual tree list needs data source of child nodes.
		///  Populates the cell with the expression-type data source of child nodes.
		/// </summary>
		public void VirtualTreeGetChildNodes(DevExpress.XtraTreeList.VirtualTreeGetChildNodesInfo info)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			Expression expression = (Expression)info.Node;
			// Each expression supplies its own child collection, so nesting depth is limited only
			// by the data.
			info.Children = expression.Children;
		}

		/// <summary>
		/// Event that occurs when a user changes a cell value in the tree list.
		/// Assigns the cell value to the correspondent Expression node property.
		/// </summary>		
		public void VirtualTreeSetCellValue(DevExpress.XtraTreeList.VirtualTreeSetCellValueInfo info)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			Expression expression = (Expression)info.Node;

			switch (info.Column.FieldName)
			{
				// The read side maps the "Name" column but this side maps "Action"; a column bound
				// to "Name" is never written back here.
				case "Action":
					{
						expression.Name = (string)info.NewCellData;
						break;
					}
				case "Enabled":
					{
						// The cast throws if the editor supplies anything other than a boxed bool.
						expression.Enabled = (bool)info.NewCellData;
						break;
					}
				case "StopIfFails":
					{
						expression.StopIfFails = (bool)info.NewCellData;
						break;
					}
			}
		}

		#endregion IVirtualTreeListData implementation
		//*********************************************************************

		/// <summary>
		/// Gets whether the tree has been dirtied.
		/// </summary>
		public static bool Dirty { get; private set; }

		/// <summary>
		/// Static like Dirty, so the flags are shared by every ExpressionCollection instance,
		/// nested child lists included.
		/// </summary>
		private static bool Initialising { get; set; }

		/// <summary>
		/// Begin initializing the tree.  To be called in the
		/// form initialisation routine Begin initializing the expressions collection.
		/// Expressions are being populated from the stored configuration.
		/// Dirty flag is not being activated in this mode (see OnListChanged handler)
		/// </summary>
		public static void BeginInitializingList()
		{
			Initialising = true;
			// Clearing Dirty here means changes made before initialising began are forgotten.
			Dirty = false;
		}

		//-----------------------------------------------------------------------
		#region IActionTreeList implementation

		/// <summary>
		/// Checks whether an item can be moved one level down the tree
		/// Criteria whether an item CAN be moved down:
		/// 1) There is an item item at the index+1 level (index+1 != list.Count)
		/// 2) The list does not contain a child at the index+1 level (list[index+1].Children.Count==0)
		/// </summary>
		public bool CanMoveDown(Expression item)
		{
			if (item == null)
			{
				return false;
			}

			var list = item.Parent != null ? item.Parent.Children : this;
			// Last valid index in the item's own list; for a three-item list customLast is 2, so
			// only indexes 0 and 1 may move down.
			int customLast = item.Parent != null ? item.Parent.Children.Count() - 1 : this.Count() - 1;
			int index = list.IndexOf(item);

			// The neighbour below must have no children, so a swap never moves a leaf past a
			// branch.
			return index != -1 && index != customLast && list[index + 1].Children.Count() == 0; ;
		}

		/// <summary>
		/// Checks whether an item can be moved one level left
		/// Criteria whether an item CAN be moved left:
		/// 1) the item is the only item in its list
		/// 2) the item has parent
		/// </summary>
		public bool CanMoveLeft(Expression item)
		{
			// GetCollection returns the root list for a null item, so a null item with a single
			// root entry still reaches the null check below and yields false.
			if (GetCollection(item).Count > 1)
			{
				return false;
			}
			return item != null && item.Parent != null;
		}

		/// <summary>
		/// Checks whether an item can be moved one level right
		/// Criteria whether an item CAN be moved right:
		/// 1) item is the last item in its list and has a "prev" sibling;
		/// the item becomes a child of the "prev" sibling if it is moved
		/// </summary>
		public bool CanMoveRight(Expression item)
		{
			var list = GetCollection(item);
			int index = list.IndexOf(item);
			// Only the last item of a list with at least two entries qualifies; with three items
			// only index 2 passes.
			return (index != -1 && index + 1 >= list.Count && index != 0);
		}

		/// <summary>
		/// Checks whether an item CAN be moved one level up
		/// CAN be moved up if:
		/// 1) there is an item at index-1  (index!=0)
		/// 2) list DOES NOT have a child at index
		/// </summary>	
		public bool CanMoveUp(Expression item)
		{
			var list = GetCollection(item);
			int index = list.IndexOf(item);
			// Unlike CanMoveDown, this tests the item's own children, not its neighbour's.
			return index != -1 && index != 0 && list[index].Children.Count <= 0;
		}

		/// <summary>
		/// checks whether the context menu can be shown at all
		/// </summary>
		public bool CanShowConditionMenu(Expression item)
		{

			var list = GetCollection(item);

			if (item != null)
			{
				// if it's not the last Node at it's level, the selection context menu is not needed
				if (list.IndexOf(item) + 1 < list.Count)
				{
					return false;
				}

				// if there is a subcondition, then this node can't branch again, so don't show the context menu
				if (item.Children.Any(subNode => subNode.Children.Count > 0))
				{
					return false;
				}

				// Otherwise, this node can be branched, show the menu
				return true;
			}
			else
			{
				// if there is a subcondition, then this node can't branch again, so don't show the context menu
				if (list.Count > 0 && list[list.Count() - 1].Children.Count > 0)
				{
					return false;
				}

				// otherwise, a root level node can always be branched
				return true;
			}
		}

		/// <summary>
		/// deletes an expression from the tree list
		/// </summary>
		public void Delete(IList<Expression> items)
		{
			// The selection is copied first so removing items cannot disturb enumeration of the
			// passed list.
			items.ToList().ForEach(item => GetCollection(item).Remove(item));
		}

		/// <summary>
		/// End initializing the expressions collection.
		/// </summary> 
		public static void EndInitializingList()
		{
			Initialising = false;
		}

		/// <summary>
		/// Moves an expression one level down.
		/// Actually interchanges the item with the next item in the list
		/// </summary>
		public void MoveDown(IList<Expression> items)
		{
			// moving the items in reverse order is necessary to stop items changing places when individual items are moved
			// this being because the list is being altered one item at a time and not the whole set at once
			List<Expression> workingOnSelectedItems = new List<Expression>(items);
			// Reversal makes the lowest selected item move first, so adjacent selected items each
			// shift down by one instead of swapping with each other.
			workingOnSelectedItems.Reverse();

			// Moves an expression one level down.
			// Actually interchanges the item with the next item in the list
			workingOnSelectedItems.ForEach(item =>
			{
				var list = GetCollection(item);
				int index = list.IndexOf(item);
				Expression tmp = list[index];
				// No bounds check: callers are expected to have passed CanMoveDown, otherwise
				// index + 1 throws.
				list.SetItem(index, list[index + 1]);
				list.SetItem(index + 1, tmp);
			});
		}

		/// <summary>
		/// Moves an expression one level left
		/// </summary>
		public void MoveLeft(IList<Expression> items)
		{
			// moving the items in reverse order is necessary to stop items changing places when individual items are moved
			// this being because the list is being altered one item at a time and not the whole set at once
			List<Expression> workingOnSelectedItems = new List<Expression>(items);
			workingOnSelectedItems.Reverse();

			workingOnSelectedItems.ForEach(item =>
			{
				// The target list is chosen before the item is removed, while Parent still points
				// at the old parent.
				var list = item != null && item.Parent != null && item.Parent.Parent != null ? item.Parent.Parent.Children : this;

				if (item != null)
				{
					GetCollection(item).Remove(item);
					// The item lands directly after its former parent; the Parent link is updated
					// only after the insert because IndexOf needs the old value.
					list.Insert(list.IndexOf(item.Parent) + 1, item);
					item.Parent = item.Parent.Parent;
				}
			});
		}

		/// <summary>
		/// Moves an expression one level right
		/// </summary>
		public void MoveRight(IList<Expression> items)
		{
			items.ToList().ForEach(item =>
			{
				var list = GetCollection(item);
				int index = list.IndexOf(item);
				// Requires index of at least 1; the previous sibling becomes the new parent, as
				// checked by CanMoveRight.
				var parent = list[index - 1];
				list.Remove(item);
				parent.Children.Add(item);
				item.Parent = parent;
			});
		}

		/// <summary>
		/// Moves an expression one level up.
		/// Actually interchanges the item with the previous item in the list
		/// </summary>
		public void MoveUp(IList<Expression> items)
		{
			// Processed in selection order, so for adjacent items the upper one moves first and
			// the pair keeps its relative order.
			items.ToList().ForEach(item =>
			{
				var list = GetCollection(item);
				int index = list.IndexOf(item);
				Expression tmp = list[index];
				// With index 0 this throws; callers rely on CanMoveUp.
				list.SetItem(index, list[index - 1]);
				list.SetItem(index - 1, tmp);
			});
		}

		private ExpressionCollection GetCollection(Expression item)
		{
			// Items without a parent, and null, belong to the root collection.
			return item == null || item.Parent == null ? this : item.Parent.Children;
		}

		#endregion IActionTreeList implementation
		//*********************************************************************

		void OnListChanged(object sender, ListChangedEventArgs e)
		{
			if (!Initialising)
			{
				Dirty = true;
			}
		}
	}
}
