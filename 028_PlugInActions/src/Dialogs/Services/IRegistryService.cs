/*
 * Abstracts registry reads: listing every key under a hive and reading a key's default value.
 */
using System.Collections.Generic;
using Microsoft.Win32;

namespace PlugInActions.Dialogs.Services
{
    public interface IRegistryService
    {
        IEnumerable<string> GetAllKeysInHive(RegistryHive hive);
        string GetDefaultValue(RegistryHive hive, string key);
    }
}
