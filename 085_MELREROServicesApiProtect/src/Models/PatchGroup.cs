namespace MELRERO.Services.Api.Protect.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using System.Linq;
    using System.Web.Http;
    using Data.Protect.Patches;

    /// <summary>
    /// </summary>
    public sealed class PatchGroup : IValidatableObject
    {
        private readonly int _id;
        private readonly Links _links;
        private string _name;
        private string _path;

        /// <summary>
        ///     Initializes a new instance of the <see cref="PatchGroup" /> class.
        /// </summary>
        public PatchGroup()
        {
        }

        /// <summary>
        /// Used only when building response models; the public constructor leaves Id at 0 and Links
        /// null for incoming request bodies.
        /// </summary>
        internal PatchGroup(int id, string name, string path, Links links)
        {
            _id = id;
            _name = name;
            _path = path;
            _links = links;
        }

        /// <summary>
        /// </summary>
        public int Id => _id;

        /// <summary>
        /// </summary>
        public Links Links => _links;

        /// <summary>
        ///     Length 255.
        /// </summary>
        public string Name
        {
            get => _name;
            set => _name = value;
        }

        /// <summary>
        ///     Length 500.
        /// </summary>
        public string Path
        {
            get => _path;
            set => _path = value;
        }

        /// <summary>
        /// </summary>
        /// <param name="validationContext"></param>
        /// <returns></returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            const string name = nameof(Name);
            const string path = nameof(Path);

            List<ValidationResult> errors = new List<ValidationResult>();

            // Null, empty and whitespace-only names all fail; the member name is attached so the
            // error binds to Name.
            if (string.IsNullOrWhiteSpace(_name))
            {
                errors.Add
                (
                    new ValidationResult(
                        string.Format(CultureInfo.CurrentCulture, Properties.Resources.MustBeSpecified_1, name), new[] { name })
                );
            }

            // Name's max length of 255 is enforced by Patch Deployment's database.
            if ((_name?.Length ?? 0) > 255)
            {
                errors.Add
                (
                    new ValidationResult
                    (
                        string.Format(CultureInfo.CurrentCulture, Properties.Resources.MaximumVarLengthViolation_3, name, _name, 255)
                    )
                );
            }

            // Path's max length of 500 is enforced by Patch Deployment's database.
            if ((_path?.Length ?? 0) > 500)
            {
                errors.Add
                (
                    new ValidationResult
                    (
                        string.Format(CultureInfo.CurrentCulture, Properties.Resources.MaximumVarLengthViolation_3, path, _path, 500)
                    )
                );
            }

            return errors;
        }

        internal static PatchGroup ToPatchGroup(ApiController controller, PatchGroupDetail patchGroup)
        {
            Links links = BuildLinks(controller, patchGroup.Id);

            return new PatchGroup(patchGroup.Id, patchGroup.Name, patchGroup.Path, links);
        }

        internal static Results<PatchGroup> ToResults(IReadOnlyList<PatchGroupDetail> patchGroups, QueryInput query,
            ApiController controller)
        {
            // An empty page carries no links, which tells the client there is no next page.
            if (patchGroups.Count == 0)
            {
                return Results.Create(Array.Empty<PatchGroup>());
            }

            PatchGroup[] patchGroupModels = ToPatchGroupModels(controller, patchGroups);
            // The next page starts one past the highest id on this page, for example ids 3, 7 and
            // 9 give start=10; this relies on ordering by Id, which the models also use.
            int last = patchGroups.Max(id => id.Id);
            // Set up a link to get the next back of results.
            string nextLink = controller.Url.Link("v1.0_PatchGroups", new { count = query.Count, start = last + 1 });
            // A next link is emitted for every non-empty page, so a client only learns it reached
            // the end when a request returns empty.
            return Results.Create(patchGroupModels, new Links { { "next", new Link(nextLink) } });
        }

        private static Links BuildLinks(ApiController controller, int id)
        {
            // Self relation.
            string self = controller.Url.Link("v1.0_PatchGroups_Id", new { id });
            string patches = controller.Url.Link("v1.0_PatchGroups_Patches", new { id });
            string usedby = controller.Url.Link("v1.0_PatchGroups_UsedBy", new { id });
            return new Links
            {
                { "self", new Link(self) },
                { "patches", new Link(patches) },
                { "usedby", new Link(usedby) }
            };
        }

        private static PatchGroup[] ToPatchGroupModels(ApiController controller, IReadOnlyList<PatchGroupDetail> patchGroups)
        {
            // Models take Id as their Id and for their links, like ToPatchGroup.
            return patchGroups.Select
                (group => new PatchGroup(group.Id, group.Name, group.Path, BuildLinks(controller, group.Id))).ToArray();
        }
    }
}
