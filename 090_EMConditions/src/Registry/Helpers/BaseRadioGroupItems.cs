/*
 * Maps a BaseTypes value to its resource caption: Decimal gets its own text, while Hexadecimal and
 * any other value, such as None, get the Hexadecimal caption.
 */
namespace EMConditions.Registry.Helpers
{
    public static class BaseRadioGroupItems
    {
        public static string Description(this BaseTypes type)
        {
            switch (type)
            {
                case BaseTypes.Hexadecimal:
                    return Resources.Hexadecimal;
                case BaseTypes.Decimal:
                    return Resources.Decimal;
                default:
                    return Resources.Hexadecimal;
            }
        }
    }
}
