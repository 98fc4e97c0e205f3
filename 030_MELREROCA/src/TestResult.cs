namespace MELRERO.CA
{
    /// <summary>
    /// Identifes the result of a test.
    /// </summary>
    public enum TestResult
    {
        /// <summary>
        /// ValidationResult.ToString shows any value other than Pass or Warning as Failed.
        /// </summary>
        Pass,
        Fail,
        Warning
    }
}
