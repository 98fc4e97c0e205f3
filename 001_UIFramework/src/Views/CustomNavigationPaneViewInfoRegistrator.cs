using DevExpress.Utils.Drawing;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using System.Drawing;

namespace UIFramework.Views
{
    #region class - CustomNavPaneViewInfo

    /// <summary>
    /// View info that swaps in a header painter giving the pane header no size.
    /// </summary>
    internal class CustomNavPaneViewInfo : SkinNavigationPaneViewInfo
    {
        public CustomNavPaneViewInfo(NavBarControl navBar) : base(navBar) {}

        protected override NavigationPaneHeaderPainter CreateNavPaneHeaderPainter()
        {
            return new CustomNavPaneHeaderPainter(this);
        }
    }

    #endregion

    #region class - CustomNavPaneHeaderPainter

    internal class CustomNavPaneHeaderPainter : SkinNavigationPaneHeaderPainter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CustomNavPaneHeaderPainter"/> class.
		/// </summary>
		/// <param name="npvi">The NavigationPaneViewInfo object.</param>
		public CustomNavPaneHeaderPainter(NavigationPaneViewInfo npvi) : base(npvi) {}

        /// <summary>
        /// An empty minimum size leaves no room for the header, so the navigation pane shows none.
        /// </summary>
        public override Rectangle CalcObjectMinBounds(ObjectInfoArgs e)
        {
            // Return an empty rectangle to hide the control's header.
            return Rectangle.Empty;
        }
    }

	#endregion

    #region class - CustomNavigationPaneViewInfoRegistrator

	/// <summary>
	/// Registers the header-less pane as a paint style of its own.
	/// </summary>
	public class CustomNavigationPaneViewInfoRegistrator : SkinNavigationPaneViewInfoRegistrator
	{
        /// <summary>
		/// Gets the name of the view.
        /// </summary>
        /// <value>The name of the view.</value>
		public override string ViewName
		{
			// This name must match the one used wherever the view is selected; renaming it breaks
			// that lookup.
			get { return "CustomNavPaneView"; }
		}

		/// <summary>
		/// Creates the view info.
		/// </summary>
		/// <param name="navBar">The navigation bar.</param>
		/// <returns>A <see cref="NavBarViewInfo"/>.</returns>
        public override NavBarViewInfo CreateViewInfo(NavBarControl navBar)
        {
            return new CustomNavPaneViewInfo(navBar);
        }
    }
    #endregion
}
