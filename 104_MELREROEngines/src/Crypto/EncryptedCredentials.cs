using System;

namespace MELRERO.Engines.Crypto
{
    /// <summary>
    /// One credential encrypted for one agent: the user name and password each under their own IV
    /// with a fresh AES key, and that key encrypted to the agent's public key.
    /// </summary>
    public sealed class EncryptedCredentials
    {
        private readonly byte[] _encryptedKey;
        private readonly byte[] _encryptedUserName;
        private readonly byte[] _userNameIV;
        private readonly byte[] _encryptedPassword;
        private readonly byte[] _passwordIV;

        public EncryptedCredentials(string id, byte[] encryptedKey, byte[] encryptedUserName, byte[] userNameIV, byte[] encryptedPassword, byte[] passwordIV)
        {
            Id = id;
            _encryptedKey = encryptedKey;
            _encryptedUserName = encryptedUserName;
            _userNameIV = userNameIV;
            _encryptedPassword = encryptedPassword;
            _passwordIV = passwordIV;
        }

        /// <summary>The id of the credential entity the agent knows it by.</summary>
        public string Id { get; }

        public byte[] GetEncryptedKey() => (byte[])_encryptedKey?.Clone();

        public byte[] GetEncryptedUserName() => (byte[])_encryptedUserName?.Clone();

        public byte[] GetUserNameIV() => (byte[])_userNameIV?.Clone();

        public byte[] GetEncryptedPassword() => (byte[])_encryptedPassword?.Clone();

        public byte[] GetPasswordIV() => (byte[])_passwordIV?.Clone();
    }
}
