/*
 * Fixes three negative BinaryHeaderTag values, -10 to -12, as result header tags; because they are
 * const, each caller compiles in the number itself.
 */
namespace MELRERO.Engines.ResultEntities 
{
    public static class ResultHeaderTags
    {
        public const BinaryHeaderTag PayloadTypeTag = (BinaryHeaderTag)(-10);
        public const BinaryHeaderTag SerializationFormatTag = (BinaryHeaderTag)(-11);
        public const BinaryHeaderTag ResultAgeTag = (BinaryHeaderTag)(-12);
    }
}
