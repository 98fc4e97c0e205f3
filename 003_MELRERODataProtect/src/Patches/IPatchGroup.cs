/*
 * Adds a Path string to the named, int-keyed summary contracts.
 */
using System;

namespace MELRERO.Data.Protect.Patches
{
	public interface IPatchGroup : ISummary, IUserCreated, INamedEntity, MELRERO.Core.IKeyedType<int>
	{
		String Path { get; }
	}
}
