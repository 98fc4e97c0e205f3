/*
 * Ties a Privilege, which starts at Restrict, and free-text Notes to an event log named by
 * LogName. The three values are written and read in the same key order. Equals and GetHashCode
 * compare the same three values, with two null strings counting as equal.
 */
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
public class PrivilegedEventLog : ParseLibrary.Utilities.ISerializableHierarchy
{
    public PrivilegedEventLog()
    {
    }

    /// <summary>
    /// Leaves LogName null until it is assigned or deserialized.
    /// </summary>
    public PrivilegedEventLog(AcObjectModel.Privilege privilege)
    {
        this.Privilege = privilege;
    }

    public PrivilegedEventLog(AcObjectModel.Privilege privilege, string logName)
    {
        this.Privilege = privilege;
        LogName = logName;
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
        return "privileged_event_log";
    }

    public string EditorTypeName => DoGetEditorTypeName();

    public string LogName { get; set; }

    /// <summary>
    /// Kept by the parameterless constructor; the other two constructors overwrite it with their
    /// argument.
    /// </summary>
    public AcObjectModel.Privilege Privilege { get; set; } = AcObjectModel.Privilege.Restrict;

    public string Notes { get; set; } = "";

    protected virtual void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
    {
        serializer.Write("log_name", LogName);
        serializer.Write("privilege", this.Privilege);
        serializer.Write("notes", Notes);
    }

    protected virtual void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
    {
        LogName = deserializer.ReadStringWithoutDefault("log_name");
        this.Privilege = (AcObjectModel.Privilege)deserializer.ReadEnum("privilege", typeof(AcObjectModel.Privilege));
        Notes = deserializer.ReadString("notes");
    }

    public override bool Equals(object obj)
    {
        PrivilegedEventLog other = obj as PrivilegedEventLog;
        if (other == null) return false;
        if (GetType() != other.GetType()) return false;
        // Example: LogName "System" against a null LogName gives false != true, so the objects
        // differ before any string comparison runs.
        if ((LogName == null) != (other.LogName == null)) return false;
        // string.Equals is ordinal and case-sensitive, so "system" and "System" are different logs
        // here.
        if (LogName != null && !LogName.Equals(other.LogName)) return false;
        if (!this.Privilege.Equals(other.Privilege)) return false;
        if ((Notes == null) != (other.Notes == null)) return false;
        if (Notes != null && !Notes.Equals(other.Notes)) return false;
        return true;
    }

    public override int GetHashCode()
    {
        // Uses the same three values as Equals, so two objects that compare equal also hash equal.
        return new { LogName, this.Privilege, Notes }.GetHashCode();
    }

    public override string ToString()
    {
        return HierarchySerializerWithoutSchema.Serialize(this);
    }
}
}
