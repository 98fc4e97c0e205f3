/*
 * Pairs an optional Component with a Privilege and free-text Notes, round-tripping them under the
 * keys component, privilege and notes. Component is nullable, so an object can carry no component
 * at all. Unlike the sibling privileged types, Privilege has no initializer here and starts at the
 * enum's zero value. Equals, GetHashCode and serialization cover the same three values.
 */
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
public class PrivilegedComponent : ParseLibrary.Utilities.ISerializableHierarchy
{
    public PrivilegedComponent()
    {
    }

    public PrivilegedComponent(AcObjectModel.Privilege privilege)
    {
        this.Privilege = privilege;
    }

    public PrivilegedComponent(AcObjectModel.Privilege privilege, AcObjectModel.Component component)
    {
        this.Privilege = privilege;
        this.Component = component;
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
        return "privileged_component";
    }

    public string EditorTypeName => DoGetEditorTypeName();

    public AcObjectModel.Component? Component { get; set; }

    public AcObjectModel.Privilege Privilege { get; set; }

    /// <summary>
    /// Starts empty rather than null, but the setter accepts null, so Equals still checks nullness
    /// before comparing.
    /// </summary>
    public string Notes { get; set; } = "";

    protected virtual void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
    {
        serializer.Write("component", this.Component);
        serializer.Write("privilege", this.Privilege);
        serializer.Write("notes", Notes);
    }

    protected virtual void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
    {
        // The cast goes to Component? rather than Component; a null result from the reader is kept
        // as no component instead of throwing on unboxing.
        this.Component = (AcObjectModel.Component?)deserializer.ReadEnumWithoutDefault("component", typeof(AcObjectModel.Component));
        this.Privilege = (AcObjectModel.Privilege)deserializer.ReadEnum("privilege", typeof(AcObjectModel.Privilege));
        Notes = deserializer.ReadString("notes");
    }

    public override bool Equals(object obj)
    {
        PrivilegedComponent other = obj as PrivilegedComponent;
        if (other == null) return false;
        if (GetType() != other.GetType()) return false;
        // Nullable Equals treats two absent components as equal and an absent one as unequal to
        // any value, so no separate null check is needed.
        if (!this.Component.Equals(other.Component)) return false;
        if (!this.Privilege.Equals(other.Privilege)) return false;
        // A null Notes and a non-null one differ; when both are null the next line is skipped and
        // they count as equal.
        if ((Notes == null) != (other.Notes == null)) return false;
        if (Notes != null && !Notes.Equals(other.Notes)) return false;
        return true;
    }

    public override int GetHashCode()
    {
        return new { this.Component, this.Privilege, Notes }.GetHashCode();
    }

    public override string ToString()
    {
        return HierarchySerializerWithoutSchema.Serialize(this);
    }
}
}
