/*
 * Identifies a service by both ServiceDisplayName and ServiceName, with a Privilege that starts at
 * Restrict and free-text Notes. The four values go out under fixed keys and come back in the same
 * order. Equals and GetHashCode cover all four, so two entries naming the same service still
 * differ if their display names, privilege or notes differ.
 */
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
public class PrivilegedService : ParseLibrary.Utilities.ISerializableHierarchy
{
    public PrivilegedService()
    {
    }

    /// <summary>
    /// Only sets Privilege; both names remain null until assigned or deserialized. A null name
    /// matches only another null name in Equals.
    /// </summary>
    public PrivilegedService(AcObjectModel.Privilege privilege)
    {
        this.Privilege = privilege;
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
        return "privileged_service";
    }

    public string EditorTypeName => DoGetEditorTypeName();

    /// <summary>
    /// Compared alongside ServiceName, so a rename of the display text alone makes otherwise
    /// identical entries unequal.
    /// </summary>
    public string ServiceDisplayName { get; set; }

    public string ServiceName { get; set; }

    public AcObjectModel.Privilege Privilege { get; set; } = AcObjectModel.Privilege.Restrict;

    public string Notes { get; set; } = "";

    protected virtual void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
    {
        serializer.Write("service_display_name", ServiceDisplayName);
        serializer.Write("service_name", ServiceName);
        serializer.Write("privilege", this.Privilege);
        serializer.Write("notes", Notes);
    }

    protected virtual void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
    {
        // Both names are read without defaults, while Notes below uses ReadString; Privilege comes
        // between them as in DoSerialize.
        ServiceDisplayName = deserializer.ReadStringWithoutDefault("service_display_name");
        ServiceName = deserializer.ReadStringWithoutDefault("service_name");
        this.Privilege = (AcObjectModel.Privilege)deserializer.ReadEnum("privilege", typeof(AcObjectModel.Privilege));
        Notes = deserializer.ReadString("notes");
    }

    public override bool Equals(object obj)
    {
        PrivilegedService other = obj as PrivilegedService;
        if (other == null) return false;
        if (GetType() != other.GetType()) return false;
        if ((ServiceDisplayName == null) != (other.ServiceDisplayName == null)) return false;
        // string.Equals is ordinal and case-sensitive, so "Spooler" and "spooler" produce unequal
        // entries.
        if (ServiceDisplayName != null && !ServiceDisplayName.Equals(other.ServiceDisplayName)) return false;
        if ((ServiceName == null) != (other.ServiceName == null)) return false;
        if (ServiceName != null && !ServiceName.Equals(other.ServiceName)) return false;
        if (!this.Privilege.Equals(other.Privilege)) return false;
        if ((Notes == null) != (other.Notes == null)) return false;
        if (Notes != null && !Notes.Equals(other.Notes)) return false;
        return true;
    }

    public override int GetHashCode()
    {
        // Uses the same four values as Equals, so equal entries hash alike.
        return new { ServiceDisplayName, ServiceName, this.Privilege, Notes }.GetHashCode();
    }

    public override string ToString()
    {
        return HierarchySerializerWithoutSchema.Serialize(this);
    }
}
}
