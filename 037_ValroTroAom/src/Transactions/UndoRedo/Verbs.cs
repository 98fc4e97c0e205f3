using System;

using ValroTro.Aom.BranchManagement;

namespace ValroTro.Aom.Transactions.UndoRedo
{
    /// <summary>
    /// Performing operations which will modify the behavior of an Aom Object will ordinarily be done with 
    /// validation logic encapsulated within an MME, (Method Monitored Environment).
    /// <br></br>
    /// Within an MME, a single or collection of these atomic commands are performed against array or property types. 
    /// </summary>
    public enum Verbs
    {
        Undefined,
        PropertyChange,
        Insert,
        Remove,
        ItemPut,
        Swap,
        Clear,
        RemoveMultiple,
        InsertMultiple,
        Reorder,
        Unreorder
    }
}
