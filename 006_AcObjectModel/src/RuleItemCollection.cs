/*
 * Gathers four typed lists, Files, Folders, FileHashes and Drives, under a Name with Notes. It
 * serializes each list under a singular key: file, folder, file_hash and drive. Deserialization
 * replaces every list with a freshly built one rather than adding to the existing contents.
 * Equality is order-sensitive across all four lists, and hashing follows the same element order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
public class RuleItemCollection : ParseLibrary.Utilities.ISerializableHierarchy
{
    /// <summary>
    /// Internal; outside this assembly a collection must be created with a name.
    /// </summary>
    internal RuleItemCollection()
    {
    }

    public RuleItemCollection(string name)
    {
        Name = name;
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
        return "rule_item_collection";
    }

    public string EditorTypeName => DoGetEditorTypeName();

    public string Name { get; set; }

    public string Notes { get; set; } = "";

    /// <summary>
    /// Each list starts empty rather than null, but the setters accept null, which Equals handles
    /// explicitly.
    /// </summary>
    public List<AcObjectModel.File> Files { get; set; } = new List<AcObjectModel.File>();

    public List<Folder> Folders { get; set; } = new List<Folder>();

    public List<FileHash> FileHashes { get; set; } = new List<FileHash>();

    public List<Drive> Drives { get; set; } = new List<Drive>();

    protected virtual void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
    {
        serializer.Write("name", Name);
        serializer.Write("notes", Notes);
        // The key is singular while the property is plural; DoDeserialize reads the same singular
        // key.
        serializer.Write("file", Files);
        serializer.Write("folder", Folders);
        serializer.Write("file_hash", FileHashes);
        serializer.Write("drive", Drives);
    }

    protected virtual void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
    {
        Name = deserializer.ReadStringWithoutDefault("name");
        Notes = deserializer.ReadString("notes");
        // ReadArray yields objects that Cast converts lazily and ToList materializes. An element
        // of the wrong type throws InvalidCastException here, and no partial list is assigned.
        Files = deserializer.ReadArray("file", "AcObjectModel").Cast< File>().ToList();
        Folders = deserializer.ReadArray("folder", "AcObjectModel").Cast<Folder>().ToList();
        FileHashes = deserializer.ReadArray("file_hash", "AcObjectModel").Cast<FileHash>().ToList();
        Drives = deserializer.ReadArray("drive", "AcObjectModel").Cast<Drive>().ToList();
    }

    public override bool Equals(object obj)
    {
        RuleItemCollection other = obj as RuleItemCollection;
        if (other == null) return false;
        if (GetType() != other.GetType()) return false;
        if ((Name == null) != (other.Name == null)) return false;
        if (Name != null && !Name.Equals(other.Name)) return false;
        if ((Notes == null) != (other.Notes == null)) return false;
        if (Notes != null && !Notes.Equals(other.Notes)) return false;
        if ((Files == null) != (other.Files == null)) return false;
        // SequenceEqual compares element by element in order, so lists [a, b] and [b, a] make the
        // collections unequal even with identical contents.
        if (Files != null && !Files.SequenceEqual( other.Files)) return false;
        if ((Folders == null) != (other.Folders == null)) return false;
        if (Folders != null && !Folders.SequenceEqual(other.Folders)) return false;
        if ((FileHashes == null) != (other.FileHashes == null)) return false;
        if (FileHashes != null && !FileHashes.SequenceEqual(other.FileHashes)) return false;
        if ((Drives == null) != (other.Drives == null)) return false;
        // Drives, like the other three lists, must also agree in nullness first; a null list never
        // equals an empty one.
        if (Drives != null && !Drives.SequenceEqual(other.Drives)) return false;
        return true;
    }

    public override int GetHashCode()
    {
        // The lists are hashed by their contents in order, matching SequenceEqual in Equals.
        return new { Name, Notes, Files = Files.SequenceHash(), Folders = Folders.SequenceHash(), FileHashes = FileHashes.SequenceHash(), Drives = Drives.SequenceHash() }.GetHashCode();
    }

    public override string ToString()
    {
        return HierarchySerializerWithoutSchema.Serialize(this);
    }
}
}
