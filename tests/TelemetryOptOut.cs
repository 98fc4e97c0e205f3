using MELRERO.BusinessObjects.Configuration;

namespace System.Runtime.CompilerServices {

    /// <summary>The compiler's module-initializer marker, which net48 does not ship.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Tests {

    internal static class TelemetryOptOut {

        // Telemetry goes to Windows ETW, which Mono lacks. The tracker reads the console's opt-out once per
        // process, on its first use by any test, so the opt-out is set before the first test of the run.
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Set() => STEnvironment.TelemetryEnabled = false;
    }
}
