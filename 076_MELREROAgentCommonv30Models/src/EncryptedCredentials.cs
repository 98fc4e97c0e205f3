/*
 * Holds credential material for one entity id as byte arrays: an encrypted key, user name and
 * password, plus one IV array for the user name and another for the password. Every property
 * stores and returns its value unchanged and without validation. Keeping each IV with its matching
 * encrypted value is left to the callers.
 */
namespace MELRERO.AgentCommon.v30.Models
{
    public sealed class EncryptedCredentials
    {
        byte[] _encryptedKey;
        byte[] _encryptedPassword;
        byte[] _encryptedUserName;
        string _entityId;
        byte[] _passwordIV;
        byte[] _userNameIV;

        /// <summary>
        /// Arrays are kept by reference, not copied, so a caller that later clears or reuses a
        /// buffer also changes what this object holds.
        /// </summary>
        public byte[] EncryptedKey
        {
            get
            {
                return _encryptedKey;
            }
            set
            {
                _encryptedKey = value;
            }
        }

        public byte[] EncryptedPassword
        {
            get
            {
                return _encryptedPassword;
            }
            set
            {
                _encryptedPassword = value;
            }
        }

        public byte[] EncryptedUserName
        {
            get
            {
                return _encryptedUserName;
            }
            set
            {
                _encryptedUserName = value;
            }
        }

        public string EntityId
        {
            get
            {
                return _entityId;
            }
            set
            {
                _entityId = value;
            }
        }

        public byte[] PasswordIV
        {
            get
            {
                return _passwordIV;
            }
            set
            {
                _passwordIV = value;
            }
        }

        public byte[] UserNameIV
        {
            get
            {
                return _userNameIV;
            }
            set
            {
                _userNameIV = value;
            }
        }
    }
}
