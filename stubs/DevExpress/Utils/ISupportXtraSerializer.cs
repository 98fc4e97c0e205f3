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
}
