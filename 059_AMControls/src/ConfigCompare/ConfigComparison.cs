/*
 * Loads two configuration packages from byte arrays into static fields and compares them. Call
 * LoadConfigFiles first to fill the application, configuration and logo fields. BeginCompare then
 * resets the modified-items list, keeps the given tree list and runs the comparison steps. Dispose
 * releases what both calls left behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AM.ObjectModel;
using Common.Deployment;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Application = AM.ObjectModel.Application;

namespace AM.Controls.ConfigCompare
{
	public static class ConfigComparison
	{
		private const string _logoFileNameNoExt = "MessageBoxLogo";

		internal static Application _app1;

		internal static Application _app2;

		internal static Configuration _config1;

		internal static Configuration _config2;

		internal static byte[] _logo1;

		internal static byte[] _logo2;

		/// <summary>
		/// Set to a new empty list by each BeginCompare call and set to null by Dispose.
		/// </summary>
		internal static List<Tuple<Guid, string, object, object>> _modifiedItems;

		internal static TreeList TreelistCompare;

		public static void BeginCompare(TreeList listCompare)
		{
			_modifiedItems = new List<Tuple<Guid, string, object, object>>();
			TreelistCompare = null;
			TreelistCompare = listCompare;
			CompareConfigs();
		}

		/// <summary>
		/// Afterwards the application fields and TreelistCompare still refer to their disposed
		/// objects, because only the logo, configuration and modified-item fields are nulled.
		/// </summary>
		public static void Dispose()
		{
			if (_app1 != null)
			{
				((ValroTro.Aom.BranchManagement.Application)_app1).Dispose();
			}
			if (_app2 != null)
			{
				((ValroTro.Aom.BranchManagement.Application)_app2).Dispose();
			}
			_logo1 = null;
			_logo2 = null;
			_config1 = null;
			_config2 = null;
			if (TreelistCompare != null)
			{
				TreelistCompare.Dispose();
			}
			_modifiedItems = null;
		}

		/// <summary>
		/// Loads the second package before the first. If loading the first one throws, _app2 and
		/// _logo2 are already replaced, but both configuration fields keep their old values.
		/// </summary>
		public static void LoadConfigFiles(byte[] configuration1, byte[] configuration2)
		{
			Tuple<Application, byte[]> tuple = LoadConfig(configuration2);
			_app2 = tuple.Item1;
			_logo2 = tuple.Item2;
			Tuple<Application, byte[]> tuple2 = LoadConfig(configuration1);
			_app1 = tuple2.Item1;
			_logo1 = tuple2.Item2;
			_config2 = _app2.Configuration;
			_config1 = _app1.Configuration;
		}

		private static void CompareConfigs()
		{
			// The comparison steps run in a fixed order: settings, then rule collections, then
			// rule sets.
			ConfigCompareConfigurationSettings.CompareConfigurationSettings();
			ConfigCompareRuleCollections.CompareRuleCollections();
			ConfigCompareRuleSets.CompareRuleSets();
		}

		/// <summary>
		/// Returns the first non-AOM file whose name starts with MessageBoxLogo, ignoring case, so
		/// messageboxlogo.png matches. Returns null when no name matches.
		/// </summary>
		private static byte[] GetLogo(PackageManager manager, Stream packageStream)
		{
			foreach (KeyValuePair<string, byte[]> nonAOMFile in manager.GetNonAOMFiles(packageStream))
			{
				if (nonAOMFile.Key.StartsWith("MessageBoxLogo", StringComparison.OrdinalIgnoreCase))
				{
					return nonAOMFile.Value;
				}
			}
			return null;
		}

		/// <summary>
		/// Reads the package from a read-only stream over the given array and pairs the resulting
		/// Application with its logo bytes.
		/// </summary>
		private static Tuple<Application, byte[]> LoadConfig(byte[] configurationData)
		{
			using (MemoryStream stream = new MemoryStream(configurationData, writable: false))
			{
				PackageManager packageManager = new PackageManager();
				using (Application application = new Application())
				{
					packageManager.ReadPackage(stream, application);
					byte[] item = GetLogo(packageManager, stream);
					return new Tuple<Application, byte[]>(application, item);
				}
			}
		}
	}
}
