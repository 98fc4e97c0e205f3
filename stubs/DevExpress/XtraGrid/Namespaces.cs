// Stand-in for the DevExpress library (DevExpress.XtraGrid view kinds the callers import but whose
// types they do not use: layout, banded, card, tile and explorer views, the filter, find, repository
// and drawing namespaces). Each holds the one small setting type it names; no view of these kinds is
// built by the callers.
namespace DevExpress.XtraGrid.Views.Layout
{
	public enum LayoutViewMode
	{
		SingleRecord,
		Row,
		Column,
		MultiRow,
		MultiColumn,
		Carousel
	}
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
	public enum LayoutViewHitTest
	{
		None,
		Card,
		Field,
		FieldCaption,
		FieldValue
	}
}

namespace DevExpress.XtraGrid.Views.Layout.Events
{
	public delegate void LayoutViewCardEventHandler(object sender, System.EventArgs e);
}

namespace DevExpress.XtraGrid.Views.Layout.QueryObjectModel
{
	public enum LayoutViewQueryKind
	{
		Card,
		Field
	}
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
	/// <summary>A band: a caption over a run of columns.</summary>
	public class GridBand
	{
		public string Caption { get; set; } = string.Empty;

		public string Name { get; set; } = string.Empty;

		public bool Visible { get; set; } = true;

		public int Width { get; set; } = 100;
	}
}

namespace DevExpress.XtraGrid.Views.Card
{
	public enum CardCollapsedState
	{
		Expanded,
		Collapsed
	}
}

namespace DevExpress.XtraGrid.Views.Tile.ViewInfo
{
	public enum TileViewHitTest
	{
		None,
		Item,
		Group
	}
}

namespace DevExpress.XtraGrid.Views.WinExplorer
{
	public enum WinExplorerViewStyle
	{
		Default,
		ExtraLarge,
		Large,
		Medium,
		Small,
		Tiles,
		List,
		Content
	}
}

namespace DevExpress.XtraGrid.Views.Grid.Drawing
{
	public enum GridDrawPhase
	{
		Background,
		Headers,
		Rows,
		Footer
	}
}

namespace DevExpress.XtraGrid.Filter
{
	public enum FilterEditorViewMode
	{
		Visual,
		Text,
		VisualAndText
	}
}

namespace DevExpress.XtraGrid.Controls
{
	public enum FindPanelState
	{
		Hidden,
		Visible
	}
}

namespace DevExpress.XtraGrid.Repository
{
	public enum GridLookUpPopupMode
	{
		Default,
		Grid
	}
}
