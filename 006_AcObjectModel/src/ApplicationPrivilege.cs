/*
 * Holds one Privilege value plus five on/off flags and round-trips them through the hierarchy
 * serializer under fixed snake_case keys. The public Serialize and Deserialize only forward to the
 * protected virtual DoSerialize and DoDeserialize. A subclass therefore adds its own fields by
 * overriding those and calling base first. Equals, GetHashCode and the serialized form all cover
 * the same six values.
 */
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
public class ApplicationPrivilege : ParseLibrary.Utilities.ISerializableHierarchy
{
    public ApplicationPrivilege()
    {
    }

    public ApplicationPrivilege(AcObjectModel.Privilege privilege)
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
        return "application_privilege";
    }

    /// <summary>
    /// Goes through the virtual DoGetEditorTypeName, so a subclass instance reports its own tag
    /// instead of "application_privilege".
    /// </summary>
    public string EditorTypeName => DoGetEditorTypeName();

    public AcObjectModel.Privilege Privilege { get; set; }

    public bool ApplyToCommonDialogs { get; set; }

    public bool ApplyToChildProcesses { get; set; }

    public bool InstallAsTrustedOwner { get; set; }

    public bool MakeAllowed { get; set; }

    public bool AllowEvenIfNotOwnedByTrustedOwner { get; set; }

    /// <summary>
    /// Each key written here must match the key read in DoDeserialize; renaming only one side
    /// breaks the round trip for that value.
    /// </summary>
    protected virtual void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
    {
        serializer.Write("privilege", this.Privilege);
        serializer.Write("apply_to_common_dialogs", ApplyToCommonDialogs);
        serializer.Write("apply_to_child_processes", ApplyToChildProcesses);
        serializer.Write("install_as_trusted_owner", InstallAsTrustedOwner);
        serializer.Write("make_allowed", MakeAllowed);
        serializer.Write("allow_even_if_not_owned_by_trusted_owner", AllowEvenIfNotOwnedByTrustedOwner);
    }

    protected virtual void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
    {
        // ReadEnum returns an object that is cast back, so the enum type passed in must be the
        // same Privilege type as the cast target.
        this.Privilege = (AcObjectModel.Privilege)deserializer.ReadEnum("privilege", typeof(AcObjectModel.Privilege));
        ApplyToCommonDialogs = deserializer.ReadBool("apply_to_common_dialogs");
        ApplyToChildProcesses = deserializer.ReadBool("apply_to_child_processes");
        InstallAsTrustedOwner = deserializer.ReadBool("install_as_trusted_owner");
        MakeAllowed = deserializer.ReadBool("make_allowed");
        AllowEvenIfNotOwnedByTrustedOwner = deserializer.ReadBool("allow_even_if_not_owned_by_trusted_owner");
    }

    public override bool Equals(object obj)
    {
        ApplicationPrivilege other = obj as ApplicationPrivilege;
        if (other == null) return false;
        // Requires the exact same runtime type, so a subclass instance never equals a plain
        // ApplicationPrivilege even when all six values match. This keeps Equals symmetric.
        if (GetType() != other.GetType()) return false;
        if (!this.Privilege.Equals(other.Privilege)) return false;
        if (!ApplyToCommonDialogs.Equals(other.ApplyToCommonDialogs)) return false;
        if (!ApplyToChildProcesses.Equals(other.ApplyToChildProcesses)) return false;
        if (!InstallAsTrustedOwner.Equals(other.InstallAsTrustedOwner)) return false;
        if (!MakeAllowed.Equals(other.MakeAllowed)) return false;
        if (!AllowEvenIfNotOwnedByTrustedOwner.Equals(other.AllowEvenIfNotOwnedByTrustedOwner)) return false;
        return true;
    }

    public override int GetHashCode()
    {
        // The anonymous type combines hashes of the same six values Equals compares, so equal
        // objects hash alike. Every one of them is settable, so changing one while the object is a
        // dictionary key or set member makes it unfindable.
        return new { this.Privilege, ApplyToCommonDialogs, ApplyToChildProcesses, InstallAsTrustedOwner, MakeAllowed, AllowEvenIfNotOwnedByTrustedOwner }.GetHashCode();
    }

    public override string ToString()
    {
        return HierarchySerializerWithoutSchema.Serialize(this);
    }
}
}
