/*
 * Builds permission-filtered lists of main panels and navigator categories, each as pairs of a
 * NamedItem and its display title. It also hides or shows DevExpress bar items while keeping their
 * keyboard shortcuts. Both lists are rebuilt on each call from ClientPermissions and
 * PermittedViews, in a fixed order. The two SetVisibility overloads run the same steps. Hiding
 * copies the item's shortcut into its Tag and clears it, and showing restores the shortcut from
 * the Tag.
 */
using System.Collections.Generic;

using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.UI.Controllers;
using MELRERO.Licensing.Protect;
using MELRERO.UI.BrandingResources;

using DevExpress.XtraBars;

namespace MELRERO.Protect.Forms
{
  /// <summary>
  /// Extensions for controlling visibility of controls.
  /// </summary>
  public static class VisibilityExtensions
  {
    /// <summary>
    /// The Home panel is always first and is present whatever the permissions are.
    /// </summary>
    internal static IReadOnlyList<System.Tuple<NamedItem, string>> SelectPermittedMainPanels()
    {
      var tempScan = ClientPermissions.CanScan;
      var tempDeploy = ClientPermissions.CanDeploy;
      var tempPatchReport = ClientPermissions.IsPatchReportOnly;

      // Assets need scan or deploy rights; tempAll also counts the patch-report-only permission.
      var assetsPermitted = tempScan || tempDeploy;
      var tempAll = assetsPermitted || tempPatchReport;
      var calmeRiosPermitted = ClientPermissions.CalmeRiosAllowed;

      var items = new List<System.Tuple<NamedItem, string>>
                             {
                               System.Tuple.Create(NamedItem.SummaryPanel, FormResources.Home)
                             };

      // Example: a patch-report-only user gets Home and Charts but not Machines, plus CalmeRio
      // results if allowed.
      if (tempAll)
      {
        items.Add(System.Tuple.Create(NamedItem.ChartsPanel, FormResources.Charts));
      }

      if (assetsPermitted)
      {
        items.Add(System.Tuple.Create(NamedItem.ComputersPanel, FormResources.Machines));
      }

      if (calmeRiosPermitted)
      {
        items.Add(System.Tuple.Create(NamedItem.CalmeRioResultsPanel, FormResources.CalmeRioResultsLower));
      }

      // Event history appears only with none of scan, deploy or patch report. For example, a user
      // with no rights gets Home, Event History and, if allowed, CalmeRio results.
      if (!tempAll)
      {
        items.Add(System.Tuple.Create(NamedItem.EventHistoryPanel, FormResources.EventHistory));
      }

      return items;
    }

    /// <summary>
    /// Each category is added only when its PermittedViews flag is set, so the list can be empty.
    /// </summary>
    internal static IReadOnlyList<System.Tuple<NamedItem, string>> SelectPermittedNavigatorCategories()
    {
      var items = new List<System.Tuple<NamedItem, string>>();

      if (PermittedViews.IsMachineGroupsSectionVisible)
      {
        items.Add(System.Tuple.Create(NamedItem.MachineGroupsNavButton, FormResources.TitleMachineGroups));
      }

      if (PermittedViews.IsPatchTemplatesAndGroupsVisible)
      {
        items.Add(System.Tuple.Create(NamedItem.PatchTemplatesNavButton, FormResources.TitlePatchTemplatesAndGroups));
      }

      if (PermittedViews.IsNixPatchConfigurationsAndGroupsVisible)
      {
        items.Add(System.Tuple.Create(NamedItem.NixPatchConfigurationsNavButton, FormResources.TitleNixPatchConfigurationsAndGroups));
      }

      if (PermittedViews.IsPoliciesSectionVisible)
      {
        items.Add(System.Tuple.Create(NamedItem.AgentPoliciesNavButton, FormResources.TitleAgentPolicies));
      }

      if (PermittedViews.IsTemplatesSectionVisible)
      {
        items.Add(System.Tuple.Create(NamedItem.TemplatesNavButton, FormResources.TitleTemplates));
      }

      if (PermittedViews.IsAppControlSectionVisible)
      {
        items.Add(System.Tuple.Create(NamedItem.AppControlNavButton, FormResources.TitleAppControlConfigs));
      }

      if (PermittedViews.IsFavoritesSectionVisible)
      {
        items.Add(System.Tuple.Create(NamedItem.FavoritesNavButton, FormResources.TitleFavorites));
      }

      if (PermittedViews.IsVirtualInventorySectionVisible)
      {
        items.Add(System.Tuple.Create(NamedItem.VirtualInventoryNavButton, FormResources.TitleVirtualInventory));
      }

      if (PermittedViews.IsResultsSectionVisible)
      {
        items.Add(System.Tuple.Create(NamedItem.ResultsNavButton, FormResources.TitleResults));
      }

      return items;
    }

    /// <summary>
    /// Sets the visibility.
    /// </summary>
    /// <param name="item">The item.</param>
    /// <param name="visible">if set to <c>true</c> [visible].</param>
    internal static void SetVisibility(this BarSubItem item, bool visible)
    {
      Argument.NotNull(item, nameof(item));
      // When hiding the item, its shortcut is stashed in Tag; an item that has none, for example
      // because it is already hidden, keeps what Tag holds.
      item.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
      item.Tag = visible || item.ItemShortcut == BarShortcut.Empty
        ? item.Tag
        : item.ItemShortcut;

      if (visible)
      {
        // This restores the shortcut stashed when the item was hidden, or keeps the current one
        // when none was stashed.
        item.ItemShortcut = item.Tag as BarShortcut ?? item.ItemShortcut;
      }
      else
      {
        // The shortcut is cleared only after Tag has captured it above; in the reverse order, Tag
        // would never receive it.
        item.ItemShortcut = BarShortcut.Empty;
      }
    }

    /// <summary>
    /// Sets the visibility.
    /// </summary>
    /// <param name="item">The item.</param>
    /// <param name="visible">if set to <c>true</c> [visible].</param>
    internal static void SetVisibility(this BarItem item, bool visible)
    {
      Argument.NotNull(item, nameof(item));
      // Hiding overwrites whatever Tag held with the current shortcut, unless that shortcut is
      // Empty.
      item.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
      // Example: hiding an item with Ctrl+S puts Ctrl+S in Tag and clears the shortcut. Hiding it
      // again leaves Tag unchanged because the shortcut is now Empty. Showing it then restores
      // Ctrl+S.
      item.Tag = visible || item.ItemShortcut == BarShortcut.Empty
        ? item.Tag
        : item.ItemShortcut;

      if (visible)
      {
        // If Tag holds something other than a BarShortcut, the cast gives null and the current
        // shortcut stays.
        item.ItemShortcut = item.Tag as BarShortcut ?? item.ItemShortcut;
      }
      else
      {
        // This clear follows the stash into Tag for the same ordering reason as in the BarSubItem
        // overload.
        item.ItemShortcut = BarShortcut.Empty;
      }
    }
  }
}
