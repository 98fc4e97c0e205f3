using MELRERO.BusinessObjects;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Policies;

namespace MELRERO.UI.Controllers.Power
{
    /// <summary>
    /// An object providing a small summary of information about power templates
    /// </summary>
    public sealed class PowerStateTemplateItem : UniqueObject, IUserEntity
    {
        /// <summary>
        /// Id, IsSystem, Uid, Creator and Summary all read through to this object, so they reflect
        /// any later change to it.
        /// </summary>
        private readonly PowerRebootOptionsPart _powerOptions;
        /// <summary>
        /// Name is cached separately so it can hold a localised display form distinct from the
        /// stored name.
        /// </summary>
        private string _name;

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerStateTemplateItem"/> class.
        /// </summary>
        /// <param name="powerOptions">the object containing the power options to reference within this item.</param>
        public PowerStateTemplateItem(PowerRebootOptionsPart powerOptions)
        {
            MELRERO.Core.Argument.NotNull(powerOptions, nameof(powerOptions));
            _powerOptions = powerOptions;
            // The stored name is run through the localising transform once at construction.
            SetNameInternal(_powerOptions.Name);
        }

        /// <summary>
        /// Gets the entity ID
        /// </summary>
        public int Id
        {
            get
            {
                return _powerOptions.Id;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this item is a System entity?
        /// </summary>
        public bool IsSystem
        {
            get { return _powerOptions.IsSystem; }
        }

        /// <summary>
        /// Gets the power options template control summary information
        /// </summary>
        public PowerRebootOptionsPart Summary
        {
            get { return _powerOptions; }
        }

        /// <summary>
        /// Gets the unique user generated identifier.
        /// </summary>
        /// <value>
        /// The unique user generated identifier.
        /// </value>
        public System.Guid Uid
        {
            get { return _powerOptions.PartId; }
        }

        /// <summary>
        /// Gets or sets the user friendly name of the object.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                SetNameInternal(value);
            }
        }

        /// <summary>
        /// Gets the creator name.
        /// </summary>
        /// <value>
        /// The user friendly identifier of the user who created this.
        /// </value>
        public string Creator
        {
            get { return _powerOptions.Creator; }
        }

        /// <summary>
        /// Set the internal name field value, transforming with resource strings as required
        /// </summary>
        /// <param name="value">Value to apply</param>
        private void SetNameInternal(string value)
        {
            // The transform is keyed by PartId, so names of known templates can be swapped for
            // resource strings. Setting Name does not update the underlying options object.
            _name = DataLocalizedResourceExtensions.ToScanTemplateName(value, _powerOptions.PartId);
        }
    }
}
