using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Web.Http;
using Newtonsoft.Json;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using DataPatchScanTemplate = MELRERO.Data.Protect.Scans.PatchScanTemplate;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// Represents a policy administrator defined set of Windows patches that should be evaluated by a console operator for detection and remediation.
    /// </summary>
    public sealed class PatchScanTemplate : IValidatableObject
    {
        /// <summary>
        /// Inclusive range checked by Validate; a null ThreadCount is outside this check and means
        /// the default thread count.
        /// </summary>
        const int       MaxThreadCount = 32;
        const int       MinThreadCount = 1;
        readonly        string              _creator;
        readonly        Guid                _id;
        readonly        bool                _isSystem;
        readonly        Links               _links;
        string          _description;
        string          _name;
        PatchFilter     _patchFilter;
        string          _path;
        int?            _threadCount;

        /// <summary>
        /// Used for a new template supplied by a client. It starts with a filter that selects every
        /// security severity, including Unassigned, so an unspecified filter matches all
        /// severities.
        /// </summary>
        internal PatchScanTemplate()
        {
            // Newtonsoft.Json fills this instance rather than replacing it (see the Reuse setting
            // on PatchFilter), so a partial PatchFilter in the request keeps these defaults for
            // the members it omits.
            _patchFilter = new PatchFilter
            {
                PatchPropertyFilter =
                {
                    SecurityPatchSeverities = PatchSeverities.Unassigned | PatchSeverities.Critical | PatchSeverities.Important | PatchSeverities.Moderate | PatchSeverities.Low
                }
            };
        }
        /// <summary>
        /// Builds the API model from a stored template. The name is localized here, so a built-in
        /// template can show a different name than the one that is stored.
        /// </summary>
        internal PatchScanTemplate(DataPatchScanTemplate template, Links links, Int32[] patchGroups)
        {
            _creator        = template.Creator;
            _description    = template.Description;
            _isSystem       = template.IsSystem;
            _links          = links;
            _patchFilter    = new PatchFilter(template, patchGroups);
            _name           = DataLocalizedResources.ToLocalizedWindowsPatchScanTemplateName(template.Name);
            _path           = template.Path;
            // Copied without range checks; Validate runs only on models received from a client.
            _threadCount    = template.MaxThreadCount;
            _id             = template.Uid;
        }
        /// <summary>
        /// Gets the creator of this policy.
        /// </summary>
        /// <value>
        /// The creator of this policy or <c>null</c> if the name of the creator cannot be determined.
        /// </value>
        public string Creator => _creator;
        /// <summary>
        /// Gets or sets the description of this policy.
        /// </summary>
        /// <value>
        /// The description of this policy or <c>null</c> if the policy has no description.
        /// </value>
        /// <remarks>
        /// This value must have a maximum size of <c>255</c> characters.
        /// </remarks>
        public string Description
        {
            get => _description;
            set => _description = value;
        }
        /// <summary>
        /// Gets the unique identifier that has been assigned to the current policy.
        /// </summary>
        /// <value>
        /// The unique identifier that has been assigned to the current policy.
        /// </value>
        public Guid Id => _id;
        /// <summary>
        /// Gets a value indicating whether this policy was "built in" (i.e. defined by the vendor) and assigned for use by a customer of our product.
        /// </summary>
        /// <value>
        /// <c>true</c> if the policy was provided to the customer; otherwise, <c>false</c> is the policy was user defined.
        /// </value>
        public bool IsSystem => _isSystem;
        /// <summary>
        /// Gets the hyperlinks that may be used to relate the current policy to additional resources in the application
        /// programming interface.
        /// </summary>
        /// <value>
        /// The set of hyperlinks associated with the current policy.
        /// </value>
        public Links Links => _links;
        /// <summary>
        /// Gets or sets the name of this policy.
        /// </summary>
        /// <value>
        /// The name of this policy.
        /// </value>
        ///<remarks>
        /// This value must have a maximum size of <c>255</c> characters.
        /// </remarks>
        public string Name
        {
            get => _name;
            set => _name = value;
        }
        /// <summary>
        /// Gets or sets the patch filter specified by this policy.
        /// </summary>
        /// <value>
        /// The patch filter.
        /// </value>
        [JsonProperty(
            ObjectCreationHandling = ObjectCreationHandling.Reuse
        )]
        public PatchFilter PatchFilter
        {
            get => _patchFilter;
            set => _patchFilter = value;
        }
        /// <summary>
        /// Gets or sets the folder path associated with this policy.
        /// </summary>
        /// <value>
        /// The folder path or <c>null</c> if the policy has no path.
        /// </value>
        /// <remarks>
        /// This value must have a maximum size of <c>500</c> characters.
        /// </remarks>
        public string Path
        {
            get => _path;
            set => _path = value;
        }
        /// <summary>
        /// Gets or sets the maximum number of threads that may be used to evaluate and deploy software updates.
        /// </summary>
        /// <value>
        /// The maximum number of threads that may be used to evaluate and deploy software updates or <c>null</c> to use the default number of threads.
        /// </value>
        public int? ThreadCount
        {
            get => _threadCount;
            set => _threadCount = value;
        }
        /// <summary>
        /// Determines the validity of the current object.
        /// </summary>
        /// <param name="validationContext">
        /// The validation context.
        /// </param>
        /// <returns>
        /// A collection of validation results.
        /// </returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            List<ValidationResult>      results;

            results = new List<ValidationResult>();
            // Null, empty and whitespace-only names are all rejected. A null name skips the length
            // check below because of the null-conditional operator.
            if (string.IsNullOrWhiteSpace(_name))
            {
                results.Add(
                    new ValidationResult(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            Properties.Resources.MustBeSpecified_1,
                            nameof(Name)
                        )
                    )
                );
            }
            // Mirrors the 255-character limit given in the Name documentation; the rejected value
            // is included in the message.
            if (_name?.Length > 255)
            {
                results.Add(
                    new ValidationResult(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            Properties.Resources.MaximumVarLengthViolation_3,
                            nameof(Name),
                            _name,
                            255
                        )
                    )
                );
            }
            if (_description?.Length > 255)
            {
                results.Add(
                    new ValidationResult(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            Properties.Resources.MaximumVarLengthViolation_3,
                            nameof(Description),
                            _description,
                            255
                        )
                    )
                );
            }
            if (_path?.Length > 500)
            {
                results.Add(
                    new ValidationResult(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            Properties.Resources.MaximumVarLengthViolation_3,
                            nameof(Path),
                            _path,
                            500
                        )
                    )
                );
            }
            // A lifted comparison with a null ThreadCount gives false on both sides, so null
            // always passes. The result names ThreadCount as the member so the error can be tied
            // to that property.
            if (_threadCount < MinThreadCount || _threadCount > MaxThreadCount)
            {
                results.Add(
                    new ValidationResult(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            Properties.Resources.InvalidValue_3,
                            nameof(ThreadCount),
                            MinThreadCount,
                            MaxThreadCount
                        ),
                        new[] { nameof(ThreadCount) }
                    )
                );
            }

            return results;
        }

        internal static PatchScanTemplate ToModel(DataPatchScanTemplate template, ApiController controller)
        {
            Int32[]     patchGroups;
            Links       links;

            // Only the unique identifiers of related patch groups are passed to the model, not the
            // group objects.
            patchGroups = template.SelectRelatedPatchGroups()
                                  .Select(group => group.UniqueId)
                                  .ToArray();
            links = BuildLinks(controller, template);

            return new PatchScanTemplate(template, links, patchGroups);
        }
        internal static Results<PatchScanTemplate> ToResults(IReadOnlyList<DataPatchScanTemplate> templates, QueryInput query, ApiController controller)
        {
            const string    RouteTemplateName = "v1.0_PatchScanTemplates";
            PatchScanTemplate[]     models;
            Int32                   index;
            Links                   links;
            String                  url;

            // An empty list returns no "next" link, so a client paging through results stops when
            // it gets an empty page.
            if(templates.Count == 0)
                return Results.Create<PatchScanTemplate>(Array.Empty<PatchScanTemplate>());
            models = templates.Select(template =>
                                      {
                                          return new PatchScanTemplate(template, BuildLinks(controller, template), template.SelectRelatedPatchGroups().Select(group => group.UniqueId).ToArray());
                                      }
                                     )
                              .ToArray();
            // The next Start value is one more than the largest Id in this page. For example, Ids
            // 4, 9 and 12 give Start=13. This assumes Start is compared against Id values, not
            // positions in the list.
            index   = templates.Max(id => id.Id) + 1;
            // The current Count is carried into the next link, so later pages keep the client's
            // page size as it was after clamping.
            url     = controller.Url.Link(RouteTemplateName,
                                          new
                                          {
                                              query.Count,
                                              Start = index
                                          }
                                         );
            links = new Links
            {
                { "next", new Link(url) }
            };

            return Results.Create(models, links);
        }

        /// <summary>
        /// Both links are built from the template's Guid Uid, not its numeric Id.
        /// </summary>
        static Links BuildLinks(ApiController controller, DataPatchScanTemplate template)
        {
            const string    RouteTemplate           = "v1.0_PatchScanTemplates_Id";
            const string    UsedByRouteTemplate     = "v1.0_PatchScanTemplates_UsedBy";
            Link            self;
            String          selfLocation;
            Link            usedBy;
            String          usedByLocation;

            selfLocation    = controller.Url.Link(RouteTemplate, new { id = template.Uid });
            self            = new Link(selfLocation);
            usedByLocation  = controller.Url.Link(UsedByRouteTemplate, new { id = template.Uid });
            usedBy          = new Link(usedByLocation);

            return new Links
            {
                { "self", self },
                { "usedby", usedBy }
            };
        }
    }
}
