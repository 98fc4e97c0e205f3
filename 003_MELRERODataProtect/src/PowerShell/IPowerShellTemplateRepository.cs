/*
 * Covers PowerShell templates, mixing asynchronous lookups with synchronous Add, Remove, Rename
 * and Update calls that take no cancellation token.
 */
using MELRERO.Engines.Policy.Capabilities;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.PowerShell
{
    public interface IPowerShellTemplateRepository : IRepository
    {
        #region Methods

        void Add(PowerShellTemplate entity);

        Task<PowerShellTemplate> FindAsync(int id,
                                           CancellationToken cancellationToken);

        /// <summary>
        /// Lists the templates that belong to one owner, identified by a Windows security
        /// identifier.
        /// </summary>
        Task<IReadOnlyList<PowerShellTemplate>> FindAsync(SecurityIdentifier owner,
                                                          CancellationToken cancellationToken);

        /// <summary>
        /// Finds the templates tied to a given script id.
        /// </summary>
        Task<IReadOnlyList<PowerShellTemplate>> FindByScriptIdAsync(int scriptId, CancellationToken cancellationToken);

        void Remove(int templateId);

        /// <summary>
        /// The new name is passed separately from the entity being renamed.
        /// </summary>
        void Rename(PowerShellTemplate entity,
                    string newName);

        void Update(PowerShellTemplate entity);

        #endregion
    }
}
