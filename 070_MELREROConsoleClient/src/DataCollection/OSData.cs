/*
 * Holds the operating system name, version and culture, and maps them to an OSDataDto for the
 * collection request.
 */
namespace MELRERO.Console.Client.DataCollection;

using System;
using System.Globalization;
using MELRERO.Core;
using MELRERO.Licensing.Serialization.V92;

public sealed class OSData
{
    readonly CultureInfo _culture;
    readonly string _name;
    readonly Version _version;

    public OSData(string name, Version version, CultureInfo culture)
    {
        Argument.NotNull(version, nameof(version));
        Argument.NotNull(culture, nameof(culture));

        _name = name;
        _version = version;
        _culture = culture;
    }

    /// <summary>
    /// Culture is reduced to its Name, such as "en-US". The name is not null-checked and may be
    /// null in the DTO.
    /// </summary>
    internal OSDataDto ToOSDataDto()
    {
        OSDataDto dto = new OSDataDto
        {
            Culture = _culture.Name,
            Name = _name,
            Version = _version.ToString()
        };
        return dto;
    }
}
