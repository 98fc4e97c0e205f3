/*
 * Finds a development folder by walking up from the entry assembly's folder, and treats not
 * finding one as an installed deployment. The search result is cached in a static field on first
 * access, so the walk runs once. The workspace root and the installed flag are both derived from
 * that cached value.
 */
using System;
using System.IO;

namespace ParseLibrary
{
	public static class Constants
	{
		/// <summary>
		/// Null means not searched yet; empty means searched and not found, which the getter
		/// reports as null.
		/// </summary>
		private static string ecaEngineDevFolder;
		public static string EcaEngineDevFolder_NullWhenInstalled
		{
			get
			{
				if (ecaEngineDevFolder == null)
				{
					string assemblyPath;
					try
					{
						// GetEntryAssembly can return null, making Location throw, in which case
						// the app domain base directory is used instead.
						assemblyPath = System.Reflection.Assembly.GetEntryAssembly().Location;
					}
					catch (System.NullReferenceException)
					{
						assemblyPath = System.AppDomain.CurrentDomain.BaseDirectory;
					}

					var executingFolder = Path.GetDirectoryName(assemblyPath);

					var dirInfo = new DirectoryInfo(executingFolder);
					// Checks each ancestor in turn, e.g. for C:\w\Source\bin\Debug the walk
					// reaches Source and returns C:\w, and for C:\w\AM\Output\x64 it returns
					// C:\w\EcaEngine.
					while (dirInfo != null)
					{
						if (dirInfo.Name == "Source")
						{
							ecaEngineDevFolder = dirInfo.Parent.FullName;
							break;
						}
						else if (dirInfo.Name == "Win32" && dirInfo.FullName.EndsWith(@"AM\Output\Win32"))
						{
							ecaEngineDevFolder = Path.Combine(dirInfo.FullName.Substring(0, dirInfo.FullName.LastIndexOf(@"AM\Output\Win32")), "EcaEngine");
							break;
						}
						else if (dirInfo.Name == "x64" && dirInfo.FullName.EndsWith(@"AM\Output\x64"))
						{
							ecaEngineDevFolder = Path.Combine(dirInfo.FullName.Substring(0, dirInfo.FullName.LastIndexOf(@"AM\Output\x64")), "EcaEngine");
							break;
						}
						dirInfo = dirInfo.Parent;
					}
					if (ecaEngineDevFolder == null)
					{
						ecaEngineDevFolder = string.Empty;
					}
				}

				if (!string.IsNullOrEmpty(ecaEngineDevFolder))
					return ecaEngineDevFolder;
				else
					return null;
			}
		}

		public static string WorkspaceRoot_ThrowsWhenInstalled
		{
			get
			{
				var ecaRoot = EcaEngineDevFolder_NullWhenInstalled;
				if(ecaRoot == null)
					throw new System.ApplicationException("WorkspaceRoot_ThrowsWhenInstalled");
				// The workspace root is one level above the development folder.
				DirectoryInfo parent = new DirectoryInfo(ecaRoot).Parent;
				if (parent == null)
					throw new System.ApplicationException("WorkspaceRoot_ThrowsWhenInstalled parent");
				return parent.FullName;
			}
		}

		public static bool IsInstalled
		{
			get
			{
				return EcaEngineDevFolder_NullWhenInstalled == null;
			}
		}
	}
}
