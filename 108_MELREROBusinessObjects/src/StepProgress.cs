namespace MELRERO.BusinessObjects
{
    /// <summary>Progress of a multi-step operation: step <see cref="Value"/> of <see cref="Maximum"/>, with a message.</summary>
    public sealed class StepProgress
    {
        public StepProgress(string message) : this(0, 0, message) { }

        public StepProgress(int value, int maximum, string message)
        {
            Value = value;
            Maximum = maximum;
            Message = message;
        }

        /// <summary>A step counted in a long (e.g. a percentage worked out from byte counts).</summary>
        public StepProgress(long value, int maximum, string message) : this(checked((int)value), maximum, message) { }

        public int Value { get; }

        public int Maximum { get; }

        public int Max => Maximum;

        public string Message { get; }

        public int? Percent => Maximum > 0 ? (int?)(Value * 100 / Maximum) : null;
    }
}
