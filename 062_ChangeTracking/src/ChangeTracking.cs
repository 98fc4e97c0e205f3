/*
 * Change tracking is switched off by a compile-time constant, so IsEnabled always reports false
 * and TrackChange returns at once.
 */
using ValroTro.Aom;

namespace ChangeTracking
{
    public static class ChangeTracking
    {
        private const bool _enabled = false;
        public static bool IsEnabled
        {
            get { return _enabled; }
        }

        public static void TrackChange(AomObjectBase aomObject, string change, string changeDetail)
        {
            if (!_enabled) return;
        }
    }
}
