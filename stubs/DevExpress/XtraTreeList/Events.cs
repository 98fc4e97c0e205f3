// Stand-in for the DevExpress library (DevExpress.XtraTreeList): the tree list's event arguments and
// the virtual-tree data interface. Written from the callers in this project.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(TreeListNode node)
		{
			Node = node;
		}

		public TreeListNode Node { get; }
	}

	public delegate void NodeEventHandler(object sender, NodeEventArgs e);

	public class FocusedNodeChangedEventArgs : NodeEventArgs
	{
		public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node)
		{
			OldNode = oldNode;
		}

		public TreeListNode OldNode { get; }
	}

	public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

	public class BeforeFocusNodeEventArgs : NodeEventArgs
	{
		public BeforeFocusNodeEventArgs(TreeListNode oldNode, TreeListNode node) : base(node)
		{
			OldNode = oldNode;
		}

		public TreeListNode OldNode { get; }

		public bool CanFocus { get; set; } = true;
	}

	public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);

	public class BeforeExpandEventArgs : NodeEventArgs
	{
		public BeforeExpandEventArgs(TreeListNode node) : base(node)
		{
		}

		public bool CanExpand { get; set; } = true;
	}

	public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

	public class BeforeCollapseEventArgs : NodeEventArgs
	{
		public BeforeCollapseEventArgs(TreeListNode node) : base(node)
		{
		}

		public bool CanCollapse { get; set; } = true;
	}

	public delegate void BeforeCollapseEventHandler(object sender, BeforeCollapseEventArgs e);

	public class CheckNodeEventArgs : NodeEventArgs
	{
		public CheckNodeEventArgs(TreeListNode node, CheckState prevState, CheckState state) : base(node)
		{
			PrevState = prevState;
			State = state;
		}

		public CheckState PrevState { get; }

		public CheckState State { get; set; }

		public bool CanCheck { get; set; } = true;
	}

	public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);

	public class CellValueChangedEventArgs : NodeEventArgs
	{
		public CellValueChangedEventArgs(TreeListColumn column, TreeListNode node, object value) : base(node)
		{
			Column = column;
			Value = value;
		}

		public TreeListColumn Column { get; }

		public object Value { get; }

		public bool ChangedByUser { get; internal set; }
	}

	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

	public class ValidateNodeEventArgs : NodeEventArgs
	{
		public ValidateNodeEventArgs(TreeListNode node) : base(node)
		{
		}

		public bool Valid { get; set; } = true;

		public string ErrorText { get; set; } = string.Empty;
	}

	public delegate void ValidateNodeEventHandler(object sender, ValidateNodeEventArgs e);

	public class CustomDrawEventArgs : EventArgs
	{
		public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance)
		{
			Cache = cache;
			Bounds = bounds;
			Appearance = appearance;
		}

		public GraphicsCache Cache { get; }

		public Graphics Graphics => Cache?.Graphics;

		public Rectangle Bounds { get; }

		public AppearanceObject Appearance { get; }

		public bool Handled { get; set; }

		internal Action DefaultDrawAction { get; set; }

		public void DefaultDraw()
		{
			if (Handled) return;
			DefaultDrawAction?.Invoke();
			Handled = true;
		}
	}

	public class CustomDrawNodeCellEventArgs : CustomDrawEventArgs
	{
		public CustomDrawNodeCellEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance,
		                                   TreeListNode node, TreeListColumn column, object cellValue, string cellText)
			: base(cache, bounds, appearance)
		{
			Node = node;
			Column = column;
			CellValue = cellValue;
			CellText = cellText;
		}

		public TreeListNode Node { get; }

		public TreeListColumn Column { get; }

		public object CellValue { get; }

		public string CellText { get; set; }

		public bool Focused { get; internal set; }
	}

	public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

	public class CustomDrawNodeImagesEventArgs : CustomDrawEventArgs
	{
		public CustomDrawNodeImagesEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance,
		                                     TreeListNode node, Rectangle selectRect, Rectangle stateRect)
			: base(cache, bounds, appearance)
		{
			Node = node;
			SelectRect = selectRect;
			StateRect = stateRect;
			SelectImageIndex = node.SelectImageIndex;
			StateImageIndex = node.StateImageIndex;
		}

		public TreeListNode Node { get; }

		public Rectangle SelectRect { get; }

		public Rectangle StateRect { get; }

		public int SelectImageIndex { get; set; }

		public int StateImageIndex { get; set; }
	}

	public delegate void CustomDrawNodeImagesEventHandler(object sender, CustomDrawNodeImagesEventArgs e);

	public class CustomDrawNodeIndicatorEventArgs : CustomDrawEventArgs
	{
		public CustomDrawNodeIndicatorEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node)
			: base(cache, bounds, appearance)
		{
			Node = node;
		}

		public TreeListNode Node { get; }

		public int ImageIndex { get; set; } = -1;
	}

	public delegate void CustomDrawNodeIndicatorEventHandler(object sender, CustomDrawNodeIndicatorEventArgs e);

	public class CompareNodeValuesEventArgs : EventArgs
	{
		public CompareNodeValuesEventArgs(TreeListNode node1, TreeListNode node2, object nodeValue1, object nodeValue2,
		                                  TreeListColumn column, SortOrder sortOrder, int result)
		{
			Node1 = node1;
			Node2 = node2;
			NodeValue1 = nodeValue1;
			NodeValue2 = nodeValue2;
			Column = column;
			SortOrder = sortOrder;
			Result = result;
		}

		public TreeListNode Node1 { get; }

		public TreeListNode Node2 { get; }

		public object NodeValue1 { get; }

		public object NodeValue2 { get; }

		public TreeListColumn Column { get; }

		public SortOrder SortOrder { get; }

		public int Result { get; set; }
	}

	public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);

	public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
	{
		public GetCustomNodeCellStyleEventArgs(TreeListColumn column, TreeListNode node, AppearanceObject appearance) : base(node)
		{
			Column = column;
			Appearance = appearance;
		}

		public TreeListColumn Column { get; }

		public AppearanceObject Appearance { get; }
	}

	public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

	public class GetCustomNodeCellEditEventArgs : NodeEventArgs
	{
		public GetCustomNodeCellEditEventArgs(TreeListColumn column, TreeListNode node, RepositoryItem repositoryItem) : base(node)
		{
			Column = column;
			RepositoryItem = repositoryItem;
		}

		public TreeListColumn Column { get; }

		public RepositoryItem RepositoryItem { get; set; }
	}

	public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);

	public class CalcNodeDragImageIndexEventArgs : NodeEventArgs
	{
		public CalcNodeDragImageIndexEventArgs(TreeListNode node, Point ptClient, DragEventArgs dragArgs, int imageIndex) : base(node)
		{
			PtClient = ptClient;
			DragArgs = dragArgs;
			ImageIndex = imageIndex;
		}

		public Point PtClient { get; }

		public DragEventArgs DragArgs { get; }

		public int ImageIndex { get; set; }
	}

	public delegate void CalcNodeDragImageIndexEventHandler(object sender, CalcNodeDragImageIndexEventArgs e);

	public class PopupMenuShowingEventArgs : EventArgs
	{
		public PopupMenuShowingEventArgs(TreeListMenuType menuType, Menu.TreeListMenu menu, TreeListHitInfo hitInfo, Point point)
		{
			MenuType = menuType;
			Menu = menu;
			HitInfo = hitInfo;
			Point = point;
		}

		public TreeListMenuType MenuType { get; }

		public Menu.TreeListMenu Menu { get; set; }

		public TreeListHitInfo HitInfo { get; }

		public Point Point { get; }

		public bool Allow { get; set; } = true;
	}

	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

	public enum HitInfoType
	{
		None,
		Empty,
		Cell,
		Button,
		Column,
		ColumnEdge,
		ColumnPanel,
		RowIndicator,
		Row,
		SelectImage,
		StateImage,
		NodeCheckBox,
		RowIndent,
		FilterPanel,
		VScrollBar,
		HScrollBar
	}

	public class TreeListHitInfo
	{
		public TreeListNode Node { get; internal set; }

		public TreeListColumn Column { get; internal set; }

		public HitInfoType HitInfoType { get; internal set; } = HitInfoType.None;

		public Point MousePoint { get; internal set; }

		public Rectangle Bounds { get; internal set; }

		public bool InRow => Node != null;

		public bool InRowCell => HitInfoType == HitInfoType.Cell;

		public bool InColumn => HitInfoType == HitInfoType.Column || HitInfoType == HitInfoType.ColumnEdge;

		public bool InColumnPanel => InColumn || HitInfoType == HitInfoType.ColumnPanel;

		/// <summary>The same answers grouped as a hit test.</summary>
		public TreeListHitTest HitTest => new TreeListHitTest(this);
	}

	public class TreeListHitTest
	{
		private readonly TreeListHitInfo _info;

		public TreeListHitTest(TreeListHitInfo info)
		{
			_info = info;
		}

		public HitInfoType HitInfoType => _info.HitInfoType;

		public bool InRow => _info.InRow;

		public bool InRowCell => _info.InRowCell;

		public bool InColumn => _info.InColumn;

		public bool InColumnPanel => _info.InColumnPanel;
	}

	// ---- virtual mode ----
	public class VirtualTreeGetChildNodesInfo
	{
		public VirtualTreeGetChildNodesInfo(object node)
		{
			Node = node;
		}

		public object Node { get; }

		public IList Children { get; set; }
	}

	public class VirtualTreeGetCellValueInfo
	{
		public VirtualTreeGetCellValueInfo(object node, TreeListColumn column)
		{
			Node = node;
			Column = column;
		}

		public object Node { get; }

		public TreeListColumn Column { get; }

		public object CellData { get; set; }

		public bool IsCheckState { get; internal set; }
	}

	public class VirtualTreeSetCellValueInfo
	{
		public VirtualTreeSetCellValueInfo(object oldCellData, object newCellData, object node, TreeListColumn column)
		{
			OldCellData = oldCellData;
			NewCellData = newCellData;
			Node = node;
			Column = column;
		}

		public object OldCellData { get; }

		public object NewCellData { get; }

		public object Node { get; }

		public TreeListColumn Column { get; }

		public bool Cancel { get; set; }
	}
}
