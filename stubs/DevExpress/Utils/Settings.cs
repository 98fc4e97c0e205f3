// Stand-in for the DevExpress library (DevExpress.Utils application-wide settings the callers set at
// start-up: safe deserialization, DirectX device limit, image comparison), written from the callers.
namespace DevExpress.Utils
{
    /// <summary>Whether deserialization of layouts and resources accepts only known, safe types.</summary>
    public static class DeserializationSettings
    {
        public static bool IsSafeDeserializationEnabled { get; private set; }

        public static void EnableSafeDeserialization() { IsSafeDeserializationEnabled = true; }
    }

    /// <summary>Settings of DirectX painting.</summary>
    public static class DirectXPaint
    {
        public static class DirectXProvider
        {
            private static int _deviceLimit = 4;

            /// <summary>How many DirectX devices may exist at once (at least one).</summary>
            public static int DeviceLimit { get { return _deviceLimit; } set { _deviceLimit = value < 1 ? 1 : value; } }
        }
    }

    /// <summary>The hash used when images are compared.</summary>
    public enum CryptoServiceProvider { Default, Enhanced }

    /// <summary>Compares images by the hash of their pixels.</summary>
    public static class ImagesComparer
    {
        public static CryptoServiceProvider CryptoServiceProvider { get; set; }
    }
}
