namespace MELRERO.Engines.Workflow
{
    internal static class ObjectExtensions
    {
        /// <summary>The value as a <typeparamref name="T"/>, or null when it is not one.</summary>
        internal static T As<T>(this object value) where T : class
        {
            return value as T;
        }
    }
}
