namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// A response body that carries one value, e.g. {"Value": true}.
    /// </summary>
    public sealed class ValueResult<T>
    {
        private readonly T _value;

        internal ValueResult(T value)
        {
            _value = value;
        }

        public T Value => _value;
    }
}
