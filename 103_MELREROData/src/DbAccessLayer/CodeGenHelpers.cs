namespace MELRERO.Data.DbAccessLayer
{
    /// <summary>
    /// Shared helpers of the generated data access code (imported by the generated files under the
    /// alias CodeGenHelpers).
    /// </summary>
    public static class CodeGenHelpers
    {
    }
}
