/*
 * Extends DriveBase with a SilentDeny flag and chains serialization, equality and hashing to the
 * base, so the drive fields stay in DriveBase and only silent_deny is handled here.
 */
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
public class DeniedDrive : DriveBase
{
    /// <summary>
    /// Internal, so code outside this assembly has to supply a drive letter through the public
    /// constructor.
    /// </summary>
    internal DeniedDrive()
    {
    }

    public DeniedDrive(string driveLetter)
    {
        DriveLetter = driveLetter;
    }

    protected override string DoGetEditorTypeName()
    {
        return "denied_drive";
    }

    public bool SilentDeny { get; set; }

    protected override void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
    {
        // The base fields are written first, and DoDeserialize reads them back in the same
        // base-then-own order.
        base.DoSerialize(serializer);
        serializer.Write("silent_deny", SilentDeny);
    }

    protected override void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
    {
        base.DoDeserialize(deserializer);
        SilentDeny = deserializer.ReadBool("silent_deny");
    }

    public override bool Equals(object obj)
    {
        DeniedDrive other = obj as DeniedDrive;
        if (other == null) return false;
        if (GetType() != other.GetType()) return false;
        // The exact-type check runs first, so the base comparison only ever sees two DeniedDrive
        // instances.
        if (!base.Equals(obj)) return false;
        if (!SilentDeny.Equals(other.SilentDeny)) return false;
        return true;
    }

    public override int GetHashCode()
    {
        return new { BaseHashCode = base.GetHashCode(), SilentDeny }.GetHashCode();
    }

    public override string ToString()
    {
        return HierarchySerializerWithoutSchema.Serialize(this);
    }
}
}
