// created by part 2; part 1 extends
// Stand-in for the DevExpress library (DevExpress.Utils): a control or view that saves and restores
// its layout (grid views, layout controls, split containers). Written from the callers in this project.
using System.IO;

namespace DevExpress.Utils
{
	public interface ISupportXtraSerializer
	{
		void SaveLayoutToXml(string xmlFile);

		void RestoreLayoutFromXml(string xmlFile);

		void SaveLayoutToStream(Stream stream);

		void RestoreLayoutFromStream(Stream stream);

		void SaveLayoutToRegistry(string path);

		void RestoreLayoutFromRegistry(string path);
	}

	/// <summary>Keeps a layout's XML under the current user's registry key at a path (an HKEY_CURRENT_USER\ prefix is allowed).</summary>
	internal static class XtraSerializerRegistry
	{
		public static void Save(string path, System.Action<Stream> save)
		{
			using (var stream = new MemoryStream())
			{
				save(stream);
				using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(SubKey(path)))
					key?.SetValue("Layout", System.Text.Encoding.UTF8.GetString(stream.ToArray()));
			}
		}

		public static void Restore(string path, System.Action<Stream> restore)
		{
			using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SubKey(path)))
			{
				if (!(key?.GetValue("Layout") is string xml)) return;
				using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml))) restore(stream);
			}
		}

		private static string SubKey(string path)
		{
			const string prefix = "HKEY_CURRENT_USER\\";
			return path != null && path.StartsWith(prefix, System.StringComparison.OrdinalIgnoreCase) ? path.Substring(prefix.Length) : path;
		}
	}
}
