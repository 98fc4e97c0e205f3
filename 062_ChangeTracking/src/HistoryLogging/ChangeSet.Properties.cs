using System;

namespace ChangeTracking.HistoryLogging
{
    //Used to record any change made to the Action or Policy
    public partial class ChangeSet
    {
        /// <summary>
        /// Name is matched case-insensitively against a template token such as $(Name), $(OldName)
        /// or $(NewName).
        /// </summary>
        public string Name { get; set; }
        public string NewValue { get; set; }
        public string OldValue { get; set; }
        public Operation Operation { get; set; }
    }


    public enum Operation
    {
        ValueAdded, 
        ValueModified, 
        ValueDeleted, 
        ValueNotChanged
    }
}
