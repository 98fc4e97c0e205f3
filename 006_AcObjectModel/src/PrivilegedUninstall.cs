/*
 * Describes an application by Application, Version and Publisher strings, with Notes and a
 * Privilege that starts at Restrict. Each value is written under its own key and read back in the
 * same order. Equals compares every string by nullness first and then by ordinal, case-sensitive
 * equality. GetHashCode covers the same five values.
 */
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
public class PrivilegedUninstall : ParseLibrary.Utilities.ISerializableHierarchy
{
    public PrivilegedUninstall()
    {
    }

    public PrivilegedUninstall(AcObjectModel.Privilege privilege)
    {
        this.Privilege = privilege;
    }

    /// <summary>
    /// Sets Privilege and Application only, leaving Version and Publisher null. An entry built this
    /// way equals only entries whose Version and Publisher are also null.
    /// </summary>
    public PrivilegedUninstall(AcObjectModel.Privilege privilege, string application)
    {
        this.Privilege = privilege;
        Application = application;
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
        return "privileged_uninstall";
    }

    public string EditorTypeName => DoGetEditorTypeName();

    public string Application { get; set; }

    /// <summary>
    /// Held as plain text, not a parsed version, so comparison is textual.
    /// </summary>
    public string Version { get; set; }

    public string Publisher { get; set; }

    public string Notes { get; set; } = "";

    public AcObjectModel.Privilege Privilege { get; set; } = AcObjectModel.Privilege.Restrict;

    protected virtual void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
    {
        serializer.Write("application", Application);
        serializer.Write("version", Version);
        serializer.Write("publisher", Publisher);
        serializer.Write("notes", Notes);
        serializer.Write("privilege", this.Privilege);
    }

    protected virtual void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
    {
        // Application, Version and Publisher all use the without-default reader; only Notes uses
        // ReadString.
        Application = deserializer.ReadStringWithoutDefault("application");
        Version = deserializer.ReadStringWithoutDefault("version");
        Publisher = deserializer.ReadStringWithoutDefault("publisher");
        Notes = deserializer.ReadString("notes");
        this.Privilege = (AcObjectModel.Privilege)deserializer.ReadEnum("privilege", typeof(AcObjectModel.Privilege));
    }

    public override bool Equals(object obj)
    {
        PrivilegedUninstall other = obj as PrivilegedUninstall;
        if (other == null) return false;
        if (GetType() != other.GetType()) return false;
        if ((Application == null) != (other.Application == null)) return false;
        if (Application != null && !Application.Equals(other.Application)) return false;
        if ((Version == null) != (other.Version == null)) return false;
        // Textual comparison: "1.0" and "1.00" differ here although they may name the same
        // release.
        if (Version != null && !Version.Equals(other.Version)) return false;
        if ((Publisher == null) != (other.Publisher == null)) return false;
        // Publisher is compared the same way, so letter case in the publisher text matters for
        // equality.
        if (Publisher != null && !Publisher.Equals(other.Publisher)) return false;
        if ((Notes == null) != (other.Notes == null)) return false;
        if (Notes != null && !Notes.Equals(other.Notes)) return false;
        if (!this.Privilege.Equals(other.Privilege)) return false;
        return true;
    }

    public override int GetHashCode()
    {
        // Hashes the same five values Equals checks, keeping equal entries in the same hash
        // bucket.
        return new { Application, Version, Publisher, Notes, this.Privilege }.GetHashCode();
    }

    public override string ToString()
    {
        return HierarchySerializerWithoutSchema.Serialize(this);
    }
}
}
