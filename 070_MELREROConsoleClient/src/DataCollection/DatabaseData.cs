/*
 * Carries the database product edition, version and a local flag, and maps them to the DTO used in
 * the collection request.
 */
namespace MELRERO.Console.Client.DataCollection;

using System;
using MELRERO.Core;
using MELRERO.Licensing.Serialization.V92;

public sealed class DatabaseData
{
    readonly bool _isLocal;
    readonly string _productEdition;
    readonly Version _version;

    public DatabaseData(string productEdition, Version version, bool isLocal)
    {
        Argument.NotNull(productEdition, nameof(productEdition));
        Argument.NotNull(version, nameof(version));

        _productEdition = productEdition;
        _version = version;
        _isLocal = isLocal;
    }

    /// <summary>
    /// Version is sent as its ToString text, so a Version of 15.0.2000 becomes "15.0.2000". Edition
    /// and version were null-checked at construction.
    /// </summary>
    internal DatabaseDataDto ToDatabaseDataDto()
    {
        DatabaseDataDto dto = new DatabaseDataDto
        {
            ProductEdition = _productEdition,
            Version = _version.ToString(),
            IsLocal = _isLocal
        };
        return dto;
    }
}
