/*
 * Keeps an in-memory map of console identities keyed by Uid, loaded from the repository on first
 * use and reloaded lazily after Refresh. GetOrAdd returns the cached identity, or creates a new
 * one, saves it to the repository and caches it.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.Protect.Console;

// ReSharper disable CheckNamespace

namespace MELRERO.Services.Import.Cache
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;

	internal static class ConsoleIdentityCache
	{
		// Represents the cached collection of console identities. Is replaced when refreshed.
		private static Lazy<ConcurrentDictionary<Guid, ConsoleIdentity>> _cache = new Lazy<ConcurrentDictionary<Guid, ConsoleIdentity>>(PopulateCache, LazyThreadSafetyMode.ExecutionAndPublication);

		internal static void Refresh()
		{
			// Replace the current cache with a lazy-initialized instance
			var newCache = new Lazy<ConcurrentDictionary<Guid, ConsoleIdentity>>(PopulateCache, LazyThreadSafetyMode.ExecutionAndPublication);
			// The new Lazy is unevaluated, so the database is read only on the next GetOrAdd;
			// callers already holding the old Lazy keep using the old map.
			Interlocked.Exchange(ref _cache, newCache);
		}

		internal static ConsoleIdentity GetOrAdd(Guid uid, string name, string description = null)
		{
			// Name and description are used only when the Uid is absent; an existing entry is
			// returned unchanged, even if its name differs.
			return _cache.Value.GetOrAdd(uid, (missingUid) => Add(missingUid, name, description));
		}

		private static ConsoleIdentity Add(Guid uid, string name, string description)
		{
			var repository = RepositoryFactory.Current.CreateInstance<IConsoleIdentityRepository, string>(DatabaseConfiguration.ConnectionString);
			var consoleIdentity = new ConsoleIdentity(uid, name, description);
			repository.Add(consoleIdentity);
			return consoleIdentity;
		}

		private static ConcurrentDictionary<Guid, ConsoleIdentity> PopulateCache()
		{
			var repository = RepositoryFactory.Current.CreateInstance<IConsoleIdentityRepository, string>(DatabaseConfiguration.ConnectionString);
			return new ConcurrentDictionary<Guid, ConsoleIdentity>(repository.Find().Select(console => new System.Collections.Generic.KeyValuePair<Guid, ConsoleIdentity>(console.Uid, console)));
		}
	}
}
