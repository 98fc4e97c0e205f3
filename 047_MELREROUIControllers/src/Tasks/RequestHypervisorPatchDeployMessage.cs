using MELRERO.UI.Controllers.Virtual;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Virtual;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;
using System;
using System.Collections.Generic;

namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// Request hypervisor patch deploy message.
    /// </summary>
    public sealed class RequestHypervisorPatchDeployMessage : Message
    {
        /// <summary>
        /// Fields are set once in the constructor and never changed, so each message carries a
        /// fixed request.
        /// </summary>
        private readonly bool _allMissing;
        private readonly IReadOnlyCollection<DetectedHypervisorBulletinItem> _bulletins;
        private readonly String _deployName;
        private readonly HypervisorBulletinDeploymentOptions _deployOptions;
        private readonly IReadOnlyCollection<Hypervisor> _hypervisors;
        private readonly VirtualInventoryResolver _model;
        private readonly Boolean _restorePowerState;

        /// <summary>
        /// Initializes a new instance of the <see cref="RequestHypervisorPatchDeployMessage" /> class.
        /// </summary>
        /// <param name="hypervisors">The hypervisors.</param>
        /// <param name="deployName">Name of the deploy.</param>
        /// <param name="bulletins">The bulletins.</param>
        /// <param name="allMissing">if set to <c>true</c> [all missing].</param>
        /// <param name="restorePowerState">if set to <c>true</c> [restore power state].</param>
        /// <param name="model">The model.</param>
        /// <param name="deployOptions">The deploy options.</param>
        public RequestHypervisorPatchDeployMessage(
            IReadOnlyCollection<Hypervisor> hypervisors,
            String deployName,
            IReadOnlyCollection<DetectedHypervisorBulletinItem> bulletins,
            Boolean allMissing,
            Boolean restorePowerState,
            VirtualInventoryResolver model,
            HypervisorBulletinDeploymentOptions deployOptions)
        {
            // Only these four arguments are checked for null.
            Argument.NotNull(hypervisors, "hypervisors");
            Argument.NotNull(deployName, "deployName");
            Argument.NotNull(bulletins, "bulletins");
            Argument.NotNull(model, "model");

            _hypervisors = hypervisors;
            _deployName = deployName;
            _bulletins = bulletins;
            _allMissing = allMissing;
            _restorePowerState = restorePowerState;
            _model = model;
            // The deploy options are not null-checked, so they may reach readers as null when that
            // type allows it.
            _deployOptions = deployOptions;
        }

        /// <summary>
        /// Gets a value indicating whether this RequestHypervisorPatchDeployMessage instance is all missing.
        /// </summary>
        /// <value>
        ///   <c>true</c> if all missing; otherwise, <c>false</c>.
        /// </value>
        public Boolean AllMissing
        {
            // Tells the receiver whether all missing bulletins are requested; the bulletins
            // collection is still required to be non-null.
            get
            {
                return _allMissing;
            }
        }

        /// <summary>
        /// Gets the bulletins.
        /// </summary>
        /// <value>
        /// The bulletins.
        /// </value>
        public IReadOnlyCollection<DetectedHypervisorBulletinItem> Bulletins
        {
            get
            {
                return _bulletins;
            }
        }

        /// <summary>
        /// Gets the name of the deploy.
        /// </summary>
        /// <value>
        /// The name of the deploy.
        /// </value>
        public String DeployName
        {
            get
            {
                return _deployName;
            }
        }

        /// <summary>
        /// Gets the deploy options.
        /// </summary>
        /// <value>
        /// The deploy options.
        /// </value>
        public HypervisorBulletinDeploymentOptions DeployOptions
        {
            // May be null, because the constructor does not check it.
            get
            {
                return _deployOptions;
            }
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
        public VirtualInventoryResolver InventoryModel
        {
            // Exposed under a different name from the constructor parameter model.
            get
            {
                return _model;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [restore power state].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [restore power state]; otherwise, <c>false</c>.
        /// </value>
        public Boolean RestorePowerState
        {
            // Tells the receiver whether the power state should be restored, as passed to the
            // constructor.
            get
            {
                return _restorePowerState;
            }
        }
    }
}
