namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// What the user chose to do when an imported machine group has the name of an existing one.
    /// </summary>
    internal enum ImportMachineGroupConflictAction
    {
        None,
        OverwriteExisting,
        ImportWithNewName
    }
}
