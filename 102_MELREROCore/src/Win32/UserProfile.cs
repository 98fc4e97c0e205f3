namespace MELRERO.Core.Win32 {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Security.Principal;

    /// <summary>
    /// A user profile loaded for an identity (LoadUserProfile); disposing unloads it.
    /// </summary>
    public sealed class UserProfile : IDisposable {
        private WindowsIdentity _identity;
        private IntPtr _profile;

        private UserProfile(WindowsIdentity identity, IntPtr profile) {
            _identity = identity;
            _profile = profile;
        }

        /// <summary>Loads the profile of the identity's user; throws <see cref="Win32Exception"/> on failure.</summary>
        public static UserProfile Load(WindowsIdentity identity) {
            Argument.NotNull(identity, "identity");

            // The profile is unloaded with the same token, so a copy of the identity is kept.
            var copy = new WindowsIdentity(identity.Token);
            try {
                String name = identity.Name;
                Int32 separator = name.IndexOf('\\');
                var info = new NativeMethods.PROFILEINFO {
                    dwSize = Marshal.SizeOf(typeof(NativeMethods.PROFILEINFO)),
                    dwFlags = NativeMethods.PI_NOUI,
                    lpUserName = separator >= 0 ? name.Substring(separator + 1) : name
                };

                if (!NativeMethods.LoadUserProfile(copy.Token, ref info)) {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }

                return new UserProfile(copy, info.hProfile);
            }
            catch {
                copy.Dispose();
                throw;
            }
        }

        /// <summary>Unloads the profile.</summary>
        public void Dispose() {
            if (_identity != null) {
                NativeMethods.UnloadUserProfile(_identity.Token, _profile);
                _profile = IntPtr.Zero;
                _identity.Dispose();
                _identity = null;
            }
        }
    }
}
