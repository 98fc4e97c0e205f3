using System;
using MELRERO.Core.Diagnostics;
using MELRERO.Services.VirtualDeployment.Properties;

namespace MELRERO.Services.VirtualDeployment
{
    /// <summary>
    /// Controls how many virtual machines are being deployed at once across the active ESX servers.
    /// </summary>
    public sealed class EsxGate
    {

        #region Member Data

        private readonly string _name;
        /// <summary>
        /// Plain integer with no locking, so every EnterGate and ExitGate call on one instance must
        /// come from a single thread.
        /// </summary>
        private          int    _gateCount;

        #endregion

        /// <summary>
        /// Creates a new instance of the <see cref="EsxGate"/> class.
        /// </summary>
        /// <param name="name">Unique name of the ESX server.</param>
        internal EsxGate(string name)
        {
            _name = name;
        }

        /// <summary>
        /// Attempts to enter the virtual machine deployment gate for an ESX server.
        /// </summary>
        /// <param name="overrideGateCount">True to enter the gate regardless of the gate count; otherwise, false.</param>
        /// <returns>True if the gate was entered; otherwise, false.</returns>
        public bool EnterGate(bool overrideGateCount)
        {
            Trace.Out().Verbose("name({0}) gateCount({1}) gateCountMaximum({2})", _name, _gateCount, VirtualDeploymentConfigurationManager.EsxGateThrottle);

            // The throttle is read on each call, so a new configuration takes effect right away.
            // An override can push the count past the limit; ExitGate still drops it one step at a
            // time.
            if(overrideGateCount || _gateCount < VirtualDeploymentConfigurationManager.EsxGateThrottle)
            {
                _gateCount++;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Exits the virtual machine deployment gate for an ESX server.
        /// </summary>
        public void ExitGate()
        {
            Trace.Out().Verbose("name({0}) gateCount({1}) gateCountMaximum({2})", _name, _gateCount, VirtualDeploymentConfigurationManager.EsxGateThrottle);

            // Guards against exiting more times than entering, which would let the count go
            // negative and admit extra machines.
            if(_gateCount <= 0)
            {
                throw new InvalidOperationException(Resources.InvalidGateCount);
            }

            _gateCount--;
        }

    }
}
