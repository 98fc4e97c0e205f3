/*
 * Declares access to console identities, mixing synchronous Add and Find with asynchronous lookups
 * by uid and over all identities, plus an async update.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Console.DbAccess;

namespace MELRERO.Data.Protect.Console
{
    public interface IConsoleIdentityRepository : IRepository
    {
        void Add(ConsoleIdentity entity);
        IReadOnlyList<ConsoleIdentity> Find();
        Task<ConsoleIdentity> FindAsync(Guid consoleUid, CancellationToken cancellationToken);
        Task<IReadOnlyList<ConsoleIdentity>> FindAsync(CancellationToken cancellationToken);
        Task UpdateAsync(ConsoleIdentity console, CancellationToken cancellationToken);
    }
}
