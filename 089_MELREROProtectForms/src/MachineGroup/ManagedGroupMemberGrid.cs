/*
 * Draws a grid of managed group members with an icon beside the text of selected columns, and
 * exposes the grid to UI Automation as a grid and selection provider. CustomDrawCell dispatches on
 * the column field name to per-column draw methods. Each of these fetches the row's
 * ManagedGroupMember and draws its text with a matching image. CustomDrawGroupRow uses GetImage,
 * which maps the same field names to images for group rows. Automation queries are answered from
 * MainGridView's columns, rows and selection, and shared answers come from STGridProviderPeer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Data.Protect.Machines;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.MachineGroup;

public sealed class ManagedGroupMemberGrid : STGrid, ISTGridProvider
{
    /// <summary>
    /// BrowseCredentialsToImage indexes this map by these four keys, so renaming one without
    /// updating that method would throw KeyNotFoundException at draw time.
    /// </summary>
    private static readonly IReadOnlyDictionary<string, SvgImage> _credentialImages =
        new Dictionary<string, SvgImage>
        {
            { "none", SvgImages.KeyGray },
            { "domain", SvgImages.GlobeComputerBlue },
            { "vcenter", SvgImages.VCenter },
            { "hypervisor", SvgImages.Hypervisor }
        };

    public void CustomDrawCell(RowCellCustomDrawEventArgs e)
    {
        Argument.NotNull(e, nameof(e));

        // Columns not listed here get no custom drawing. These field names must stay in step with
        // the cases in GetImage so that cells and group rows show the same icons.
        switch(e.Column.FieldName)
        {
            case "CategoryText":
                DrawDiscoveryFilterTypeCells(e);
                break;
            case "AdministrativeCredentialsText":
                DrawAdministrativeCredentials(e);
                break;
            case "BrowseCredentialsText":
                DrawBrowseCredentialsCells(e);
                break;
            case "EmailAssociatedText":
                DrawEmailOptionsCells(e);
                break;
            case "ExcludedText":
                DrawExclusionCells(e);
                break;
        }
    }

    public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
    {
        Argument.NotNull(e, nameof(e));
        // The group row info is cast with as, so GetImage can read the grouped column and get a
        // member from the group.
        STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e, MainGridView,
            GetImage(e.Info as GridGroupRowInfo));
    }

    protected override void WndProc(ref Message m)
    {
        // When the automation hook reports the message as handled, base processing is skipped so
        // the message is not processed twice.
        if(AutomationProvider.AutomationProviderWndProc(this, ref m))
        {
            return;
        }

        base.WndProc(ref m);
    }

    int IGridProvider.ColumnCount => MainGridView.Columns.Count;

    IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
    {
        // The row and column are checked before FindElement builds the cell's provider.
        this.ValidateGetItem(row, column);

        return FindElement<string, ManagedGroupMember>(row, column);
    }

    int IGridProvider.RowCount => MainGridView.RowCount;

    object? IRawElementProviderSimple.GetPatternProvider(int patternId) =>
        STGridProviderPeer.IsPatternProvider(patternId) ? this : null;

    object? IRawElementProviderSimple.GetPropertyValue(int propertyId) =>
        STGridProviderPeer.GetPropertyValue(nameof(ManagedGroupMemberGrid), propertyId);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
    {
        get
        {
            // Automation clients may call this from another thread, so Handle is read inside a
            // synchronous Invoke on the control's own thread. hwnd is assigned before Invoke
            // returns.
            var hwnd = IntPtr.Zero;
            Invoke(new MethodInvoker(() => hwnd = Handle));
            return AutomationInteropProvider.HostProviderFromHandle(hwnd);
        }
    }

    ProviderOptions IRawElementProviderSimple.ProviderOptions =>
        STGridProviderPeer.ProviderOptions;

    bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

    IRawElementProviderSimple[] ISelectionProvider.GetSelection()
    {
        var selection = new List<IRawElementProviderSimple>();
        // Selected row handles whose row object is not a ManagedGroupMember, for example null, are
        // skipped.
        foreach(var i in MainGridView.GetSelectedRows())
        {
            if (!(MainGridView.GetRow(i) is ManagedGroupMember row))
            {
                continue;
            }
            // Each selected element is identified by its row handle and the member's name.
            selection.Add(new STGridElement<ManagedGroupMember>(this, i, row.Name));
        }

        return selection.ToArray();
    }

    bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

    public IRawElementProviderSimple[] GetColumnHeaders() =>
        STGridProviderPeer.GetColumnHeaders(this);

    /// <summary>
    /// This grid has no row headers, so an empty array is returned.
    /// </summary>
    public IRawElementProviderSimple[] GetRowHeaders() =>
        STGridProviderPeer.GetEmptyRowHeaders();

    public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

    /// <summary>
    /// A member with no browse credentials gets the "none" icon. With credentials, VcManagedServer
    /// gets "vcenter", HypervManagedServer or VmmManagedServer get "hypervisor", and any other
    /// category gets "domain". For example, a VmmManagedServer member with credentials shows the
    /// hypervisor icon.
    /// </summary>
    private static SvgImage BrowseCredentialsToImage(ManagedGroupMember member)
    {
        if(member.BrowseCredentials is null)
        {
            return _credentialImages["none"];
        }

        var isVc = member.Category == DiscoveryFilterType.VcManagedServer;
        // isHv also covers the vCenter case, but isVc is tested first below, so VcManagedServer
        // never falls through to the hypervisor icon.
        var isHv = isVc || member.Category == DiscoveryFilterType.HypervManagedServer ||
                   member.Category == DiscoveryFilterType.VmmManagedServer;

        return isVc ? _credentialImages["vcenter"] :
            isHv ? _credentialImages["hypervisor"] : _credentialImages["domain"];
    }

    private void DrawAdministrativeCredentials(RowCellCustomDrawEventArgs e)
    {
        // If the row holds no member, the method returns without drawing anything.
        var item = GetItem<ManagedGroupMember>(e);
        if(item is null)
        {
            return;
        }

        STGridView.DrawCell(item.AdministrativeCredentialsText, e,
            item.AdministrativeCredentials.ToImage());
    }

    private void DrawBrowseCredentialsCells(RowCellCustomDrawEventArgs e)
    {
        var item = GetItem<ManagedGroupMember>(e);
        if(item is null)
        {
            return;
        }

        STGridView.DrawCell(item.BrowseCredentialsText, e, BrowseCredentialsToImage(item));
    }

    private void DrawDiscoveryFilterTypeCells(RowCellCustomDrawEventArgs e)
    {
        var item = GetItem<ManagedGroupMember>(e);
        if(item is null)
        {
            return;
        }

        STGridView.DrawCell(item.CategoryText, e, item.Category.ToImage());
    }

    private void DrawEmailOptionsCells(RowCellCustomDrawEventArgs e)
    {
        var item = GetItem<ManagedGroupMember>(e);
        if(item is null)
        {
            return;
        }

        STGridView.DrawCell(item.EmailAssociatedText, e, item.EmailAssociatedImage.ToImage());
    }

    private void DrawExclusionCells(RowCellCustomDrawEventArgs e)
    {
        var item = GetItem<ManagedGroupMember>(e);
        if(item is null)
        {
            return;
        }

        STGridView.DrawCell(item.ExcludedText, e, item.ExcludedImage.ToImage());
    }

    /// <summary>
    /// Picks a group row's icon from a member taken from the group, using the same field names as
    /// CustomDrawCell. Any other grouped column gives null, meaning no image.
    /// </summary>
    private SvgImage? GetImage(GridGroupRowInfo? e)
    {
        switch(e!.Column.FieldName)
        {
            case "CategoryText":
                return GetItem<ManagedGroupMember>(e).Category.ToImage();
            case "AdministrativeCredentialsText":
                return GetItem<ManagedGroupMember>(e).AdministrativeCredentials.ToImage();
            case "BrowseCredentialsText":
                return BrowseCredentialsToImage(GetItem<ManagedGroupMember>(e));
            case "EmailAssociatedText":
                return GetItem<ManagedGroupMember>(e).EmailAssociatedImage.ToImage();
            case "ExcludedText":
                return GetItem<ManagedGroupMember>(e).ExcludedImage.ToImage();
        }

        return null;
    }
}
