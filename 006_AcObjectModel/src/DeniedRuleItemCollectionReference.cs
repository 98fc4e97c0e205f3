/*
 * Adds SilentDeny and IgnoreEventFiltering to RuleItemCollectionReferenceBase, whose Name the
 * public constructor sets. Serialization, deserialization, equality and hashing each run the base
 * part first and then append these two flags under the keys silent_deny and
 * ignore_event_filtering.
 */
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
public class DeniedRuleItemCollectionReference : RuleItemCollectionReferenceBase
{
    /// <summary>
    /// Reachable only inside this assembly; other callers must pass a name.
    /// </summary>
    internal DeniedRuleItemCollectionReference()
    {
    }

    public DeniedRuleItemCollectionReference(string name)
    {
        Name = name;
    }

    protected override string DoGetEditorTypeName()
    {
        return "denied_rule_item_collection_reference";
    }

    public bool SilentDeny { get; set; }

    public bool IgnoreEventFiltering { get; set; }

    protected override void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
    {
        base.DoSerialize(serializer);
        serializer.Write("silent_deny", SilentDeny);
        serializer.Write("ignore_event_filtering", IgnoreEventFiltering);
    }

    protected override void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
    {
        // Base fields are read before the two flags, mirroring the write order in DoSerialize.
        base.DoDeserialize(deserializer);
        SilentDeny = deserializer.ReadBool("silent_deny");
        IgnoreEventFiltering = deserializer.ReadBool("ignore_event_filtering");
    }

    public override bool Equals(object obj)
    {
        DeniedRuleItemCollectionReference other = obj as DeniedRuleItemCollectionReference;
        if (other == null) return false;
        if (GetType() != other.GetType()) return false;
        if (!base.Equals(obj)) return false;
        if (!SilentDeny.Equals(other.SilentDeny)) return false;
        if (!IgnoreEventFiltering.Equals(other.IgnoreEventFiltering)) return false;
        return true;
    }

    public override int GetHashCode()
    {
        // The base hash is folded in with both flags, because Equals also defers to base.Equals;
        // objects equal there then produce the same hash.
        return new { BaseHashCode = base.GetHashCode(), SilentDeny, IgnoreEventFiltering }.GetHashCode();
    }

    public override string ToString()
    {
        return HierarchySerializerWithoutSchema.Serialize(this);
    }
}
}
