/*
 * Builds a bindable list of CVE rating rows for one identifier. It fetches the CVEs through the
 * supplied lookup delegate and wraps each one with the link format, keyed by UniqueId. It returns
 * null rather than an empty list when the identifier is empty or nothing is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.Core;
using MELRERO.UI.UserControls;
using MELRERO.UI.Controllers;
using MELRERO.CatalogData;

namespace MELRERO.Protect.Forms.SummaryViews
{
  internal static class CveListBuilder
  {
    internal static ConcurrentFastBindingList<Guid, CveRatingItem> Build(
      Guid cveId,
      Func<Guid, IReadOnlyCollection<MELRERO.Data.CatalogData.Assessment.Cve>> findCveIdsByPatchId,
      string cveLinkFormat)
    {
      if (cveId == Guid.Empty)
      {
        return null;
      }

      var cves = findCveIdsByPatchId.Invoke(cveId);

      if (cves.IsEmpty())
      {
        return null;
      }

      var list = new ConcurrentFastBindingList<Guid, CveRatingItem>(item => item.UniqueId);

      // Change notifications stay off while the whole batch is added and are switched back on
      // before the list is returned.
      list.RaiseListChangedEvents = false;

      list.AddOrUpdate(
        cves.Select(x => new CveRatingItem(x, cveLinkFormat)));

      list.RaiseListChangedEvents = true;

      return list;
    }
  }
}
