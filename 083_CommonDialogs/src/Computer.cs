/*
 * Wraps one picker selection as a computer and reads its fields from the attribute values fetched
 * with it. Each property looks an attribute up by name through Selection.TryGetAttributeValue. It
 * falls back to an empty string or null when that attribute was not fetched, so a missing
 * attribute never throws. The names used match the defaults that ComputerPicker asks the picker to
 * fetch. Removing one of them from the fetch list makes the matching property return its fallback.
 */
using System;

namespace CommonDialogs
{
    public class Computer
    {
        readonly Selection m_selection;


        public Computer(Selection selection)
        {
            this.m_selection = selection;
        }

        public string Description
        {
            get
            {
                object val;
                // A missing attribute gives an empty string rather than null, and a fetched null
                // value also becomes an empty string through Convert.ToString.
                if (this.m_selection.TryGetAttributeValue("description", out val))
                    return Convert.ToString(val, System.Globalization.CultureInfo.CurrentCulture);
                return string.Empty;
            }
        }

        public string DistinguishedName
        {
            get
            {
                object val;
                if (this.m_selection.TryGetAttributeValue("distinguishedName", out val))
                    return Convert.ToString(val, System.Globalization.CultureInfo.CurrentCulture);
                return string.Empty;
            }
        }

        public string FullyQualifiedName
        {
            get
            {
                object val;
                if (this.m_selection.TryGetAttributeValue("dNSHostName", out val))
                {
                    // If the host name is present but empty and the selection's scope type has a
                    // bit of the 0x300 mask set, the selection name is returned instead. Otherwise
                    // the fetched value is returned, even when it is empty.
                    string fullname = Convert.ToString(val, System.Globalization.CultureInfo.CurrentCulture);
                    // user entered uplevel or downlevel scope
                    if (string.IsNullOrEmpty(fullname) && 0 != (this.m_selection.ScopeType & 0x300u))
                        return this.m_selection.Name;
                    return fullname;
                }
                return string.Empty;
            }
        }

        public string NetbiosName
        {
            get
            {
                // NetbiosName is the same as SAM account name which is the
                // same as Selection Name
                return this.m_selection.Name;
            }
        }

        public Guid? ObjectGuid
        {
            get
            {
                object guidObj;
                if (this.m_selection.TryGetAttributeValue("ObjectGUID", out guidObj))
                {
                    // The value must arrive as a byte array. Any other type gives null instead of
                    // an exception, but a byte array that is not 16 bytes long makes the Guid
                    // constructor throw.
                    byte[] guidBytes = guidObj as byte[];
                    if (null != guidBytes)
                        return new Guid(guidBytes);
                }
                return null;
            }
        }

        public Selection Selection
        {
            get { return this.m_selection; }
        }
    }
}
