/*
 * Holds a Path with a flag for whether it is a regular expression, optional FileMetadata, Notes,
 * and a Privilege that starts at Restrict. Serialization writes five keys and DoDeserialize reads
 * them back in the same order. Equals and GetHashCode cover those five values. The internal _guid
 * is left out of all three.
 */
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
public class PrivilegedProcessTerminationByFile : ParseLibrary.Utilities.ISerializableHierarchy
{
    public PrivilegedProcessTerminationByFile()
    {
    }

    public PrivilegedProcessTerminationByFile(AcObjectModel.Privilege privilege)
    {
        this.Privilege = privilege;
    }

    /// <summary>
    /// Sets only Privilege and Path; FileMetadata stays null and PathUseRegularExpression stays
    /// false.
    /// </summary>
    public PrivilegedProcessTerminationByFile(AcObjectModel.Privilege privilege, string path)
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
        return "privileged_process_termination_by_file";
    }

    public string EditorTypeName => DoGetEditorTypeName();

    public string Path { get; set; }

    public bool PathUseRegularExpression { get; set; }

    public FileMetadata FileMetadata { get; set; }

    public string Notes { get; set; } = "";

    public AcObjectModel.Privilege Privilege { get; set; } = AcObjectModel.Privilege.Restrict;

    /// <summary>
    /// Gets a new value for every instance and is neither serialized nor compared. Two equal
    /// entries therefore still carry different values, and a reloaded copy gets a fresh one rather
    /// than the saved one.
    /// </summary>
    internal System.Guid _guid = System.Guid.NewGuid();

    protected virtual void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
    {
        serializer.Write("path", Path);
        serializer.Write("path_use_regular_expression", PathUseRegularExpression);
        serializer.Write("notes", Notes);
        serializer.Write("privilege", this.Privilege);
        serializer.Write("file_metadata", this.FileMetadata);
    }

    protected virtual void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
    {
        // Path and the other strings are plain reads, while FileMetadata below needs a cast from
        // object.
        Path = deserializer.ReadStringWithoutDefault("path");
        PathUseRegularExpression = deserializer.ReadBool("path_use_regular_expression");
        Notes = deserializer.ReadString("notes");
        this.Privilege = (AcObjectModel.Privilege)deserializer.ReadEnum("privilege", typeof(AcObjectModel.Privilege));
        // A stored object of another type makes this cast throw InvalidCastException, while a null
        // result stays null.
        this.FileMetadata = (AcObjectModel.FileMetadata)deserializer.ReadObjectWithoutDefault("file_metadata", "AcObjectModel");
    }

    public override bool Equals(object obj)
    {
        PrivilegedProcessTerminationByFile other = obj as PrivilegedProcessTerminationByFile;
        if (other == null) return false;
        if (GetType() != other.GetType()) return false;
        if ((Path == null) != (other.Path == null)) return false;
        // Ordinal and case-sensitive: "C:\App.exe" and "c:\app.exe" count as different paths, even
        // with the regex flag off.
        if (Path != null && !Path.Equals(other.Path)) return false;
        if (!PathUseRegularExpression.Equals(other.PathUseRegularExpression)) return false;
        if ((Notes == null) != (other.Notes == null)) return false;
        if (Notes != null && !Notes.Equals(other.Notes)) return false;
        if (!this.Privilege.Equals(other.Privilege)) return false;
        // Nullness is matched first, so two entries without metadata are equal on this field.
        // Otherwise FileMetadata's own Equals decides.
        if ((this.FileMetadata == null) != (other.FileMetadata == null)) return false;
        if (this.FileMetadata != null && !this.FileMetadata.Equals(other.FileMetadata)) return false;
        return true;
    }

    public override int GetHashCode()
    {
        return new { Path, PathUseRegularExpression, Notes, this.Privilege, this.FileMetadata }.GetHashCode();
    }

    public override string ToString()
    {
        return HierarchySerializerWithoutSchema.Serialize(this);
    }
}
}
