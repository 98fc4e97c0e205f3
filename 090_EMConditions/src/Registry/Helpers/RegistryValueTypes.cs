/*
 * Gives the resource caption for each registry value type. String, multi-string, expandable
 * string, binary, DWORD and QWORD each have their own text, and any other value falls back to the
 * REG_SZ caption.
 */
namespace EMConditions.Registry.Helpers
{
    public static class RegistryValueTypes
    {
        public static string Description(this RegValueType type) 
        {
            switch (type) 
            {
                case RegValueType.REG_SZ:
                    return Resources.RegSz;
                case RegValueType.REG_MULTI_SZ:
                    return Resources.RegMultiSz;
                case RegValueType.REG_EXPAND_SZ:
                    return Resources.RegExpandSz;
                case RegValueType.REG_BINARY:
                    return Resources.RegBinary;
                case RegValueType.REG_DWORD:
                    return Resources.RegDword;
                case RegValueType.REG_QWORD:
                    return Resources.RegQword;
                default:
                    return Resources.RegSz;
            }
        }
    }
}
