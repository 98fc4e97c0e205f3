/*
 * Declares the contracts that connect a navigation bar, its tree-list views and a ribbon to the
 * objects that drive them. A nav bar group controller reacts to group and focused-node changes. A
 * view controller owns a view that exposes a TreeList, and moves focus through NavigateTo or
 * SetCurrentNode. Ribbon controllers attach and detach menu handlers and are initialised against a
 * host that can add a RibbonControl and hold a status bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace UIFramework.Interfaces
{
    /// <summary>
    /// Both methods match the event-handler signatures of the nav bar's group change and the tree
    /// list's focused-node change, so they can be attached directly as handlers.
    /// </summary>
    public interface INavBarGroupController : IDisposable
    {
        void NavBarActiveGroupChangedEventHandler(object sender, NavBarGroupEventArgs e);
        void NavBarViewFocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    }

    public interface INavBarView
    {
        XtraUserControl Control { get; }

        INavBarViewController Controller { get; }

        TreeList TreeList { get; }
    }

    public interface INavBarViewController : IDisposable
    {
        object Data { get; set; }

        object Target { get; }

        INavBarView View { get; }

        void NavigateTo(object target);

        void SetCurrentNode();

        void SetCurrentNode(TreeListNode node);
    }

    /// <summary>
    /// Separate before and after hooks let an implementer act on either side of a focus change.
    /// </summary>
    public interface INavBarViewFocusedNodeChange
    {
        void OnNavBarViewAfterFocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
        void OnNavBarViewBeforeFocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    }

    public interface INavBarViewShortcutClick
    {
        void OnBarManagerShortcutItemClick(object sender, ShortcutItemClickEventArgs e);
    }

    public interface IRequireCallbackOnNavChangeComplete
    {
        void NavChangeComplete();
    }

    public interface IRibbonController
    {
        event EventHandler ApplicationButtonDoubleClickEventHanlder;

        BarManager BarManager { get; }

        RibbonQuickAccessToolbar QuickAccessToolbar { get; }

        RibbonControl Ribbon { get; }

        /// <summary>
        /// DisconnectHandlers takes the same IMenuHandler, which pairs it with this call for
        /// removal.
        /// </summary>
        void ConnectHandlersToRibbon(IMenuHandler menuHandlers);

        IEnumerable<Component> Controls();

        void DisconnectHandlers(IMenuHandler menuHandlers);

        Component GetControl(string name);

        RibbonPage GetRibbonPage(string pageName);

        void HideGroup(string groupName);

        void HidePage(string pageName);

        void Init(IRibbonHost ribbonHost);

        void ShowGroup(string groupName);

        void ShowPage(string pageName);
        bool ClickIfEnabled(string commandName);
    }

    public interface IRibbonHost
    {
        RibbonStatusBar RibbonStatusBar { get; set; }

        void AddRibbonControl(RibbonControl control);
    }

    public interface IRibbonManager
    {
        RibbonControl RibbonControl { get; }

        RibbonStatusBar StatusBar { get; }
    }

    public interface ISuperTipsSupportService
    {
        void LoadSuperTipsXml(Stream xmlStream);
    }

    /// <summary>
    /// Dispose is declared here rather than inherited from IDisposable, so a using statement cannot
    /// be applied through this interface.
    /// </summary>
    public interface IViewController
    {
        bool InternalAlwaysScrollActiveControlIntoView { get; }

        UserControl View { get; }

        string AutomationName { get; }

        object Create(object obj);

        void Destroy();

        void Dispose();

        void EndEditor();

        void OnLoadView(object sender, EventArgs e);
    }


}
