namespace PlugInActions.Interfaces
{
    /// <summary>
    /// A page shown above the tabs of the action dialog instead of on a tab of its own. Header
    /// pages are not validated or destroyed with the tab pages.
    /// </summary>
    public interface IHeaderPlugInAction : IPlugInActionPage
    {
    }
}
