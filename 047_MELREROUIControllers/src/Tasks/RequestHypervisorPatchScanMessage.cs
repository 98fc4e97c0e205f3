using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Virtual;
using MELRERO.UI.Controllers.Machines;
using System;
using System.Collections.Generic;

namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// Request hypervisor patch scan message.
    /// </summary>
    public sealed class RequestHypervisorPatchScanMessage : Message
    {
        /// <summary>
        /// Fields are set once in the constructor and never changed.
        /// </summary>
        private readonly IReadOnlyCollection<Hypervisor> _hypervisors;
        private readonly VirtualInventoryResolver _model;
        private readonly String _scanName;

        /// <summary>
        /// Initializes a new instance of the <see cref="RequestHypervisorPatchScanMessage" /> class.
        /// </summary>
        /// <param name="hypervisors">The hypervisors.</param>
        /// <param name="scanName">Name of the scan.</param>
        /// <param name="model">The model.</param>
        public RequestHypervisorPatchScanMessage(IReadOnlyCollection<Hypervisor> hypervisors, String scanName, VirtualInventoryResolver model)
        {
            // The scan name is not checked, so it may be null.
            Argument.NotNull(hypervisors, "hypervisors");
            Argument.NotNull(model, "model");

            _hypervisors = hypervisors;
            _scanName = scanName;
            _model = model;
        }

        /// <summary>
        /// Gets the hypervisors.
        /// </summary>
        /// <value>
        /// The hypervisors.
        /// </value>
        public IReadOnlyCollection<Hypervisor> Hypervisors
        {
            get
            {
                return _hypervisors;
            }
        }

        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        public VirtualInventoryResolver Model
        {
            get
            {
                return _model;
            }
        }

        /// <summary>
        /// Gets the name of the scan.
        /// </summary>
        /// <value>
        /// The name of the scan.
        /// </value>
        public String ScanName
        {
            // May be null, because the constructor does not check it.
            get
            {
                return _scanName;
            }
        }
    }
}
