/*
 * Plugin entry point: it receives the UI and supplies schema makers and configurable options.
 */
using System.Collections.Generic;

namespace ParseLibrary.Interfaces
{
    public interface ISchemaPlugin
    {
        void Initialize(IUi ui);
        IEnumerable<ISchemaMaker> GetSchemaMakers();
        IEnumerable<IConfigurableOptions> GetConfigurableOptions();
    }
}
