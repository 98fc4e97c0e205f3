/*
 * API model of a patch deployment template. It is mapped one way from the data-layer template of
 * the same name into nested option models: general, distribution server, pre- and post-deploy
 * reboot, and virtual machine options. Hypermedia links are built from the Web API controller's
 * named routes. ToModel maps one template, while ToResults maps a list and adds a "next" paging
 * link. Validate checks only the top-level name, description and path. The nested models such as
 * PreDeployReboot and PostDeployReboot carry their own IValidatableObject checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Web.Http;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Policies;
using MELRERO.Services.Api.Protect.Properties;
using PolicyPart = MELRERO.Data.Protect.Policies.PolicyPart;

namespace MELRERO.Services.Api.Protect.Models
{
    public sealed class PatchDeployTemplate : IValidatableObject
    {
        /// <summary>
        /// Creator, Id, IsSystem and Links are readonly and are set only by the mapping
        /// constructor. An instance made with the public constructor leaves them null, Guid.Empty
        /// and false.
        /// </summary>
        private readonly String _creator;
        private readonly Guid _id;
        private readonly Boolean _isSystem;
        private readonly Links _links;
        private String _description;
        private DistributionServerOptions _distributionServerOptions;
        private DeployGeneralOptions _generalOptions;
        private String _name;
        private String _path;
        private PostDeployReboot _postDeploymentReboot;
        private PreDeployReboot _preDeploymentReboot;
        private VirtualMachineAndTemplateOptions _virtualOptions;

        /// <summary>
        /// Only the general options and post-deploy reboot get default objects, the latter with
        /// UseMinimumTime. The distribution server, pre-deploy reboot and virtual options stay
        /// null.
        /// </summary>
        public PatchDeployTemplate()
        {
            this._generalOptions = new DeployGeneralOptions();
            this._postDeploymentReboot = new PostDeployReboot();
        }

        internal PatchDeployTemplate( MELRERO.Data.Protect.Deployments.PatchDeployTemplate template, Links links )
        {
            this._creator = template.CreatorName;
            this._description = template.Description;
            this._isSystem = template.IsSystem;
            this._links = links;
            // The stored name goes through DataLocalizedResources, so the model's Name can differ
            // from the data name.
            this._name = DataLocalizedResources.ToLocalizedWindowsPatchDeployTemplateName( template.Name );
            this._path = template.Path;
            this._id = template.Uid;

            this._generalOptions = new DeployGeneralOptions( template );
            this._distributionServerOptions = DistributionServerOptions.CreateDistributionServerOptions( template );
            // Each reboot model reads the template's before/after fields. Its Options is null when
            // that side is NoReboot.
            this._preDeploymentReboot = new PreDeployReboot( template );
            this._postDeploymentReboot = new PostDeployReboot( template );
            this._virtualOptions = new VirtualMachineAndTemplateOptions( template );
        }

        public String Creator
        {
            get { return this._creator; }
        }

        public String Description
        {
            get { return this._description; }
            set { this._description = value; }
        }

        public DistributionServerOptions DistributionServerOptions
        {
            get { return this._distributionServerOptions; }
            set { this._distributionServerOptions = value; }
        }

        public DeployGeneralOptions GeneralOptions
        {
            get { return this._generalOptions; }
            set { this._generalOptions = value; }
        }

        public Guid Id
        {
            get { return this._id; }
        }

        public Boolean IsSystem
        {
            get { return this._isSystem; }
        }

        public Links Links
        {
            get { return this._links; }
        }

        public String Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        public String Path
        {
            get { return this._path; }
            set { this._path = value; }
        }

        public PostDeployReboot PostDeploymentReboot
        {
            get { return this._postDeploymentReboot; }
            set { this._postDeploymentReboot = value; }
        }

        public PreDeployReboot PreDeploymentReboot
        {
            get { return this._preDeploymentReboot; }
            set { this._preDeploymentReboot = value; }
        }

        public VirtualMachineAndTemplateOptions VirtualOptions
        {
            get { return this._virtualOptions; }
            set { this._virtualOptions = value; }
        }

        /// <summary>
        /// All three links are resolved by route name with the template's Uid as the route id. They
        /// are keyed "customactions", "self" and "usedby".
        /// </summary>
        private static Links BuildLinks( ApiController controller, MELRERO.Data.Protect.Deployments.PatchDeployTemplate template )
        {
            var actions = new Link( controller.Url.Link( "v1.0_PatchDeployTemplates_CustomAction", new { id= template.Uid } ) );
            var self = new Link( controller.Url.Link( "v1.0_PatchDeployTemplates_Id", new { id = template.Uid } ) );
            var usage = new Link( controller.Url.Link( "v1.0_PatchDeployTemplates_UsedBy", new { id = template.Uid } ) );

            return new Links
                   {
                       { "customactions", actions },
                       { "self",          self },
                       { "usedby",        usage }
                   };
        }

        /// <summary>
        /// Single-item mapping. It is the same construction that ToResults applies to each element.
        /// </summary>
        internal static PatchDeployTemplate ToModel( MELRERO.Data.Protect.Deployments.PatchDeployTemplate template, ApiController controller )
        {
            return new PatchDeployTemplate( template, BuildLinks( controller, template ) );
        }

        internal static Results<PatchDeployTemplate> ToResults( IReadOnlyList<MELRERO.Data.Protect.Deployments.PatchDeployTemplate> templates,
                                                                QueryInput query,
                                                                ApiController controller )
        {
            // An empty page returns no links, so the client receives no "next" link.
            if( templates.Count == 0 )
            {
                return Results.Create( Array.Empty<PatchDeployTemplate>() );
            }

            // Each model gets its own links built from its template's Uid.
            var models = templates.Select( template => new PatchDeployTemplate( template, BuildLinks( controller, template ) ) ).ToArray();
            // The next page starts one past the largest numeric Id in this page, not the Uid, and
            // needs no ordering of the list. For example, Ids 4, 9 and 7 give 10. The requested
            // Count is carried into the link unchanged.
            var nextQueryId = templates.Max( id => id.Id ) + 1;
            var nextQueryLink = controller.Url.Link( "v1.0_PatchDeployTemplates", new { count = query.Count, id = nextQueryId } );

            return Results.Create( models, new Links
                                                  {
                                                      { "next", new Link( nextQueryLink ) }
                                                  } );
        }

        public IEnumerable<ValidationResult> Validate( ValidationContext validationContext )
        {
            var results = new List<ValidationResult>();

            // Null, empty or whitespace-only names are reported, and only this error carries the
            // member name.
            if( String.IsNullOrWhiteSpace( this._name ) )
            {
                results.Add( new ValidationResult( string.Format( CultureInfo.CurrentCulture,
                                                                  Resources.MustBeSpecified_1,
                                                                  nameof( this.Name ) ),
                                                   new[] { nameof( this.Name ) } ) );
            }

            // Null-conditional, so a null name gives only the missing-name error above. The limit
            // is 255 characters.
            if( this._name?.Length > 255 )
            {
                results.Add( new ValidationResult( string.Format( CultureInfo.CurrentCulture,
                                                                  Resources.MaximumVarLengthViolation_3,
                                                                  nameof( this.Name ),
                                                                  this._name,
                                                                  255 ) ) );
            }

            // Description is optional. It is checked only for length, up to 255 characters.
            if( this._description?.Length > 255 )
            {
                results.Add( new ValidationResult( string.Format( CultureInfo.CurrentCulture,
                                                                  Resources.MaximumVarLengthViolation_3,
                                                                  nameof( this.Description ),
                                                                  this._description,
                                                                  255 ) ) );
            }

            // Path allows up to 500 characters, and null is accepted.
            if( this._path?.Length > 500 )
            {
                results.Add( new ValidationResult( string.Format( CultureInfo.CurrentCulture,
                                                                  Resources.MaximumVarLengthViolation_3,
                                                                  nameof( this.Path ),
                                                                  this._path,
                                                                  500 ) ) );
            }
            return results;
        }
    }
}
