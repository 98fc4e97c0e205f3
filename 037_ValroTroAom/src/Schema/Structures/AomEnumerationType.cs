/*
 * Underlying value kind of a schema enumeration: string or integer.
 */
using System;

namespace ValroTro.Aom.Schema.Structures
{
    public enum AomEnumerationType
    {
        Undefined,
        String,
        Integer
    }
}
