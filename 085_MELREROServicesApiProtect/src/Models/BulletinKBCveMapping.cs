/*
 * Wraps the vulnerabilities found for a bulletin, KB or CVE lookup, and the IDs that could not be
 * matched, into a result set that holds exactly one mapping object. The constructor is private, so
 * the mapping is built through ToResults. ToResults adds a "next" paging link only when the query
 * names no KBs, bulletins or CVEs. A filtered query therefore gets its whole answer at once, with
 * no link to further pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    ///   Supports mapping and serialization of Windows bulletin, KB, and CVE number(s).
    /// </summary>

    /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="BulletinKBCveMapping"]/Type[1]/*'/>
    public sealed class BulletinKBCveMapping // ----------------------------- begin class
    {
        private readonly IReadOnlyCollection<String> _invalidIds;
        private readonly Links _links;
        private readonly IReadOnlyCollection<Vulnerability> _vulnerabilities;

        /// <summary>
        /// Takes the collections as given and does not copy them. ToResults passes null for
        /// vulnerabilities and links when nothing matched.
        /// </summary>
        private BulletinKBCveMapping(
            IReadOnlyCollection<Vulnerability> vulnerabilities,
            IReadOnlyCollection<String> invalidIds,
            Links links)
        {
            _vulnerabilities = vulnerabilities;
            _invalidIds = invalidIds;
            _links = links;
        }


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="BulletinKBCveMapping"]/Property[@name="InvalidIds"]/*'/>
        public IReadOnlyCollection<String> InvalidIds => _invalidIds;

        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="BulletinKBCveMapping"]/Property[@name="Links"]/*'/>
        public Links Links => _links;


        /// <include file='XmlComments.xml' path='XmlComments/ApiController/ModelTypes[@name="BulletinKBCveMapping"]/Property[@name="Vulnerabilities"]/*'/>
        public IReadOnlyCollection<Vulnerability> Vulnerabilities => _vulnerabilities;


        /// <summary>
        /// The result always wraps one mapping, whatever the number of vulnerabilities. The same
        /// links object goes on both the mapping and the result set, so callers see the paging link
        /// in either place.
        /// </summary>
        internal static Results<BulletinKBCveMapping> ToResults(
            IReadOnlyCollection<Vulnerability> vulnerabilities,
            IReadOnlyCollection<String> invalidIds,
            BulletinKBCveInput query,
            ApiController controller,
            String routeName)
        {
            // Even when nothing matched, the invalid IDs are still returned so the caller learns
            // which inputs were rejected. No link is built, since there is no highest Id to page
            // from.
            if (vulnerabilities.Count == 0)
            {
                return Results.Create(new[] { new BulletinKBCveMapping(null, invalidIds, null) });
            }

            const String next = "next";

            Links links = null;

            if (query.KBs == null && query.BulletinIds == null && query.Cves == null)
            {
                // The next page starts just past the highest Id returned, not the last one in the
                // collection. For example, Ids 40, 57 and 41 give a start of 58.
                var start = vulnerabilities.Max(id => id.Id) + 1;
                var uri = controller.Url.Link(
                    routeName,
                    new { count = query.Count, start });

                links = new Links { { next, new Link(uri) } };
            }

            return Results.Create(new[] { new BulletinKBCveMapping(vulnerabilities, invalidIds, links) }, links);
        }
    } //--------------------------------------------------------- end class
}
