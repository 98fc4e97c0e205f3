namespace MELRERO.Virtual.Vim
{
    using System.Net.NetworkInformation;
    using MELRERO.Core;
    using VMware.Vim;

    /// <summary>
    ///     Defines physical and some logical details which pertain to a VM guest Ethernet card; exposes some
    ///     collected information regarding the configuration of the card per the guest operating system.
    /// </summary>
    public sealed class EthernetCard
    {
        #region Non-Public Members

        /// <summary>
        /// This SDK device object is edited in place by SetStartConnectedState.
        /// </summary>
        private readonly VirtualEthernetCard _virtualEthernetCard;
        private readonly VirtualMachine      _virtualMachine;

        #endregion

        #region Constructors

        internal EthernetCard(VirtualEthernetCard virtualEthernetCard, VirtualMachine virtualMachine)
        {
            Argument.NotNull(virtualEthernetCard, nameof(virtualEthernetCard));
            Argument.NotNull(virtualMachine, nameof(virtualMachine));
            _virtualEthernetCard = virtualEthernetCard;
            _virtualMachine = virtualMachine;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the label of the device, as shown to the user.
        /// </summary>
        /// <value>
        ///     A string representing the label of the device, as shown to the user;
        ///     may be <see langword="null"/> if information is unavailable at the moment of the request.
        /// </value>
        public string Label
        {
            get
            {
                return _virtualEthernetCard.DeviceInfo?.Label;
            }
        }

        /// <summary>
        ///  Gets the MAC address of the guest Ethernet card.
        /// </summary>
        /// <value>
        ///     The, uh, MAC address of the guest Ethernet card; may be <see langword="null"/>.
        /// </value>
        public PhysicalAddress MacAddress
        {
            get
            {
                // The SDK colon form is converted to upper-case hyphen form before parsing; for
                // example "00:50:56:aa:bb:cc" becomes "00-50-56-AA-BB-CC".
                return _virtualEthernetCard.MacAddress != null
                    ? PhysicalAddress.Parse(_virtualEthernetCard.MacAddress.ToUpperInvariant().Replace(':', '-'))
                    : null;
            }
        }

        /// <summary>
        ///     Gets a value indicating if the device is connected when the virtual machine starts.
        /// </summary>
        /// <value>
        ///     <see langword="true"/> if the device is connected when the virtual machine starts; otherwise,
        ///     <see langword="false"/>.
        /// </value>
        public bool StartConnected
        {
            get
            {
                // Assumes Connectable is present; a device without it throws here.
                return _virtualEthernetCard.Connectable.StartConnected;
            }
        }

        /// <summary>
        ///     Gets a summary of the device information.
        /// </summary>
        /// <value>
        ///     A string providing the summary of the device;  may be <see langword="null"/> if information is
        ///     unavailable at the moment of the request.
        /// </value>
        public string Summary
        {
            get
            {
                return _virtualEthernetCard.DeviceInfo?.Summary;
            }
        }

        /// <summary>
        ///     Gets a value indicating if Wake on LAN should be enabled on this device.
        /// </summary>
        /// <value>
        ///     <see langword="true"/> if Wake on LAN should be enabled on this device; otherwise, <see langword="false"/>.
        /// </value>
        public bool WakeOnLanEnabled
        {
            get
            {
                // A missing value counts as disabled.
                return _virtualEthernetCard.WakeOnLanEnabled ?? false;
            }
        }

        /// <summary>
        ///     Gets a value representing the device key.
        /// </summary>
        internal int Key
        {
            // The device key is how rollback states are matched back to cards.
            get
            {
                return _virtualEthernetCard.Key;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Attempts to set the <see cref="VirtualDevice.Connectable"/> property value to the specified
        ///     <paramref name="startConnected" /> flag value, if that value is not the same as it presently was;
        ///     returns the change as a <see cref="StartConnectedState"/> response object allowing for potentially rolling
        ///     back the change if necessary.
        /// </summary>
        /// <param name="startConnected">
        ///     A value to set the <see cref="VirtualDevice.Connectable"/> property value to if it is not
        ///     already that value.
        /// </param>
        /// <returns>
        ///     A <see cref="StartConnectedState"/> instance representing a snippet of the original start
        ///     connected state prior to its being changed; this could be useful, for instance, for rolling
        ///     back changes the application itself imposed on the virtual machine.
        /// </returns>
        public StartConnectedState SetStartConnectedState(bool startConnected)
        {
            StartConnectedState originalState = null;

            // No reconfigure when the value is already as requested; null is returned, meaning
            // nothing to roll back.
            if (startConnected != _virtualEthernetCard.Connectable.StartConnected) {
                VirtualDeviceConfigSpec configSpec = new VirtualDeviceConfigSpec {
                    Device = _virtualEthernetCard,
                    Operation = VirtualDeviceConfigSpecOperation.edit
                };

                // The cached device is mutated before the reconfigure call; if that call throws,
                // the local value is restored to its prior state.
                _virtualEthernetCard.Connectable.StartConnected = startConnected;

                VirtualMachineConfigSpec virtualMachineConfigSpec = new VirtualMachineConfigSpec {
                    DeviceChange = new[] { configSpec }
                };

                // Only the edited device is sent; other VM settings are left out of the spec.
                try {
                    _virtualMachine.ReconfigureVM(virtualMachineConfigSpec);
                }
                catch {
                    _virtualEthernetCard.Connectable.StartConnected = !startConnected;
                    throw;
                }

                // Stores the prior value, which is the opposite of the requested one because a
                // change was needed.
                originalState = new StartConnectedState(_virtualEthernetCard.Key, !startConnected);
            }

            return originalState;
        }

        #endregion
    }
}
