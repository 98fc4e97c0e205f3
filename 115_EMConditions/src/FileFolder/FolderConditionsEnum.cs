namespace EMConditions.FileFolder
{
    /// <summary>
    /// Whether a file/folder condition page edits a file or a folder condition.
    /// </summary>
    public enum FolderConditionsEnum
    {
        File,
        Folder
    }
}
