/*
 * Returns one page of product vendors to administrators. The vendor list from the catalog data is
 * sorted by Id, entries below the query's Start are skipped, and at most Count are kept. That page
 * is turned into results built from the query, the vendors and this controller.
 */
using MELRERO.CatalogData;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Services.Api.Protect.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;

namespace MELRERO.Services.Api.Protect
{
    [RoutePrefix("v1.0/metadata")]
    [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
    public sealed class MetadataController : ApiController
    {
        internal const string VendorRouteName = "v1.0_Metadata_Vendor";

        [HttpGet, Route("vendors", Name = VendorRouteName)]
        public async Task<IHttpActionResult> FindAsync([FromUri] QueryInput query, CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                QueryInput actualQuery = query ?? new QueryInput();

                // Because the list is sorted first, SkipWhile acts as a lower bound on Id: ids 1
                // to 10 with Start 4 and Count 3 give 4, 5, 6; a null Start compares false, so
                // nothing is skipped.
                IEnumerable<ProductVendorHierarchy> vendors = (await CatalogDataController.SelectVendorsAsync(null, cancellationToken).ConfigureAwait(true))
                    .OrderBy(key => key.Id)
                    .SkipWhile(item => item.Id < actualQuery.Start)
                    .Take(actualQuery.Count);

                return Ok(VendorFamilyProductHierarchy.ToResults(actualQuery, vendors, this));
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }
    }
}
