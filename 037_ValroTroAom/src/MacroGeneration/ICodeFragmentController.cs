using System;
using System.CodeDom;

namespace ValroTro.Aom.MacroGeneration
{
    public enum GeneratedFragmentType
    {
	    Undefined,
        Code,
        Comment,
        VerboseComment,
        Initialization,
        InitializationOneOffComment,
        Destruction,
        Enumeration,
    }

    /// <summary>
    /// PropagatingRename is 4, a bit of its own apart from Precommitting and PropagatingDelete, so
    /// it tests as set only when it was set.
    /// </summary>
    [Flags()]
    public enum Characteristics
    {
        None                = 0,
        Precommitting       = 1,
        PropagatingDelete   = 2,
        PropagatingRename   = 4
    }
}
