/*
 * Marks a property or field as tracked, carrying a friendly name that ToString returns and that
 * ChangeSetHelper uses as the entry name.
 */
using System;

namespace ChangeTracking.Model
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class TrackChangeAttribute : Attribute
    {
        public TrackChangeAttribute(string friendlyName)
        {
            FriendlyName = friendlyName;
        }
        public string FriendlyName { get; private set; }

        public override string ToString()
        {
            return FriendlyName;
        }
    }
}
