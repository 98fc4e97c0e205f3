/*
 * PackageWriteMode values are single bits, so Direct|WithRetries is 5; ReadMode isn't flags.
 */
using System;

namespace Common.Deployment
{
    [Flags]
    public enum PackageWriteMode
    { 
        Direct=1,
        TemporaryFile = 2,
        WithRetries=4
    }

    internal enum ReadMode
    {
        Full=1,
        ManifestOnly=2
    }
}
