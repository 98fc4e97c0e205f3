/*
 * Configures Safe Reboot options for the agent requestor. The base class builds its default option
 * groups. The constructor then hides the always-reboot choice and rewords the when-required
 * choice. Bind copies the stored policy values last. Its defaults table gives every target power
 * state the same parameter object.
 */
namespace MELRERO.Protect.Forms
{
    using System;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.Deployment.Packaging;

    /// <summary>
    /// Safe Reboot parameters for the agent.
    /// </summary>
    internal sealed class AgentRebootOptions : ConfigSafeRebootOptions
    {
        public AgentRebootOptions(RebootOptionsPart part)
            : base(SafeRebootRequestor.Agent, CreateDefaultAccessorDictionary())
        {
            // Bind never writes the Show or Text values, so these UI changes survive the Bind call
            // below.
            ForceRebootOptions.ShowAlways = false;
            ForceRebootOptions.TextWhenRequired = FormResources.RebootWhenNeeded;

            Bind(part);
        }

        private static System.Collections.Generic.Dictionary<TargetPowerState, DefaultSafeRebootParameters> CreateDefaultAccessorDictionary()
        {
            var dictionary = new System.Collections.Generic.Dictionary<TargetPowerState, DefaultSafeRebootParameters>();

            var defaults = new DefaultSafeRebootParameters(
                true,
                TimeSpan.FromMinutes(240),
                TimeSpan.FromMinutes(60),
                TimeSpan.FromMinutes(0),
                true,
                TimeSpan.FromMinutes(30),
                false,
                false);
            // All seven keys hold one shared instance, so GetDefaultsAccessor returns the same
            // object for any state.
            dictionary.Add(TargetPowerState.Shutdown, defaults);
            dictionary.Add(TargetPowerState.PoweredOff, defaults);
            dictionary.Add(TargetPowerState.ShutdownAndPowerDown, defaults);
            dictionary.Add(TargetPowerState.Restart, defaults);
            dictionary.Add(TargetPowerState.Halt, defaults);
            dictionary.Add(TargetPowerState.PowerOffNow, defaults);
            dictionary.Add(TargetPowerState.RebootNow, defaults);

            return dictionary;
        }
    }
}
