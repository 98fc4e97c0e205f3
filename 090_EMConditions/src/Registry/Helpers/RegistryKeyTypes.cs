/*
 * Supplies captions for the five registry root keys. Description maps a KeyType to its resource
 * text and falls back to the HKEY_LOCAL_MACHINE text for any other value. The two trigger-key
 * methods join all five captions with commas.
 */
namespace EMConditions.Registry.Helpers
{
    public static class RegistryKeyTypes
    {
        public static string ComputerTriggerKeys() 
        {
            // The order is CLASSES_ROOT, CURRENT_USER, LOCAL_MACHINE, USERS, CURRENT_CONFIG, with
            // no space after each comma.
            return string.Format(@"{0},{1},{2},{3},{4}",
                Description(KeyType.HKEY_CLASSES_ROOT),
                Description(KeyType.HKEY_CURRENT_USER),
                Description(KeyType.HKEY_LOCAL_MACHINE),
                Description(KeyType.HKEY_USERS),
                Description(KeyType.HKEY_CURRENT_CONFIG));
        }

        public static string Description(this KeyType keyType) 
        {
            switch (keyType)
            {
                case KeyType.HKEY_LOCAL_MACHINE:
                    return Resources.HkeyLocalMachine;
                case KeyType.HKEY_CLASSES_ROOT:
                    return Resources.HkeyClassesRoot;
                case KeyType.HKEY_CURRENT_USER:
                    return Resources.HkeyCurrentUser;
                case KeyType.HKEY_USERS:
                    return Resources.HkeyUsers;
                case KeyType.HKEY_CURRENT_CONFIG:
                    return Resources.HkeyCurrentConfig;
                default:
                    return Resources.HkeyLocalMachine;
            }
        }

        public static string UserTriggerKeys() 
        {
            // Returns the same five captions in the same order as ComputerTriggerKeys.
            return string.Format(@"{0},{1},{2},{3},{4}",
                Description(KeyType.HKEY_CLASSES_ROOT),
                Description(KeyType.HKEY_CURRENT_USER),
                Description(KeyType.HKEY_LOCAL_MACHINE),
                Description(KeyType.HKEY_USERS),
                Description(KeyType.HKEY_CURRENT_CONFIG));
        }
    }
}
