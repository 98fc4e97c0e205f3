/*
 * Holds a Path with a regular-expression flag, optional FileMetadata, an ExcludeSubFolders flag,
 * Notes, and a Privilege that starts at Restrict. It mirrors PrivilegedProcessTerminationByFile
 * apart from the extra flag and its key order. In this class privilege is written and read last.
 * Serialization, Equals and GetHashCode all cover the same six values, and _guid is left out of
 * all of them.
 */
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
public class PrivilegedProcessTerminationByFolder : ParseLibrary.Utilities.ISerializableHierarchy
{
    public PrivilegedProcessTerminationByFolder()
    {
    }

    public PrivilegedProcessTerminationByFolder(AcObjectModel.Privilege privilege)
    {
        this.Privilege = privilege;
    }

    /// <summary>
    /// Sets only Privilege and Path. FileMetadata stays null, and both flags stay false, so
    /// subfolders are not excluded by default.
    /// </summary>
    public PrivilegedProcessTerminationByFolder(AcObjectModel.Privilege privilege, string path)
    {
        this.Privilege = privilege;
        Path = path;
    }

    public void Serialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
    {
        DoSerialize(serializer);
    }

    public void Deserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
    {
        DoDeserialize(deserializer);
    }

    protected virtual string DoGetEditorTypeName()
    {
        return "privileged_process_termination_by_folder";
    }

    public string EditorTypeName => DoGetEditorTypeName();

    public string Path { get; set; }

    public bool PathUseRegularExpression { get; set; }

    public FileMetadata FileMetadata { get; set; }

    public bool ExcludeSubFolders { get; set; }

    public string Notes { get; set; } = "";

    public AcObjectModel.Privilege Privilege { get; set; } = AcObjectModel.Privilege.Restrict;

    /// <summary>
    /// Gets a new value for every instance and is neither serialized nor compared. Two equal
    /// entries therefore still hold different values, and a deserialized copy receives a fresh one.
    /// </summary>
    internal System.Guid _guid = System.Guid.NewGuid();

    /// <summary>
    /// The key order here differs from the file variant; DoDeserialize follows this same sequence,
    /// so the two must be changed together.
    /// </summary>
    protected virtual void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
    {
        serializer.Write("path", Path);
        serializer.Write("path_use_regular_expression", PathUseRegularExpression);
        serializer.Write("notes", Notes);
        serializer.Write("file_metadata", this.FileMetadata);
        serializer.Write("exclude_sub_folders", ExcludeSubFolders);
        serializer.Write("privilege", this.Privilege);
    }

    protected virtual void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
    {
        Path = deserializer.ReadStringWithoutDefault("path");
        PathUseRegularExpression = deserializer.ReadBool("path_use_regular_expression");
        Notes = deserializer.ReadString("notes");
        // A stored object that is not a FileMetadata makes this cast throw InvalidCastException; a
        // null result stays null.
        this.FileMetadata = (AcObjectModel.FileMetadata)deserializer.ReadObjectWithoutDefault("file_metadata", "AcObjectModel");
        // Read after file_metadata, matching the write order, so an entry saved with the flag set
        // reloads with it set.
        ExcludeSubFolders = deserializer.ReadBool("exclude_sub_folders");
        this.Privilege = (AcObjectModel.Privilege)deserializer.ReadEnum("privilege", typeof(AcObjectModel.Privilege));
    }

    public override bool Equals(object obj)
    {
        PrivilegedProcessTerminationByFolder other = obj as PrivilegedProcessTerminationByFolder;
        if (other == null) return false;
        if (GetType() != other.GetType()) return false;
        if ((Path == null) != (other.Path == null)) return false;
        // Ordinal and case-sensitive comparison, so folder paths that differ only in letter case
        // are distinct entries.
        if (Path != null && !Path.Equals(other.Path)) return false;
        if (!PathUseRegularExpression.Equals(other.PathUseRegularExpression)) return false;
        if ((Notes == null) != (other.Notes == null)) return false;
        if (Notes != null && !Notes.Equals(other.Notes)) return false;
        if ((this.FileMetadata == null) != (other.FileMetadata == null)) return false;
        if (this.FileMetadata != null && !this.FileMetadata.Equals(other.FileMetadata)) return false;
        if (!ExcludeSubFolders.Equals(other.ExcludeSubFolders)) return false;
        if (!this.Privilege.Equals(other.Privilege)) return false;
        return true;
    }

    public override int GetHashCode()
    {
        // Covers the same six values as Equals. Changing any of them while the object is a
        // dictionary key or set member makes it unfindable.
        return new { Path, PathUseRegularExpression, Notes, this.FileMetadata, ExcludeSubFolders, this.Privilege }.GetHashCode();
    }

    public override string ToString()
    {
        return HierarchySerializerWithoutSchema.Serialize(this);
    }
}
}
