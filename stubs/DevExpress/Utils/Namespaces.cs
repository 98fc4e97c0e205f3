// Stand-in for the DevExpress library: namespaces the callers import, whose types live in the files beside them.
namespace DevExpress.XtraEditors.Filtering { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.Grid { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Layout { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Gesture { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Frames { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Extensions { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Controls { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Serializing { internal static class NamespaceMarker { } }
namespace DevExpress.XtraSplashForm { internal static class NamespaceMarker { } }
