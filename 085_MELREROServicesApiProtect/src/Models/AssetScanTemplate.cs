/*
 * Maps data-layer asset scan templates to read-only API models that carry self and usedBy links
 * built with the controller's URL helper. Every value is copied once in the private constructor,
 * so a model does not follow later changes to its source. The list overload maps a whole page and
 * adds a next link for id-based paging; both overloads finish synchronously and check cancellation
 * only once, before mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MELRERO.BusinessObjects.Scans;
using DataAssetScanTemplate = MELRERO.Data.Protect.Scans.AssetScanTemplate;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// An asset scan template as returned by the API: what it scans, who made it and links to itself and to
    /// the policies that use it.
    /// </summary>
    public sealed class AssetScanTemplate
    {
        private readonly string _creator;
        private readonly string _description;
        private readonly Guid _id;
        private readonly bool _isSystem;
        private readonly Links _links;
        private readonly string _name;
        private readonly bool _scanAllHardware;
        private readonly bool _scanHardwareAssets;
        private readonly bool _scanSoftwareAssets;

        private AssetScanTemplate(DataAssetScanTemplate template, Links links)
        {
            _creator = template.Creator;
            _description = template.Description;
            // The API id is the template's Uid; the numeric Id is used only to build the next
            // page's start.
            _id = template.Uid;
            _isSystem = template.IsSystem;
            _links = links;
            // The name goes through localization rather than being copied as stored.
            _name = DataLocalizedResources.ToLocalizedAssetScanTemplateName(template.Name);
            _scanAllHardware = template.ScanAllHardware;
            _scanHardwareAssets = template.ScanHardwareAssets;
            _scanSoftwareAssets = template.ScanSoftwareAssets;
        }

        public string Creator => _creator;

        public string Description => _description;

        public Guid Id => _id;

        public bool IsSystem => _isSystem;

        public Links Links => _links;

        public string Name => _name;

        public bool ScanAllHardware => _scanAllHardware;

        public bool ScanHardwareAssets => _scanHardwareAssets;

        public bool ScanSoftwareAssets => _scanSoftwareAssets;

        internal static Task<AssetScanTemplate> ToModelAsync(DataAssetScanTemplate template, ApiController controller, CancellationToken cancellationToken)
        {
            // Returns an already completed task, since nothing here awaits.
            cancellationToken.ThrowIfCancellationRequested();
            return Task.FromResult(new AssetScanTemplate(template, BuildLinks(controller, template)));
        }

        /// <summary>
        /// One page of templates. The next link starts one past the largest id on this page and keeps the
        /// page size; an empty page has no next link.
        /// </summary>
        internal static Task<Results<AssetScanTemplate>> ToModelAsync(IReadOnlyList<DataAssetScanTemplate> templates, QueryInput query, ApiController controller, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            // An empty page gets no links at all, which tells a client paging forward that it has
            // reached the end.
            if (templates.Count == 0)
            {
                return Task.FromResult(Results.Create<AssetScanTemplate>(Array.Empty<AssetScanTemplate>()));
            }

            AssetScanTemplate[] models = templates.Select(template => new AssetScanTemplate(template, BuildLinks(controller, template))).ToArray();
            // The start is one past the largest id, not the last one, so page order does not
            // matter: ids 4, 9 and 7 with Count 10 give Start 10 and Count 10. Every non-empty
            // page gets a next link, even a partial one, so the end shows up as an empty page. The
            // anonymous member names must match the route's parameter names.
            var next = controller.Url.Link(AssetScanTemplatesController.RouteName, new { query.Count, Start = templates.Max(template => template.Id) + 1 });
            return Task.FromResult(Results.Create(models, new Links { { "next", new Link(next) } }));
        }

        private static Links BuildLinks(ApiController controller, DataAssetScanTemplate template)
        {
            // Both links are keyed by Uid, the same value exposed as Id.
            return new Links
            {
                { "self", new Link(controller.Url.Link(AssetScanTemplatesController.IdRouteName, new { id = template.Uid })) },
                { "usedBy", new Link(controller.Url.Link(AssetScanTemplatesController.UsedByRouteName, new { id = template.Uid })) }
            };
        }
    }
}
